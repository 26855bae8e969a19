/*
 * Fills the edit form's fields from the row the grid exposes when an update is under way. The row
 * comes from static members of RensaNex, so the form reads shared grid state rather than anything
 * passed in.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using SyleTo.WebControls;

namespace SyleTo.DataGrid.Installation.Templates
{
    /// <summary>
    ///		The edit form of the RowInUpDl example: on update the grid hands over the row, which fills the fields.
    /// </summary>
    public class EditForm : UserControl
    {
        protected HtmlInputText txtCustomerID;
        protected HtmlInputText txtCompanyName;
        protected HtmlInputText txtContactName;
        protected HtmlInputText txtAddress;

        private void EditForm_PreRender(object sender, System.EventArgs e)
        {
            // Fields are filled only for an update that has a row; otherwise they keep the values
            // from the markup.
            if (RensaNex.EditFormMethod == RensaNex.EditFormMethodValues.Update && RensaNex.EditFormRow != null)
            {
                GridRow row = RensaNex.EditFormRow;
                txtCustomerID.Value = row.Cells["CustomerID"].Value.ToString();
                txtCompanyName.Value = row.Cells["CompanyName"].Value.ToString();
                txtContactName.Value = row.Cells["ContactName"].Value.ToString();
                txtAddress.Value = row.Cells["Address"].Value.ToString();
                // On an update, the CustomerID field is made read-only so that it cannot be edited
                // while the other fields can.
                txtCustomerID.Attributes["readonly"] = "readonly";
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Filling happens at PreRender, which comes after Load and postback events.
        /// </summary>
        private void InitializeComponent()
        {
            this.PreRender += new System.EventHandler(this.EditForm_PreRender);
        }
        #endregion
    }
}
