/*
 * Builds the overview screen from parts. It loads the UC_Main master control and loads the content
 * control named by UC_PATH into the master's PH_MainData. It then passes that same path to the
 * content control as its print-version parameter and places the master into PH_Main. Errors get
 * the same report-or-rethrow handling as the content controls.
 */
using System;

namespace SyleTo.DataGrid.Installation.Info
{
	public class ASPX_Overview : System.Web.UI.Page
	{
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{	InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// This path is relative to ApplicationPath and serves two uses: it loads the content
		/// control and becomes that control's print-version link parameter.
		/// </summary>
		private string UC_PATH = "Info/UC_Overview.ascx";
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath=="")
				{
					Main.Init();
				}

				// build master page
				SyleTo.DataGrid.Installation.Common.UC_Main o;
				o =	(SyleTo.DataGrid.Installation.Common.UC_Main) this.LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				// Fixed ids "m" and "UC" give the master and content controls stable naming
				// containers.
				o.ID = "m";

				// add dataload control to master
				System.Web.UI.Control o1;
				o1 = this.LoadControl(Main.ApplicationPath + "/" + this.UC_PATH);
				o1.ID = "UC";
				// The property is set through UC_Main's Refl_SetProperty because o1 is typed only
				// as Control. Setting it before the control joins the tree means the value is
				// there when the control's Page_Load reads it.
				o.Refl_SetProperty(o1, "PrintVersionLinkParameter",this.UC_PATH);				
				o.PH_MainData.Controls.Add(o1);
				
				// add master page to PlaceHolder PH_Main
				this.PH_Main.Controls.Add(o);
			}
			catch(Exception ex)
			{
				// Production servers report the failure; other servers throw it again.
				if(Main.IsProductionServer)				// just for production server
				{
					try{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception err)
					{
						string js_msg = err.Message.Replace("\r\n",",");
						js_msg = js_msg.Replace("'","##99");
						js_msg = js_msg.Replace("\\","$$78");
						
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string strScript;
							strScript = "<script type=" + "\"" + "text/javascript" + "\">\r\n";
							strScript+= "<!--\r\n" + "try{\r\n" + "SendError('" + js_msg + "');\r\n" + "}catch(e){}\r\n" + "-->\r\n";
							strScript+= "</script>";
							Page.RegisterStartupScript("Err_Script", strScript);
						}
					}
				}
				else
				{
					// A bare throw keeps the original stack trace.
					throw;
				}
			}
		}		
	}
}
