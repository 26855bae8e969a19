/*
 * Demonstrates the grid over the Customers table with the full bottom bar and a demo edit form.
 * Page_Load copies the paths from Main and adds a print link when a host has set
 * PrintVersionLinkParameter. It binds dg1 to Main.GetDataTableOle results on each request and sets
 * three column widths. It then lists the sample code, bottom bar template, skin and database
 * files. Errors are rethrown outside production and reported through Error.RaiseError in
 * production.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class UC_PageTempl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;

		#region Web Form Propertie(s)
		private string _HTMLPath = "";
		public string HTMLPath
		{
			get{ return _HTMLPath; }
			set{ _HTMLPath = value;}
		}	

		private string _ApplicationPath = "";
		public string ApplicationPath
		{
			get{ return _ApplicationPath; }
			set{ _ApplicationPath = value;}
		}

		/// <summary>
		/// Left empty, no print link is added; a host must set it before this control's Load runs.
		/// </summary>
		private string _PrintVersionLinkParameter = "";
		public string PrintVersionLinkParameter
		{
			get{ return _PrintVersionLinkParameter; }
			set{ _PrintVersionLinkParameter = value;}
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

				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;

				/* Print Version Link User Control */
				SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink PrintLink;
				if(PrintVersionLinkParameter != "")
				{
					PrintLink = (SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink)this.LoadControl(ApplicationPath  + "/Common/UC_PrintVersionLink.ascx");
					PrintLink.ID = "PL";
					// UrlEncode escapes the slashes as well, so "/demo" plus "a/b.ascx" becomes
					// "%2fdemo%2fa%2fb.ascx".
					PrintLink.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath  + "/" + PrintVersionLinkParameter);
					PrintLink.PrintASPXPath = HTMLPath + "/Ex/Print.aspx";
					PH_Print_Version_Link.Controls.Add(PrintLink);
				}

				/* DataGrid Main */
				dg1.EnableViewState = false;
				dg1.SkinFolder = "~/Skins/SyleTo/";
				// This example pairs the full BottomBar.xml with the EditFormDemo.ascx edit
				// template, and lists the same XML among the sample files below.
				dg1.BottomBar.Template = ApplicationPath + "/Templates/BottomBar.xml";
				dg1.EditForm = ApplicationPath + "/Templates/EditFormDemo.ascx";
			
				// CustomerID, CompanyName and PostalCode must stay in this column list, because
				// their widths are set by name below.
				string query	=   "SELECT CustomerID, CompanyName, ContactName, \r\n"
					+ "				Address, PostalCode FROM Customers ORDER BY CustomerID";

				// With grid view state off, this query runs and the grid is rebound on postbacks
				// too.
				dg1.DataSource	= Main.GetDataTableOle(query);
				dg1.DataBind();
			
				dg1.Columns["CustomerID"].Width = 80;
				dg1.Columns["CompanyName"].Width = 160;
				dg1.Columns["PostalCode"].Width = 75;

				/* Example Codes User Control */
				string s_File		= "PageTempl";
				SyleTo.DataGrid.Installation.Common.UC_CodeSamples EC		= (SyleTo.DataGrid.Installation.Common.UC_CodeSamples)this.LoadControl(ApplicationPath + "/Common/UC_CodeSamples.ascx");
				EC.ID						= "EC";
				EC.Add("WebForm1.aspx"		, ApplicationPath  + "/Ex/Codes/" + s_File + ".aspx"				, CodeSampleLink.TypeValues.ASPX);
				EC.Add("WebForm1.aspx.cs"	, ApplicationPath  + "/Ex/Codes/" + s_File + ".cs"				, CodeSampleLink.TypeValues.CS);
				EC.Add("WebForm1.aspx.vb"	, ApplicationPath  + "/Ex/Codes/" + s_File + ".vb"				, CodeSampleLink.TypeValues.VB);
				EC.Add("BottomBar.xml"		, ApplicationPath  + "/Templates/BottomBar.xml"				, CodeSampleLink.TypeValues.XML);
				// "~/Skins/SyleTo/" becomes "/demo/Skins/SyleTo/CSSStyle.CSS" when ApplicationPath
				// is "/demo".
				EC.Add("Skin Style"			, this.dg1.SkinFolder.Replace("~", ApplicationPath)  + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				EC.Add("Skin Images"		, this.dg1.SkinFolder.Replace("~", ApplicationPath)  + "*.*"		, CodeSampleLink.TypeValues.IMG);
				EC.Add("Nwind.mdb"			, ApplicationPath  + "/Ex/DataBases/Nwind.mdb"					, CodeSampleLink.TypeValues.MDB);

				PH_ExampleCodes.Controls.Add(EC);
			}
			catch(Exception err)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + err.Message, this);
					}
					catch(Exception err2)
					{
						// The replacements keep line breaks, apostrophes and backslashes out of
						// the single-quoted SendError argument.
						string err_msg	= err2.Message;
						err_msg			= err_msg.Replace("\r\n", ",");
						err_msg			= err_msg.Replace("'", "##99");
						err_msg			= err_msg.Replace("\\", "$$78");

						// The key is shared with the other pages' handlers, so only one error
						// script is registered per request.
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							
							string s_Tag	=   "<script type=\"text/javascript\">\r\n"
								+ "<!--\r\n"
								+ "try{\r\n"
								+ "SendError('" + err_msg + "');\r\n"
								+ "}catch(e){}\r\n"
								+ "-->\r\n"
								+ "</script>";
							this.Page.RegisterStartupScript("Err_Script", s_Tag);
						}
					}
				}
				else
				{
					// Outside production the exception is rethrown unchanged for the normal
					// ASP.NET error handling.
					throw;
				}
			}
		}

		#region Web Form Designer generated code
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
			this.Load	+= new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
