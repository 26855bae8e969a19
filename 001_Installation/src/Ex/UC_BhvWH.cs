/*
 * Shows customer rows in a demo grid and lets the visitor switch the grid between three preset
 * sizes. A hosting page sets PrintVersionLinkParameter before Load. Page_Load then resolves paths
 * through Main, may add a print-version link, configures and binds dg1, applies the size stored in
 * the session, and adds links to the example's source files. Choosing a size in ddlWidthHeight
 * runs client script and posts back on tbWidthHeight, so tbWidthHeight_TextChanged stores the new
 * choice and applies it again. SetWidthHeight is the one place where the stored choice becomes a
 * width and height.
 */
using System;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using SyleTo.WebControls;

namespace SyleTo.DataGrid.Installation.Ex
{
	public class UC_BhvWH : System.Web.UI.UserControl
	{
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{	InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.tbWidthHeight.TextChanged += new System.EventHandler(this.tbWidthHeight_TextChanged);
		}
		#endregion

		#region Vars
			private string _HTMLPath = "";
			private string _ApplicationPath = "";
			private string _PrintVersionLinkParameter = "";
			/// <summary>
			/// Session key that keeps the chosen size preset (1, 2 or 3) between requests;
			/// Page_Load and tbWidthHeight_TextChanged both use it.
			/// </summary>
			private string sessName = "nbckfhs563nb";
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
			protected SyleTo.WebControls.RensaNex dg1;
			public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
			protected System.Web.UI.WebControls.DropDownList ddlWidthHeight;
			protected System.Web.UI.WebControls.TextBox tbWidthHeight;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// Main is set up on first use: an empty ApplicationPath is taken to mean Init has
				// not run yet.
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
					// The parameter is the hosting page's relative path made absolute and
					// URL-encoded, e.g. "/App" plus "Info/UC_Overview.ascx" gives
					// "%2fApp%2fInfo%2fUC_Overview.ascx".
					o.PrintVersionLinkParameter = this.Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);					
					o.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";
					this.PH_Print_Version_Link.Controls.Add(o);
				}

				// With view state off, the grid keeps no data between requests, so it must be
				// bound again on every Load, postbacks included.
				this.dg1.EnableViewState = false;
				this.dg1.SkinFolder = "~/Skins/SyleTo/";
				this.dg1.BottomBar.Template = this.ApplicationPath + "/Templates/BottomBarNoInsert.xml";
				
				// The drop-down calls SetTB with the text box's client id (UniqueID with ':'
				// turned into '_') and the chosen value. It then posts back with the text box's
				// UniqueID as event target, which lets the server raise TextChanged.
				this.ddlWidthHeight.Attributes.Add("onchange","SetTB('" + 
					this.tbWidthHeight.UniqueID.Replace(":","_")  +"',this.value);__doPostBack('" + this.tbWidthHeight.UniqueID  + "','')");
				
				// On the first request in a session the code defaults to preset 1 and the first
				// list entry; later requests restore the list from the stored preset.
				if(Session[this.sessName]==null)
				{
					Session[this.sessName]=1;
					this.ddlWidthHeight.SelectedIndex = 0;
				}
				else
				{
					this.ddlWidthHeight.SelectedValue = Convert.ToString(Session[this.sessName]);
				}
				// On a postback this runs before the TextChanged handler, because change events
				// are raised after Load; the handler therefore applies the size again once the
				// session holds the new value.
				this.SetWidthHeight(this.dg1);
				
				// SELECT FROM Access database				
				string some_query = "SELECT CustomerID, CompanyName, ContactName, \r\n" +
					"\t\t\t\tAddress, PostalCode FROM Customers ORDER BY CustomerID";
				this.dg1.DataSource = Main.GetDataTableOle(some_query);
				this.dg1.DataBind();

				
				// Insert Source code examples
				string code_file_name;
				code_file_name = "BhvWH";
				
				SyleTo.DataGrid.Installation.Common.UC_CodeSamples o1;
				o1 = (SyleTo.DataGrid.Installation.Common.UC_CodeSamples) this.LoadControl(ApplicationPath + "/Common/UC_CodeSamples.ascx");
				o1.ID = "EC";
				
				// Each entry pairs a shown name with a path and a type; code_file_name selects the
				// sample files, e.g. "/App/Ex/Codes/BhvWH.cs".
				o1.Add("WebForm1.aspx", ApplicationPath+"/Ex/Codes/"+code_file_name+".aspx", CodeSampleLink.TypeValues.ASPX);				
				o1.Add("WebForm1.aspx.cs", ApplicationPath+"/Ex/Codes/"+code_file_name+".cs", CodeSampleLink.TypeValues.CS);
				o1.Add("WebForm1.aspx.vb", ApplicationPath+"/Ex/Codes/"+code_file_name+".vb", CodeSampleLink.TypeValues.VB);
				// Replacing "~" with ApplicationPath turns the app-relative skin folder into a
				// site path, e.g. "/App/Skins/SyleTo/CSSStyle.CSS".
				o1.Add("Skin Style", this.dg1.SkinFolder.Replace("~",ApplicationPath) + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				o1.Add("Skin Images", this.dg1.SkinFolder.Replace("~",ApplicationPath) + "*.*", CodeSampleLink.TypeValues.IMG);
				o1.Add("Nwind.mdb", this.ApplicationPath + "/Ex/DataBases/Nwind.mdb", CodeSampleLink.TypeValues.MDB);
				this.PH_ExampleCodes.Controls.Add(o1);
				
			}
			catch(Exception ex)
			{
				// On a production server the error is reported rather than shown; elsewhere it is
				// thrown again unchanged.
				if(Main.IsProductionServer)				// just for production server
				{
					try{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception err)
					{
						// If reporting fails too, its message goes to the browser. Line breaks
						// become commas, and quotes and backslashes become placeholder tokens, so
						// the text cannot end the single-quoted JavaScript string.
						string js_msg = err.Message.Replace("\r\n",",");
						js_msg = js_msg.Replace("'","##99");
						js_msg = js_msg.Replace("\\","$$78");
						
						// The "Err_Script" key keeps the page to one error script, however many
						// controls fail.
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string strScript;
							strScript = "<script type=" + "\"" + "text/javascript" + "\">\r\n";
							// The call sits in a try block inside an HTML comment, so a page
							// without a SendError function shows no script error.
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

		private void tbWidthHeight_TextChanged(object sender, System.EventArgs e)
		{
			System.Web.UI.WebControls.TextBox tb = (System.Web.UI.WebControls.TextBox) sender;
			
			// Convert.ToInt32 throws on text that is not a number; this handler has no try block,
			// so that exception is not caught here.
			Session[this.sessName] = Convert.ToInt32(tb.Text);
			this.SetWidthHeight(this.dg1);
		}

		private void  SetWidthHeight(SyleTo.WebControls.RensaNex dg)
		{
			// A stored value outside 1 to 3 leaves the grid at its current size. That includes a
			// missing value, which Convert.ToInt32 turns into 0.
			int width_height = Convert.ToInt32(Session[this.sessName]);
			
			if(width_height==1)
			{
				this.dg1.Width = 550;
				this.dg1.Height = 250;
			}
			if(width_height==2)
			{
				this.dg1.Width = 400;
				this.dg1.Height = 200;
			}
			if(width_height==3)
			{
				this.dg1.Width = 250;
				this.dg1.Height = 150;
			}
		}
	}
}
