/*
 * A static content control whose Load only adds optional parts. It adds a print-version link when
 * the hosting page has set PrintVersionLinkParameter, and an AdSense control on a production
 * server. Paths come from Main, which is set up on first use. Unlike the Ex controls, this print
 * link is given no PrintASPXPath. On production, failures are reported through Error.RaiseError,
 * with a browser script as fallback; elsewhere they are thrown again.
 */
using System;

namespace SyleTo.DataGrid.Installation.Info
{
	public class UC_Features : System.Web.UI.UserControl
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

		#region Vars
			private string _HTMLPath = "";
			private string _ApplicationPath = "";
			private string _PrintVersionLinkParameter = "";
		#endregion

		#region Properties
			public string HTMLPath
			{
				get	{	return _HTMLPath; }
				set	{	_HTMLPath = value; }
			}
			public string ApplicationPath
			{
				get	{	return _ApplicationPath; }
				set	{	_ApplicationPath = value; }
			}
			public string PrintVersionLinkParameter
			{
				get	{	return _PrintVersionLinkParameter; }
				set	{	_PrintVersionLinkParameter = value; }
			}

			protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
			protected System.Web.UI.WebControls.PlaceHolder PH_AdSense;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// An empty Main.ApplicationPath is taken to mean Main.Init has not yet run.
				if(Main.ApplicationPath=="")
				{
					Main.Init();
				}
				ApplicationPath = Main.ApplicationPath;
				HTMLPath = Main.HTMLPath;

				// Insert print version Control?
				if(PrintVersionLinkParameter!="")
				{
					SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink o;
					o =	(SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink) this.LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					o.ID = "PL";
					// The link gets the absolute, URL-encoded path of the hosting page's content,
					// e.g. "/App/Info/UC_Features.ascx" becomes
					// "%2fApp%2fInfo%2fUC_Features.ascx".
					o.PrintVersionLinkParameter = this.Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);					
					this.PH_Print_Version_Link.Controls.Add(o);
				}							
			
				// Insert AdSense
				if(Main.IsProductionServer)				// Just for production server
				{
					SyleTo.DataGrid.Installation.Common.UC_AdSense o;
					o =	(SyleTo.DataGrid.Installation.Common.UC_AdSense) this.LoadControl(ApplicationPath + "/Common/UC_AdSense.ascx");
					o.ID = "AS";
					this.PH_AdSense.Controls.Add(o);				
				}				
			}
			catch(Exception ex)
			{
				// On production the error text goes to Error.RaiseError; elsewhere the exception
				// is thrown again.
				if(Main.IsProductionServer)				// just for production server
				{
					try{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception err)
					{
						// Line breaks become commas, and quotes and backslashes become tokens, so
						// the text stays inside the single-quoted script string.
						string js_msg = err.Message.Replace("\r\n",",");
						js_msg = js_msg.Replace("'","##99");
						js_msg = js_msg.Replace("\\","$$78");
						
						// The "Err_Script" key limits the page to one error script.
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string strScript;
							strScript = "<script type=" + "\"" + "text/javascript" + "\">\r\n";
							// The SendError call is wrapped in try/catch, so a page without that
							// function shows no script error.
							strScript+= "<!--\r\n" + "try{\r\n" + "SendError('" + js_msg + "');\r\n" + "}catch(e){}\r\n" + "-->\r\n";
							strScript+= "</script>";
							Page.RegisterStartupScript("Err_Script", strScript);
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
