namespace SyleTo.DataGrid.Installation
{
	/// <summary>
	/// Summary description for ASPX_Default.
	/// </summary>
	public class ASPX_Default : System.Web.UI.Page
	{
		public Common.UC_Main _UC_Main;
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		/// <summary>
		/// Nests the overview control inside the main layout control. On a production server a
		/// failure is reported instead of thrown; on any other server it propagates.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				//Main UserControl
				this._UC_Main = (Common.UC_Main)this.LoadControl("./Common/UC_Main.ascx");
				// These IDs become part of the client IDs of every element rendered inside the
				// controls, so changing them renames those elements.
				this._UC_Main.ID = "m";
				//Main UserControl

				//Main Data UserControl
				Info.UC_Overview UC_Main = (Info.UC_Overview)this.LoadControl("./Info/UC_Overview.ascx");
				UC_Main.ID = "O";
				//Main Data UserControl

				this._UC_Main.PH_MainData.Controls.Add(UC_Main);
				this.PH_Main.Controls.Add(_UC_Main);			

			}
			catch (System.Exception ex)
			{
				if (Main.IsProductionServer == true)
				{
					try 
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);
					}
					catch(System.Exception Err)
					{
						// Runs only when reporting itself fails. The message is put on one line,
						// and its apostrophes and backslashes are replaced, so it fits inside the
						// single-quoted SendError argument.
						string Err_Mess = Err.Message.Replace("\r\n", ",");
						Err_Mess =	Err_Mess.Replace("'","##99");
						Err_Mess =	Err_Mess.Replace(@"\","$$78"); 
						// Only the first script registered under "Err_Script" is kept, so a page
						// emits at most one.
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
