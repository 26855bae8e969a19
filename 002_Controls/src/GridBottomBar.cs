/*
 * Holds the template path for a grid's bottom bar as an expandable designer property.
 */
namespace SyleTo.WebControls
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The converter lets the designer show this object's properties as expandable sub-properties,
    /// and ToolboxItem(false) keeps the class out of the toolbox.
    /// </summary>
    [ToolboxItem(false), TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridBottomBar
    {
        private string _Template = "";

        [Bindable(false), NotifyParentProperty(true), DefaultValue(""), Description("Specifies the path to the template for the Bottom Bar.\r\nExamples:\r\n~/Templates/BottomBar.XML (absolute path)\r\n./Templates/BottomBar.XML (relative path)\r\nhttp://localhost/RensaNex/Templates/BottomBar.XML (full path)\r\n")]
        public string Template
        {
            get
            {
                return this._Template;
            }
            set
            {
                // Surrounding whitespace is removed; a null value throws.
                this._Template = value.Trim();
            }
        }
    }
}
