/*
 * Builds a page by loading the shared UC_Main shell and placing the UC_PageEvntClnt example
 * control inside the shell's PH_MainData placeholder. The example's own relative path is handed to
 * it as PrintVersionLinkParameter through m.Refl_SetProperty, before either control joins the
 * page. Errors follow the same split as the other pages: reported through Error.RaiseError on
 * production, with a SendError script as the last resort, and rethrown elsewhere.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using SyleTo.DataGrid.Installation.Common;

namespace SyleTo.DataGrid.Installation.Ex
{
    public class ASPX_PageEvntClnt : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;
        /// <summary>
        /// Relative to Main.ApplicationPath. The same string is both the control to load and the
        /// print-link value passed to it.
        /// </summary>
        private string UC_PATH = "Ex/UC_PageEvntClnt.ascx";
        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                if (Main.ApplicationPath == "")
                    Main.Init();

                // Put user code to initialize the page here
                UC_Main m = (UC_Main)this.LoadControl(Main.ApplicationPath + 
                    "/Common/UC_Main.ascx");
                // Fixed IDs keep the client IDs of the nested controls the same on every request.
                m.ID = "m";

                System.Web.UI.Control UC;
                UC = this.LoadControl(Main.ApplicationPath + @"/" +
                    UC_PATH);
                UC.ID = "UC";
                // The property is named by a string, so it must match the property name on the
                // loaded control. The value is assigned before m is added to PH_Main, so it is in
                // place when the example's Load runs.
                m.Refl_SetProperty(UC, "PrintVersionLinkParameter", UC_PATH);
                // The example goes into the shell first, and the shell then goes into this page.
                m.PH_MainData.Controls.Add(UC);
                PH_Main.Controls.Add(m);
            }
            catch (System.Exception ex)
            {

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
                    // Off production the original exception propagates with its stack intact.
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
