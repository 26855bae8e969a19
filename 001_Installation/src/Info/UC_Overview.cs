/*
 * Content control that adds optional parts around its static content. On load it initialises Main
 * if needed, copies its paths, adds a print-version link control when PrintVersionLinkParameter is
 * non-empty, and adds the UC_AdSense control only on a production server. Host pages set
 * PrintVersionLinkParameter through UC_Main.Refl_SetProperty before they add this control to the
 * page, so the value is already in place when Page_Load runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace SyleTo.DataGrid.Installation.Info
{
	/// <summary>
	///		Summary description for UC_Overview.
	/// </summary>
	public class UC_Overview : UserControl
	{
		protected PlaceHolder PH_Print_Version_Link;
		protected PlaceHolder PH_AdSense;
		private string _HTMLPath = "";	
		private string _ApplicationPath = "";
		/// <summary>
		/// An empty value means no print-version link is shown.
		/// </summary>
		private string _PrintVersionLinkParameter = "";

		#region Web Form Designer generated code

		public string HTMLPath 
		{
			get {return _HTMLPath;} 
			set {_HTMLPath = value;} 
		}

		public string ApplicationPath 
		{
			get {return _ApplicationPath;} 
			set {_ApplicationPath = value;} 
		}
		
		public string PrintVersionLinkParameter 
		{
			get {return _PrintVersionLinkParameter;} 
			set {_PrintVersionLinkParameter = value;} 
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
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}
				ApplicationPath = Main.ApplicationPath;
				HTMLPath = Main.HTMLPath;
				
				// With no parameter supplied, PH_Print_Version_Link stays empty.
				if(this.PrintVersionLinkParameter != "")
				{
					Common.UC_PrintVersionLink PL = (Common.UC_PrintVersionLink) this.LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					PL.ID = "PL";
					// The application path and the relative control path are joined and then
					// URL-encoded; for example, ApplicationPath /app and Info/UC_Overview.ascx
					// give %2fapp%2fInfo%2fUC_Overview.ascx.
					PL.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
					this.PH_Print_Version_Link.Controls.Add(PL);
				}
				// The UC_AdSense control is added only on a production server, so PH_AdSense stays
				// empty elsewhere.
				if(Main.IsProductionServer)
				{
					Common.UC_AdSense AS = (Common.UC_AdSense) this.LoadControl(ApplicationPath + "/Common/UC_AdSense.ascx");
					AS.ID = "AS";
					this.PH_AdSense.Controls.Add(AS);
				}
			}
			catch(Exception exc)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + exc.Message, this);
					}
					catch(Exception exc2)
					{
						// Flattened and stripped of single quotes and backslashes, so the message
						// can be embedded in the SendError('...') call.
						string excmess = exc2.Message.Replace("\r\n",",");
						excmess = excmess.Replace("'","##99");
						excmess = excmess.Replace(@"\",@"$$78");
						// The shared Err_Script key keeps this to one fallback script per page.
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							string erscript = "<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('"+excmess+"');\r\n}catch(e){}\r\n-->\r\n</script>";
							this.Page.RegisterStartupScript("Err_Script",erscript);
						}
					}
				}
				else
				{
					throw;
				}
			}
		}
	}
}
