/*
 * Shows one example user control inside the shared UC_Main frame. On Load it makes sure Main is
 * initialised, loads UC_Main and the control at UC_PATH, and passes that path to the control as
 * PrintVersionLinkParameter. It then nests the control in UC_Main's PH_MainData and adds UC_Main
 * to PH_Main. Outside production, errors are rethrown. In production they go to Error.RaiseError,
 * and a SendError script is written only if that call throws too.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class ASPX_ColCSS : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Every LoadControl path below is built from Main.ApplicationPath, so Main is
				// initialised first while that path is still empty.
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}

				SyleTo.DataGrid.Installation.Common.UC_Main m = (SyleTo.DataGrid.Installation.Common.UC_Main)this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				m.ID	= "m";
				
				System.Web.UI.Control c = this.LoadControl(Main.ApplicationPath + "/" + this.UC_PATH);
				c.ID = "UC";
				// The property and the nesting are set before UC_Main joins PH_Main, so the child
				// already holds the value when its Load catches up.
				m.Refl_SetProperty(c, "PrintVersionLinkParameter", this.UC_PATH);
				m.PH_MainData.Controls.Add(c);
				PH_Main.Controls.Add(m);
			}
			catch(Exception err)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + err.Message, this);
					}
					catch(Exception err2)
					{
						// Line breaks become commas, and apostrophes and backslashes become
						// placeholder tokens, so the text cannot end or escape the single-quoted
						// JavaScript literal below.
						string err_msg	= err2.Message;
						err_msg			= err_msg.Replace("\r\n", ",");
						err_msg			= err_msg.Replace("'", "##99");
						err_msg			= err_msg.Replace("\\", "$$78");

						// The other pages and controls here use the same Err_Script key, so only
						// the first failure in a request registers a script.
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							
							string s_Tag	=   "<script type=\"text/javascript\">\r\n"
								+ "<!--\r\n"
								+ "try{\r\n"
								+ "SendError('" + err_msg + "');\r\n"
								+ "}catch(e){}\r\n"
								+ "-->\r\n"
								+ "</script>";
							this.Page.RegisterStartupScript("Err_Script", s_Tag);
						}
					}
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Field initialisers run at construction, so this path is set before Page_Load reads it.
		/// </summary>
		private string UC_PATH = "Ex/UC_ColCSS.ascx";
		#region Web Forms Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Forms Designer.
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
			this.Load += new EventHandler(Page_Load);
		}
		#endregion
	}
}
