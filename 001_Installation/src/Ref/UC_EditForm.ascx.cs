/*
 * Page_Load runs Main.Init if the application path is empty, then copies Main's application and
 * HTML paths into this control's properties. It adds a print-version link when
 * PrintVersionLinkParameter is non-empty and loads a control into PH_AdSense only on a production
 * server. There is no grid or code-sample list here. Errors are rethrown off production; on a
 * production server they are reported through Error.RaiseError, with a browser startup script as
 * the fallback.
 */
namespace SyleTo.DataGrid.Installation.Ref
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SyleTo.DataGrid.Installation.Common;

	/// <summary>
	///		Descripción breve de UC_EditForm.
	/// </summary>
	public class UC_EditForm : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected System.Web.UI.WebControls.PlaceHolder PH_AdSense;

		#region " Métodos Pública "

		public string HTMLPath
		{
			get{return this._HTMLPath;}
			set{this._HTMLPath = value;}
		}


		public string ApplicationPath
		{
			get{return this._ApplicationPath;}
			set{this._ApplicationPath = value;}
		}

		/// <summary>
		/// Empty by default, which skips the print-version link; a host assigns it before Load to
		/// enable the link.
		/// </summary>
		public string PrintVersionLinkParameter
		{
			get{return this._PrintVersionLinkParameter;}
			set{this._PrintVersionLinkParameter = value;}
		}
		#endregion

		#region " Atributos Privados "
		private string _HTMLPath = "";
		private string _ApplicationPath = "";
		private string _PrintVersionLinkParameter = "";
		#endregion

		#region " Código generado por el Diseñador de Web Forms "
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath == "")
				{Main.Init();}

				// Overwrites any value a host set through these setters, on every load.
				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;
				
				//- - - - - - - - - -
				//PrintVersionLink
				//- - - - - - - - - -
				if(this.PrintVersionLinkParameter != "")
				{
					UC_PrintVersionLink UCPL_PrintVersionLinkControl;
					UCPL_PrintVersionLinkControl = (UC_PrintVersionLink) this.LoadControl( this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UCPL_PrintVersionLinkControl.ID = "PL";
					// The full control path is URL-encoded for the link. Unlike the example
					// controls, no PrintASPXPath is assigned here.
					UCPL_PrintVersionLinkControl.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + this.PrintVersionLinkParameter);

					this.PH_Print_Version_Link.Controls.Add(UCPL_PrintVersionLinkControl);
				}
				//- - - - - - - - - -
				//AdSense
				//- - - - - - - - - -
				if(SyleTo.DataGrid.Installation.Main.IsProductionServer)
				{
					// Reached only when Main.IsProductionServer is true, so on other servers
					// PH_AdSense stays empty.
					UC_AdSense UCPL_AdSenseControl;
					UCPL_AdSenseControl = (UC_AdSense) this.LoadControl( this.ApplicationPath + "/Common/UC_AdSense.ascx");
					UCPL_AdSenseControl.ID = "AS";
					this.PH_AdSense.Controls.Add(UCPL_AdSenseControl);
				}
			}
			catch (Exception e1)
			{
				// Off a production server the exception is rethrown. On a production server it is
				// reported and the control still renders.
				if(Main.IsProductionServer)
				{
					try
					{SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + e1.Message, this);}
					catch(Exception e2)
					{
						// Newlines become commas, and quotes and backslashes become placeholder
						// tokens, so the message fits inside the single-quoted SendError argument
						// below.
						string msg = e2.Message.Replace("\r\n",",");
						msg = msg.Replace("'", "##99");
						msg = msg.Replace(@"\", "$$78");
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string html = @"<script type=""text/javascript"">" 
								+ "\r\n"
								+ @"<!--" 
								+ "\r\n"
								+ @"try{"
								+ "\r\n"
								+ @"SendError('" + msg + "');" 
								+ "\r\n"
								+ @"}catch(e){}"
								+ "\r\n"
								+ @"-->" 
								+ "\r\n"
								+ @"</script>";
							Page.RegisterStartupScript( "Err_Script" , html  );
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
			// CODEGEN: esta llamada es requerida por el Diseñador de Web Forms.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Método necesario para admitir el Diseñador. No se puede modificar
		///		el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
