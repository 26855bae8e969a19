namespace SyleTo.DataGrid.Installation.Info
{
	/// <summary>
	/// Summary description for ASPX_Key.
	/// </summary>
	public class ASPX_Key : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		private string UC_PATH = "Info/UC_Key.ascx";

		/// <summary>
		/// Same layout as the other Info pages, with Info/UC_Key.ascx as the inner control.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Main is initialised here, once, before any path is built from ApplicationPath.
				if(Main.ApplicationPath == "")
					Main.Init();

				//Main UserControl
				Common.UC_Main UC_Main = (Common.UC_Main)this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				// The IDs "m" and "UC" give nested controls stable client IDs.
				UC_Main.ID = "m";
				//Main UserControl

				//Main Data UserControl
				System.Web.UI.Control UC_MainData = this.LoadControl(Main.ApplicationPath + "/" + this.UC_PATH);
				UC_MainData.ID = "UC";
				// The inner control gets its own path, so a print link can point back to it.
				UC_Main.Refl_SetProperty(UC_MainData, "PrintVersionLinkParameter", this.UC_PATH);
				//Main Data UserControl

				UC_Main.PH_MainData.Controls.Add(UC_MainData);
				this.PH_Main.Controls.Add(UC_Main);
			}
			catch (System.Exception ex)
			{
				// Only production swallows the error. Other servers rethrow it through throw;.
				if (Main.IsProductionServer == true)
				{
					try {SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);}
					catch(System.Exception Err)
					{
						// The text goes into SendError('...'). A raw quote, backslash or line
						// break would end that literal early.
						string Err_Mess = Err.Message.Replace("\r\n", ",");
						Err_Mess =	Err_Mess.Replace("'","##99");
						Err_Mess =	Err_Mess.Replace(@"\","$$78"); 
						// Registering under one key keeps a second error script off the page.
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
