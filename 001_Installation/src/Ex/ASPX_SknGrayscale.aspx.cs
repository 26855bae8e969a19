/*
 * Builds the grayscale-skin example page: it loads the shared UC_Main frame, nests the control
 * named by UC_PATH in its PH_MainData placeholder, and adds the frame to PH_Main. Errors go to the
 * Error class on production and propagate on other servers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo;
using SyleTo.DataGrid.Installation.Common;
using SyleTo.WebControls;

namespace SyleTo.DataGrid.Installation.Ex
{
	public class ASPX_SknGrayscale : System.Web.UI.Page
	{
		//****************************************************
		private string UC_PATH					= "Ex/UC_SknGrayscale.ascx";
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		//*******************************************************
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Main.Init runs only while ApplicationPath is still empty, so its values are set
				// before any path is built below.
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}

				UC_Main M				= (UC_Main)	this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				M.ID					= "m";

				Control UC				= this.LoadControl(Main.ApplicationPath + "/" + UC_PATH);
				UC.ID					= "UC";
				// The child learns its own relative path this way and uses it for the
				// print-version link. It must be set before the child joins the control tree and
				// loads.
				M.Refl_SetProperty(UC, "PrintVersionLinkParameter", UC_PATH);
				M.PH_MainData.Controls.Add(UC);
				
				PH_Main.Controls.Add(M);
			}
			catch(Exception ex)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);
					}
					catch(Exception exErr)
					{
						// Line breaks become commas, and apostrophes and backslashes become
						// tokens, so the text cannot end the single-quoted JavaScript string
						// early.
						string strErrMsg = exErr.Message.Replace("\r\n", ",");
						strErrMsg = strErrMsg.Replace("'", "##99");
						strErrMsg = strErrMsg.Replace("\\", "$$78");
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							// The SendError call sits inside a script try block, so a page that
							// lacks that function ignores the failure.
							string	strScr="<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('" + strErrMsg + "');\r\n}catch(e){}\r\n-->\r\n</script>";   
							Page.RegisterStartupScript("Err_Script", strScr);
						}
					}
				}
				else
				{
					throw;
				}
			}
		}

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
	}
}
