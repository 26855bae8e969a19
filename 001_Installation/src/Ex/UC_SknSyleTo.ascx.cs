/*
 * Shows the grid with the default skin folder. On load it copies the paths from Main and, if a
 * print parameter was given, adds a print-version link. It then binds dg1 to a customer query with
 * that skin and the bottom-bar template, sets column widths, and lists the markup and skin files
 * in PH_ExampleCodes. Failures are reported on production and rethrown elsewhere.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo;
using SyleTo.DataGrid.Installation.Common;
using SyleTo.WebControls;

namespace SyleTo.DataGrid.Installation.Ex
{
	public class UC_SknSyleTo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex						dg1;
		public System.Web.UI.WebControls.PlaceHolder						PH_ExampleCodes;

		private string _HTMLPath						= "";
		public 	string		 HTMLPath					
		{ 
			get { return _HTMLPath; } 
			set { _HTMLPath = value; } 
		}
		
		/// <summary>
		/// Set from Main.ApplicationPath at load time and used as the root for every control and
		/// file path below.
		/// </summary>
		private string _ApplicationPath				= "";
		public 	string		 ApplicationPath					
		{ 
			get { return _ApplicationPath; } 
			set { _ApplicationPath = value; } 
		}

		/// <summary>
		/// Supplied by the host page before this control loads. An empty value leaves
		/// PH_Print_Version_Link empty.
		/// </summary>
		private string _PrintVersionLinkParameter		= "";
		public 	string		 PrintVersionLinkParameter					
		{ 
			get { return _PrintVersionLinkParameter; } 
			set { _PrintVersionLinkParameter = value; } 
		}
		
		//******************************************************************
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Guarantees Main is initialised even if this control is the first code to use it
				// during the request.
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}
				this.ApplicationPath					= Main.ApplicationPath;
				this.HTMLPath							= Main.HTMLPath;

				//Common\UC_PrintVersionLink
				if(PrintVersionLinkParameter != "")
				{
					UC_PrintVersionLink PL				= (UC_PrintVersionLink)this.LoadControl(this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					PL.ID								= "PL";
					// The parameter is the URL-encoded full path of this control. For example,
					// "/app" and "Ex/UC_SknSyleTo.ascx" give "%2fapp%2fEx%2fUC_SknSyleTo.ascx".
					PL.PrintVersionLinkParameter		= Server.UrlEncode(this.ApplicationPath + "/" + PrintVersionLinkParameter);
					PL.PrintASPXPath					= this.HTMLPath + "/Ex/Print.aspx";
					PH_Print_Version_Link.Controls.Add(PL);
				}

				// The tilde in this folder path is later replaced with ApplicationPath when the
				// skin file links are built.
				this.dg1.SkinFolder						= "~/Skins/SyleTo/";
				this.dg1.BottomBar.Template				= ApplicationPath + "/Templates/BottomBarNoInsert.xml";

				string strSQL = "SELECT CustomerID, CompanyName, ContactName, \r\n\t\t\t\tAddress, PostalCode FROM Customers ORDER BY CustomerID";
				// The query result is bound straight to the grid, and a new query runs on every
				// request because Page_Load has no IsPostBack check.
				this.dg1.DataSource					= Main.GetDataTableOle(strSQL);
				this.dg1.DataBind();

				// The columns are looked up by the query's field names after binding. ContactName
				// and Address keep the grid's default width.
				this.dg1.Columns["CustomerID"].Width	= 80;
				this.dg1.Columns["CompanyName"].Width	= 160;
				this.dg1.Columns["PostalCode"].Width	= 75;

				// Name selects the sample markup file under /Ex/Codes/.
				string Name								= "SknSyleTo";
				UC_CodeSamples EC						= (UC_CodeSamples)this.LoadControl(this.ApplicationPath + "/Common/UC_CodeSamples.ascx");
				EC.ID									= "EC";
				EC.Add("WebForm1.aspx",		this.ApplicationPath + "/Ex/Codes/" + Name + ".aspx",		CodeSampleLink.TypeValues.ASPX);
				EC.Add("Skin Style",		this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "CSSStyle.CSS",CodeSampleLink.TypeValues.CSS);
				EC.Add("Skin Images",		this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "*.*",	CodeSampleLink.TypeValues.IMG);
				this.PH_ExampleCodes.Controls.Add(EC);
			}
			catch(Exception ex)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);
					}
					catch(Exception exErr)
					{
						// Line breaks, apostrophes and backslashes are replaced so the message
						// cannot break out of the JavaScript string literal.
						string strErrMsg = exErr.Message.Replace("\r\n", ",");
						strErrMsg = strErrMsg.Replace("'", "##99");
						strErrMsg = strErrMsg.Replace("\\", "$$78");
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							// The SendError call is wrapped in a script try block, so the page
							// does not fail if that function is missing.
							string	strScr="<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('" + strErrMsg + "');\r\n}catch(e){}\r\n-->\r\n</script>";   
							Page.RegisterStartupScript("Err_Script", strScr);
						}
					}
				}
				else
				{
					// Off production the error is rethrown with its original stack.
					throw;
				}
			}
		}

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
	}
}
