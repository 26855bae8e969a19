/*
 * Info control whose only runtime work is an optional print-version link. Page_Load ensures Main
 * is initialised and copies Main's application and HTML paths. When the host has supplied
 * PrintVersionLinkParameter, it adds a UC_PrintVersionLink with ID "PL" to PH_Print_Version_Link.
 * Errors are reported in production and rethrown elsewhere.
 */
namespace SyleTo.DataGrid.Installation.Info
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for UC_FAQs.
	///	</summary>
	public class UC_FAQs : System.Web.UI.UserControl
	{
		private string _HTMLPath = "";
		public string HTMLPath
		{
			get{return this._HTMLPath;}
			set{this._HTMLPath = value;}
		}
		private string _ApplicationPath = "";
		public string ApplicationPath
		{
			get{return this._ApplicationPath;}
			set{this._ApplicationPath = value;}
		}
		/// <summary>
		/// The host page must set this before Load runs; an empty value skips the link.
		/// </summary>
		private string _PrintVersionLinkParameter = "";
		public string PrintVersionLinkParameter
		{
			get{return this._PrintVersionLinkParameter;}
			set{this._PrintVersionLinkParameter = value;}
		}
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Init is skipped once Main.ApplicationPath holds a value.
				if (Main.ApplicationPath == "")
					Main.Init();

				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;

				//Print Version Link
				if (this.PrintVersionLinkParameter != "")
				{
					Common.UC_PrintVersionLink UC_PrintVersionLink = (Common.UC_PrintVersionLink)this.LoadControl(this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC_PrintVersionLink.ID = "PL";
					// For ApplicationPath "/app" and parameter "Info/UC_FAQs.ascx", the value
					// passed is "%2fapp%2fInfo%2fUC_FAQs.ascx".
					UC_PrintVersionLink.PrintVersionLinkParameter = Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);
					this.PH_Print_Version_Link.Controls.Add(UC_PrintVersionLink);
				}
				//Print Version Link

			}
			catch (System.Exception ex)
			{
				if (Main.IsProductionServer == true)
				{
					try {SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);}
					catch(System.Exception Err)
					{
						// If reporting fails, line breaks become commas, and apostrophes and
						// backslashes are swapped for tokens, so the message fits inside the
						// single-quoted SendError call; the key check registers the script only
						// once per page.
						string Err_Mess = Err.Message.Replace("\r\n", ",");
						Err_Mess =	Err_Mess.Replace("'","##99");
						Err_Mess =	Err_Mess.Replace(@"\","$$78"); 
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							string script = "<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('" + Err_Mess + "');\r\n}catch(e){}\r\n-->\r\n</script>";
							this.Page.RegisterStartupScript("Err_Script", script);
						} 											 											
					}
				}
				else
				{
					throw;
				}
			} 
		}

		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Page_Load is wired only by InitializeComponent, so both calls here are needed.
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
