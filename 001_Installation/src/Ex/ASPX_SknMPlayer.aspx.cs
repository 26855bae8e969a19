/*
 * Builds the page by loading the shared UC_Main layout control, loading the user control at
 * UC_PATH into the layout's PH_MainData placeholder, and adding the layout to PH_Main. Main.Init
 * runs first whenever Main.ApplicationPath is still empty, because both control paths are built
 * from it. UC_PATH is also passed to the inner control as its PrintVersionLinkParameter through
 * Refl_SetProperty, and that value is what makes the inner control show its print link.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SyleTo.WebControls;
	using SyleTo.DataGrid.Installation.Common;

	/// <summary>
	///		Descripción breve de ASPX_SknMPlayer.
	/// </summary>
	public class ASPX_SknMPlayer : System.Web.UI.Page
	{
		
		#region " Constantes "
		/// <summary>
		/// Relative to Main.ApplicationPath with no leading slash; the load path adds the slash.
		/// </summary>
		private string UC_PATH = "Ex/UC_SknMPlayer.ascx";
		#endregion

		protected System.Web.UI.WebControls.PlaceHolder PH_Main;
		
		#region " Código generado por el Diseñador de Web Forms "

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath == "")
				{Main.Init();}

				UC_Main UC_MainControl;
				UC_MainControl = (UC_Main) this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx" );
				UC_MainControl.ID = "m";

				System.Web.UI.Control UC;
				UC = this.LoadControl( Main.ApplicationPath + "/" + UC_PATH );
				UC.ID = "UC";
				UC_MainControl.Refl_SetProperty(UC, "PrintVersionLinkParameter", UC_PATH);
				UC_MainControl.PH_MainData.Controls.Add(UC);

				PH_Main.Controls.Add(UC_MainControl);
			}
			catch (Exception e1)
			{
				// Off a production server the exception is rethrown unchanged. On a production
				// server it is reported instead and Page_Load returns normally.
				if(Main.IsProductionServer)
				{
					try
					{SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + e1.Message, this);}
					catch(Exception e2)
					{
						// Newlines become commas, and quotes and backslashes become placeholder
						// tokens, so the text fits inside the single-quoted SendError argument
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
