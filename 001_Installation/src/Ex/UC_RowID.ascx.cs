/*
 * Example control that shows the RensaNex grid keyed on CustomerID, with fixed widths on three
 * columns and a named client-side handler for row selection, filled from the Customers table. When
 * a host has set PrintVersionLinkParameter before Load, a print-version link control is added. A
 * UC_CodeSamples control then lists this example's page and code files, skin stylesheet, skin
 * images and sample database. Exceptions are reported on production and rethrown elsewhere.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Odbc;

using SyleTo.WebControls;

using SyleTo.DataGrid.Installation.Common;


namespace SyleTo.DataGrid.Installation.Ex
{
    public class UC_RowID : UserControl
    {
        protected PlaceHolder PH_Print_Version_Link;
        protected RensaNex dg1;

        public PlaceHolder PH_ExampleCodes;

        private string _HTMLPath = "";
        public string HTMLPath
        {
            get { return _HTMLPath;  }
            set { _HTMLPath = value; }
        }
        private string _ApplicationPath = "";
        public string ApplicationPath
        {
            get { return _ApplicationPath;  }
            set { _ApplicationPath = value; }
        }
        /// <summary>
        /// Relative path of the example, assigned by the host before Load. An empty value skips the
        /// print-version link.
        /// </summary>
        private string _PrintVersionLinkParameter = "";
        public string PrintVersionLinkParameter
        {
            get { return _PrintVersionLinkParameter;  }
            set { _PrintVersionLinkParameter = value; }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                if (Main.ApplicationPath == "")
                    Main.Init();

                ApplicationPath = Main.ApplicationPath;
                HTMLPath = Main.HTMLPath;

                // Put user code to initialize the page here
                if (PrintVersionLinkParameter != "")
                {
                    UC_PrintVersionLink PL = 
                        (UC_PrintVersionLink)LoadControl(ApplicationPath + 
                        "/Common/UC_PrintVersionLink.ascx");
                    PL.ID = "PL";
                    // The joined value is URL-encoded into one string; for example,
                    // "/App/Ex/X.ascx" becomes "%2fApp%2fEx%2fX.ascx".
                    PL.PrintVersionLinkParameter = 
                        Server.UrlEncode(ApplicationPath + "/" + 
                        PrintVersionLinkParameter);
                    PL.PrintASPXPath = HTMLPath + 
                        "/Ex/Print.aspx";
                    PH_Print_Version_Link.Controls.Add(PL);
                }

                // No view state is kept, so the grid is queried and bound again on every request.
                dg1.EnableViewState = false;
                dg1.SkinFolder = "~/Skins/SyleTo/";
                // The bottom bar template lives under /Templates, a folder ASPX_Viewer also
                // serves.
                dg1.BottomBar.Template = 
                    ApplicationPath + 
                    "/Templates/BottomBarNoInsert.xml";

                string SQLstring = @"SELECT CustomerID, CompanyName, ContactName, 
				Address, PostalCode FROM Customers ORDER BY CustomerID";

                // Names CustomerID, the first column of the query, as the grid's key field. It is
                // assigned before DataBind runs.
                dg1.KeyFieldName = "CustomerID";

                dg1.DataSource = Main.GetDataTableOle(SQLstring);
                dg1.DataBind();

                // Widths are set by column name after binding, so each name must be one of the
                // selected columns. ContactName and Address keep their default width.
                dg1.Columns["CustomerID"].Width = 80;
                dg1.Columns["CompanyName"].Width = 160;
                dg1.Columns["PostalCode"].Width = 75;
                // A plain string naming the client-side handler for row selection. Nothing in this
                // file checks that a script function of that name exists.
                dg1.ClientSideOnSelect = "ClientSideOnSelect";

                #region Codes
                // "RowID" yields /Ex/Codes/RowID.aspx, .cs and .vb under the application path.
                string FormName = "RowID";
                UC_CodeSamples EC = 
                    (UC_CodeSamples)LoadControl(ApplicationPath + 
                    "/Common/UC_CodeSamples.ascx");
                EC.ID = "EC";
                EC.Add("WebForm1.aspx", 
                    ApplicationPath + "/Ex/Codes/" + FormName + ".aspx", 
                    CodeSampleLink.TypeValues.ASPX);
                EC.Add("WebForm1.aspx.cs", 
                    ApplicationPath + "/Ex/Codes/" + FormName + ".cs", 
                    CodeSampleLink.TypeValues.CS);
                EC.Add("WebForm1.aspx.vb", 
                    ApplicationPath + "/Ex/Codes/" + FormName + ".vb", 
                    CodeSampleLink.TypeValues.VB);
                EC.Add("Skin Style", 
                    dg1.SkinFolder.Replace("~", ApplicationPath) + 
                    "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
                EC.Add("Skin Images", 
                    dg1.SkinFolder.Replace("~", ApplicationPath) + "*.*", 
                    CodeSampleLink.TypeValues.IMG);
                EC.Add("Nwind.mdb", 
                    ApplicationPath + "/Ex/DataBases/Nwind.mdb", 
                    CodeSampleLink.TypeValues.MDB);
                PH_ExampleCodes.Controls.Add(EC);
                #endregion
            }
            catch (System.Exception ex)
            {

                // On production the failure is reported through Error.RaiseError. If reporting
                // also throws, a one-line SendError script with quotes and backslashes replaced is
                // registered once under the key "Err_Script".
                if (Main.IsProductionServer)
                {
                    try
                    {
                        SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), 
                            SyleTo.DataGrid.Installation.Error.GetParentMethod(), 
                            "Error detected! Description: " + ex.Message, 
                            this);
                    }
                    catch (System.Exception ex2)
                    {
                        string Err = ex2.Message.Replace("\r\n", ",");
                        Err = Err.Replace("'", "##99");
                        Err = Err.Replace(@"\", "$$78");

                        if (!this.Page.IsStartupScriptRegistered("Err_Script"))
                        {
                            string strScript = @"<script type=""text/javascript"">
<!--
try{
SendError('" + Err + @"');
}catch(e){}
-->
</script>";
                            this.Page.RegisterStartupScript("Err_Script",
                                strScript);
                        }
                    }
                }
                else
                {
                    // Elsewhere the exception propagates with its original stack.
                    throw;
                }
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
