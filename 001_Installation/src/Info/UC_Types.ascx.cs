/*
 * Displays the product-types content. At load it only takes its paths from Main and, if the
 * hosting page set PrintVersionLinkParameter, adds a print-version link. Errors are reported
 * through Error.RaiseError on a production server, with a browser-side SendError fallback if
 * reporting throws, and are rethrown everywhere else.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.DataGrid.Installation.Common;

namespace SyleTo.DataGrid.Installation.Info
{
	/// <summary>
	///	User Control - RensaNex - Products Types 
	/// </summary>
	public class UC_Types : System.Web.UI.UserControl
	{
		#region VARIABLES DECLARATION
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		#endregion	
	
		#region PROPERTIES DECLARATION
		public string HTMLPath
		{
			get{ return _HTMLPath;}
			set{ _HTMLPath = value;}
		}
		public string ApplicationPath
		{
			get{ return _ApplicationPath;}
			set{ _ApplicationPath = value;}
		}
		/// <summary>
		/// Left empty unless a host sets it before Load; empty suppresses the print link.
		/// </summary>
		public string PrintVersionLinkParameter
		{
			get{ return _PrintVersionLinkParameter;} 
			set{ _PrintVersionLinkParameter = value;} 
		}	
		#endregion
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{ 
				// An empty ApplicationPath triggers the one-time Main setup.
				if (Main.ApplicationPath == "")
				{ Main.Init();}				
				this.ApplicationPath = Main.ApplicationPath;		
				this.HTMLPath = Main.HTMLPath;
									
				// User Control - Print Version Link 
				if(this.PrintVersionLinkParameter != "")
				{
					// No PrintASPXPath is assigned here, only the encoded parameter.
					UC_PrintVersionLink ucPVL = (UC_PrintVersionLink)this.LoadControl(
						this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					ucPVL.ID = "PL";
					// The combined path is URL-encoded, turning slashes into %2f, so it can pass
					// as one query value.
					ucPVL.PrintVersionLinkParameter =
						Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);
					this.PH_Print_Version_Link.Controls.Add(ucPVL);						
				}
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
						// Line breaks become commas, and single quotes and backslashes become
						// fixed tokens, so the text stays inside the SendError('...') literal.
						string strScriptError = rEx.Message.Replace("\r\n", ",");
						strScriptError = strScriptError.Replace("'", "##99");
						strScriptError = strScriptError.Replace("\\", "$$78");
						// Err_Script is shared by every control on the page, so only the first
						// fallback emits a script.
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
					throw;
				}
			}  
		}

		#region PRIVATE VARIABLES
		private String _HTMLPath = "";
		private String _ApplicationPath = "";
		private String _PrintVersionLinkParameter = "";
		#endregion			
				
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
