/*
 * Places one content control inside the UC_Main frame. On load it makes sure Main is initialised,
 * loads the frame and the control named by UC_PATH, hands the content UC_PATH, nests it in
 * PH_MainData and adds the frame to PH_Main. Production servers report failures, while other
 * servers rethrow them.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace SyleTo.DataGrid.Installation.Info
{
	/// <summary>
	///		Summary description for ASPX_Terms.
	/// </summary>
	public class ASPX_Terms : Page
	{
		#region Web Form Designer generated code

		/// <summary>
		/// Loaded relative to Main.ApplicationPath and also passed to the content as its parameter.
		/// </summary>
		private string UC_PATH = "Info/UC_Terms.ascx";
		protected PlaceHolder PH_Main;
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
				// Init is needed before ApplicationPath can form the control paths.
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}
				Common.UC_Main m = (Common.UC_Main) this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				m.ID = "m";
				Control UC = this.LoadControl(Main.ApplicationPath + "/" + UC_PATH);
				UC.ID = "UC";
				// Set through reflection; a control lacking this property is left as it is.
				m.Refl_SetProperty(UC, "PrintVersionLinkParameter", UC_PATH);
				// The content goes into the frame first, then the frame goes into PH_Main.
				m.PH_MainData.Controls.Add(UC);
				this.PH_Main.Controls.Add(m);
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
						// Encoded as in UC_Main so the text stays inside the single-quoted
						// SendError argument.
						string excmess = exc2.Message.Replace("\r\n",",");
						excmess = excmess.Replace("'","##99");
						excmess = excmess.Replace(@"\",@"$$78");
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
