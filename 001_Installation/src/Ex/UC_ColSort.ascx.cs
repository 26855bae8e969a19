/*
 * Renders the column-sorting example. It sets up paths from Main, adds the optional print-version
 * link, then binds the dg1 grid to customer rows, sets three column widths and turns sorting off
 * for CompanyName only. A UC_CodeSamples control lists the source, skin and database files behind
 * the example. Exceptions are reported on a production server and rethrown elsewhere.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.WebControls;
using SyleTo.DataGrid.Installation.Common;

namespace SyleTo.DataGrid.Installation.Ex
{
	/// <summary>
	///	Example - User Control - RensaNex - Column: Sorting 	
	/// </summary>
	public class UC_ColSort : System.Web.UI.UserControl
	{
		#region VARIABLES DECLARATION
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
		#endregion	
	
		#region PROPERTIES DECLARATION
		public string HTMLPath
		{
			get{ return _HTMLPath;}
			set{ _HTMLPath = value;}
		}
		public string ApplicationPath
		{
			get{ return _ApplicationPath;}
			set{ _ApplicationPath = value;}
		}
		/// <summary>
		/// Filled in by the host before Load; an empty value suppresses the print link.
		/// </summary>
		public string PrintVersionLinkParameter
		{
			get{ return _PrintVersionLinkParameter;} 
			set{ _PrintVersionLinkParameter = value;} 
		}	
		#endregion
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{ 
				if (Main.ApplicationPath == "")
				{ Main.Init();}	
				
				// Taken from Main on each load, so these properties cannot be preset from outside.
				ApplicationPath = Main.ApplicationPath; 
				this.HTMLPath = Main.HTMLPath; 
				
				UC_PrintVersionLink ucPVL;
				if(this.PrintVersionLinkParameter != "")
				{
					ucPVL = (UC_PrintVersionLink)this.LoadControl(
						this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					ucPVL.ID = "PL";
					// The path is URL-encoded so its slashes become %2f and the value fits in a
					// link as a single parameter.
					ucPVL.PrintVersionLinkParameter =
						Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);				
					// The print target is built from HTMLPath, not ApplicationPath.
					ucPVL.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";
					this.PH_Print_Version_Link.Controls.Add(ucPVL);					
				}							

				// View state is disabled, so the grid is rebuilt from the database on every
				// request, including postbacks.
				this.dg1.EnableViewState = false;
				this.dg1.SkinFolder = "~/Skins/SyleTo/";						
				this.dg1.BottomBar.Template = ApplicationPath + "/Templates/BottomBarNoInsert.xml";

				string strQuery = "SELECT CustomerID, CompanyName, ContactName, " + 
					"Address, PostalCode FROM Customers ORDER BY CustomerID";
				
			    this.dg1.DataSource = Main.GetDataTableOle(strQuery);
				this.dg1.DataBind();
				// These keys must match the column names in strQuery, since the columns are
				// fetched by name after DataBind.
				this.dg1.Columns["CustomerID"].Width = new Unit(80);
				this.dg1.Columns["CompanyName"].Width = new Unit(160);
				this.dg1.Columns["PostalCode"].Width = new Unit(75);
				// Every other column keeps whatever sort setting the grid gives it; only
				// CompanyName is changed here.
				this.dg1.Columns["CompanyName"].Sortable = false;
				
				// Linking Example Codes
				String exampleName = "ColSort";				
				UC_CodeSamples ucExampleCodes = 
					(UC_CodeSamples)this.LoadControl(this.ApplicationPath + "/Common/UC_CodeSamples.ascx");
				ucExampleCodes.ID = "EC";
				ucExampleCodes.Add("WebForm1.aspx", 
					this.ApplicationPath + "/Ex/Codes/" + exampleName + ".aspx", CodeSampleLink.TypeValues.ASPX);
				ucExampleCodes.Add("WebForm1.aspx.cs", 
					this.ApplicationPath + "/Ex/Codes/" + exampleName + ".cs", CodeSampleLink.TypeValues.CS);
				ucExampleCodes.Add("WebForm1.aspx.vb", 
					this.ApplicationPath + "/Ex/Codes/" + exampleName + ".vb", CodeSampleLink.TypeValues.VB);	
				ucExampleCodes.Add("Skin Style", 
					this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				ucExampleCodes.Add("Skin Images", 
					this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "*.*", CodeSampleLink.TypeValues.IMG);
				ucExampleCodes.Add("Nwind.mdb", this.ApplicationPath + 
					"/Ex/DataBases/Nwind.mdb", CodeSampleLink.TypeValues.MDB);					
				this.PH_ExampleCodes.Controls.Add(ucExampleCodes); 
			}
			catch(Exception ex)
			{
				if (Main.IsProductionServer)
				{
					try
					{
						// RaiseError receives a new Exception, the calling method from
						// GetParentMethod and the original message. If that call throws, the
						// fallback below passes the reporter's own message to the browser.
						SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), 
							"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception rEx)
					{
						// Commas replace line breaks, and fixed tokens replace quotes and
						// backslashes, so the text stays inside the single-quoted SendError
						// argument.
						string strScriptError = rEx.Message.Replace("\r\n", ",");
						strScriptError = strScriptError.Replace("'", "##99");
						strScriptError = strScriptError.Replace("\\", "$$78");
						// Registration is guarded by a page-wide key, so a second failing control
						// on the same page adds no second script.
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{						
							string strScript = "<script type=\"text/javascript\">\r\n<!--\r\n" +
								"try{\r\n" +
								"SendError('" + strScriptError + "');\r\n" +
								"}catch(e){}\r\n" +								
								"-->\r\n</script>";							
							this.Page.RegisterStartupScript("Err_Script", strScript);
						}
					}
				}
				else
				{
					throw;
				}
			}  
		}

		#region PRIVATE VARIABLES
		private String _HTMLPath = "";
		private String _ApplicationPath = "";
		private String _PrintVersionLinkParameter = "";
		#endregion	
		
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion		
	}
}
