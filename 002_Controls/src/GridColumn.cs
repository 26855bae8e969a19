/*
 * Holds the display settings for one grid column, keyed by a name fixed at construction. The
 * CssClass and HeaderText setters strip surrounding whitespace and embedded line breaks and tabs.
 * The Width setter keeps the numeric value between COLUMN_WIDTH_MIN and COLUMN_WIDTH_MAX, and
 * Template is trimmed. The remaining setters store values unchanged.
 */
namespace SyleTo.WebControls
{
    using System;
    using System.Web.UI.WebControls;

    public class GridColumn
    {
        public const int COLUMN_WIDTH_MAX = 1024;
        public const int COLUMN_WIDTH_MIN = 12;
        private string _CssClass = "";
        private string _ColumnName = "";
        /// <summary>
        /// DataType and FormatType both default to string until set.
        /// </summary>
        private Type _DataType = typeof(string);
        /// <summary>
        /// Defaults to FormatString_Template, the enum's first value.
        /// </summary>
        private GridColumn.FormatOrderValues _FormatOrder;
        private IFormatProvider _FormatProvider;
        private string _FormatString = "";
        private Type _FormatType = typeof(string);
        private string _HeaderText = "";
        private bool _Resizable = true;
        private bool _Sortable = true;
        private string _Template = "";
        private string _TemplateCode = "";
        private bool _Visible = true;
        /// <summary>
        /// Starts empty. The clamp applies only when Width is set, so an unset column keeps
        /// Unit.Empty.
        /// </summary>
        private System.Web.UI.WebControls.Unit _Width = System.Web.UI.WebControls.Unit.Empty;

        public GridColumn(string name)
        {
            this._ColumnName = name;
        }

        public string CssClass
        {
            get
            {
                return this._CssClass;
            }
            set
            {
                // Null or empty values are stored as given. Otherwise surrounding whitespace and
                // any carriage returns, line feeds and tabs are removed, so " a\tb " becomes "ab".
                string str = value;
                if ((str != null) && (str != string.Empty))
                {
                    str = str.Trim();
                    str = str.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                }
                this._CssClass = str;
            }
        }

        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
        }

        public Type DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                this._DataType = value;
            }
        }

        public GridColumn.FormatOrderValues FormatOrder
        {
            get
            {
                return this._FormatOrder;
            }
            set
            {
                this._FormatOrder = value;
            }
        }

        public IFormatProvider FormatProvider
        {
            get
            {
                return this._FormatProvider;
            }
            set
            {
                this._FormatProvider = value;
            }
        }

        public string FormatString
        {
            get
            {
                return this._FormatString;
            }
            set
            {
                this._FormatString = value;
            }
        }

        public Type FormatType
        {
            get
            {
                return this._FormatType;
            }
            set
            {
                this._FormatType = value;
            }
        }

        public string HeaderText
        {
            get
            {
                return this._HeaderText;
            }
            set
            {
                // Uses the same normalisation as CssClass.
                string str = value;
                if ((str != null) && (str != string.Empty))
                {
                    str = str.Trim();
                    str = str.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                }
                this._HeaderText = str;
            }
        }

        public bool Resizable
        {
            get
            {
                return this._Resizable;
            }
            set
            {
                this._Resizable = value;
            }
        }

        public bool Sortable
        {
            get
            {
                return this._Sortable;
            }
            set
            {
                this._Sortable = value;
            }
        }

        public string Template
        {
            get
            {
                return this._Template;
            }
            set
            {
                // A null value throws on Trim.
                this._Template = value.Trim();
            }
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot read or set it.
        /// </summary>
        internal string TemplateCode
        {
            get
            {
                return this._TemplateCode;
            }
            set
            {
                this._TemplateCode = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                this._Visible = value;
            }
        }

        public System.Web.UI.WebControls.Unit Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
                // Compares the numeric value whatever the unit type, and a clamped value becomes
                // pixels through Unit's conversion from int. So 5 pixels becomes 12, 2000 pixels
                // becomes 1024, and 5 percent becomes 12 pixels.
                if (this._Width.Value < COLUMN_WIDTH_MIN)
                {
                    this._Width = COLUMN_WIDTH_MIN;
                }
                if (this._Width.Value > COLUMN_WIDTH_MAX)
                {
                    this._Width = COLUMN_WIDTH_MAX;
                }
            }
        }

        /// <summary>
        /// Has two values; FormatString_Template is 0 and is the default.
        /// </summary>
        public enum FormatOrderValues
        {
            FormatString_Template,
            Template_FormatString
        }
    }
}
