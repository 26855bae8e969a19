/*
 * Builds the print-friendly page: on load it makes sure Main is initialised, copies Main's
 * application and HTML paths, and places a UC_PrintVersionForm with ID "PF" into PH_Main. If
 * anything throws on a production server, the error goes to Error.RaiseError, and if that call
 * fails too, a client script reporting the second failure is registered instead; on other servers
 * the exception propagates.
 */
namespace SyleTo.DataGrid.Installation
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for ASPX_Print.
	/// </summary>
	public class ASPX_Print : System.Web.UI.Page
	{
		private string _HTMLPath = "";
		public string HTMLPath
		{
			get{return this._HTMLPath;}
			set{this._HTMLPath = value;}
		}
		/// <summary>
		/// Both paths stay empty until Page_Load copies them from Main, so reading them earlier in
		/// the page life cycle gives an empty string.
		/// </summary>
		private string _ApplicationPath = "";
		public string ApplicationPath
		{
			get{return this._ApplicationPath;}
			set{this._ApplicationPath = value;}
		}
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (Main.ApplicationPath == "")
					Main.Init();

				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;

				// With Main.ApplicationPath "/app", the form loads from
				// "/app/Common/UC_PrintVersionForm.ascx".
				Common.UC_PrintVersionForm UC_PrintVersionForm = (Common.UC_PrintVersionForm)this.LoadControl(this.ApplicationPath + "/Common/UC_PrintVersionForm.ascx");
				UC_PrintVersionForm.ID = "PF";
				this.PH_Main.Controls.Add(UC_PrintVersionForm);
			}
			catch (System.Exception ex)
			{
				if (Main.IsProductionServer == true)
				{
					try {SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);}
					catch(System.Exception Err)
					{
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
					// A bare throw keeps the original stack trace when not running in production.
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
			// InitializeComponent is the only place Page_Load is subscribed to Load, so without it
			// none of the setup above would run.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer suppo rt - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
