/*
 * Serves the sources reference page. It loads the common UC_Main frame, puts the reference control
 * named by UC_PATH into the frame's PH_MainData, and adds the frame to PH_Main. Errors are
 * reported through Error.RaiseError on a production server and rethrown on any other.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.DataGrid.Installation.Common;

namespace SyleTo.DataGrid.Installation.Ref
{
	/// <summary>
	/// Page (Reference) - RensaNex - References (Sources)
	/// </summary>
	public class ASPX_Sources : System.Web.UI.Page
	{
		#region VARIABLES DECLARATION
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;		
		/// <summary>
		/// Appended to Main.ApplicationPath to load the control, and also handed to that control as
		/// its print-link parameter.
		/// </summary>
		private String UC_PATH = "Ref/UC_Sources.ascx";
		#endregion
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{ 
				// Main is initialised on first use, detected by an empty ApplicationPath.
				if (Main.ApplicationPath == "")
				{ Main.Init();}

				UC_Main ucMain = (UC_Main)this.LoadControl(
						Main.ApplicationPath + "/Common/UC_Main.ascx");
					ucMain.ID = "m";

				Control mainData = this.LoadControl(Main.ApplicationPath + "/" + UC_PATH);
					mainData.ID = "UC";
					// Set by property name because mainData is typed only as Control. It must
					// precede adding ucMain to PH_Main, since that add runs the child controls'
					// Load, which reads this value.
					ucMain.Refl_SetProperty(mainData, "PrintVersionLinkParameter", UC_PATH);
					ucMain.PH_MainData.Controls.Add(mainData);
					
					this.PH_Main.Controls.Add(ucMain); 
			}
			catch(Exception ex)
			{
				if (Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), 
							"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception rEx)
					{
						string strScriptError = rEx.Message.Replace("\r\n", ",");
						strScriptError = strScriptError.Replace("'", "##99");
						strScriptError = strScriptError.Replace("\\", "$$78");
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{						
							string strScript = "<script type=\"text/javascript\">\r\n<!--\r\n" +
								"try{\r\n" +
								"SendError('" + strScriptError + "');\r\n" +
								"}catch(e){}\r\n" +								
								"-->\r\n</script>";							
							this.Page.RegisterStartupScript("Err_Script", strScript);
						}
					}
				}
				else
				{
					// Outside production the original exception propagates with its stack trace.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
