/*
 * Shows the grid on a larger data set, reading the Contacts table from its own Access database
 * instead of the shared helper. Page_Load resolves paths through Main and adds a print-version
 * link when a host has set PrintVersionLinkParameter. It then fills dg1 through GetDataSource,
 * sets the widths of three columns and adds links to the sample files and the database.
 * GetDataSource builds its file path from ApplicationPath, so it works only after Page_Load has
 * copied that value from Main.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace SyleTo.DataGrid.Installation.Ex
{
	public class UC_DataLargeSrc : System.Web.UI.UserControl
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
			protected SyleTo.WebControls.RensaNex dg1;
			public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			try{
				// Main.Init runs only while Main.ApplicationPath is still empty.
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
					o.PrintVersionLinkParameter = this.Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);					
					o.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";
					this.PH_Print_Version_Link.Controls.Add(o);
				}

				// Without view state the grid holds nothing between requests and is bound again on
				// every Load.
				this.dg1.EnableViewState = false;
				this.dg1.SkinFolder = "~/Skins/SyleTo/";
				this.dg1.BottomBar.Template = this.ApplicationPath + "/Templates/BottomBarNoInsert.xml";
				

				// Get datasource
				string some_query = "SELECT * FROM Contacts ORDER BY ContactID";			
				// SELECT * makes the grid's columns follow the Contacts table; the widths set
				// below need ContactID, FirstName and ModifiedDate to be among them.
				this.dg1.DataSource = this.GetDataSource(some_query);
				this.dg1.DataBind();

				// Set columns attributes
				this.dg1.Columns["ContactID"].Width = 80;				
				this.dg1.Columns["FirstName"].Width = 75;				
				this.dg1.Columns["ModifiedDate"].Width = 160;
				
				// Insert Source code examples
				string code_file_name;
				code_file_name = "DataLargeSrc";
				
				SyleTo.DataGrid.Installation.Common.UC_CodeSamples o1;
				o1 = (SyleTo.DataGrid.Installation.Common.UC_CodeSamples) this.LoadControl(ApplicationPath + "/Common/UC_CodeSamples.ascx");
				// ID "EC" gives the sample-links control a fixed id inside PH_ExampleCodes.
				o1.ID = "EC";
				
				o1.Add("WebForm1.aspx", ApplicationPath+"/Ex/Codes/" + code_file_name + ".aspx", CodeSampleLink.TypeValues.ASPX);				
				o1.Add("WebForm1.aspx.cs", ApplicationPath+"/Ex/Codes/" + code_file_name + ".cs", CodeSampleLink.TypeValues.CS);
				o1.Add("WebForm1.aspx.vb", ApplicationPath+"/Ex/Codes/" + code_file_name + ".vb", CodeSampleLink.TypeValues.VB);
				o1.Add("Skin Style", this.dg1.SkinFolder.Replace("~",ApplicationPath) + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				o1.Add("Skin Images", this.dg1.SkinFolder.Replace("~",ApplicationPath) + "*.*", CodeSampleLink.TypeValues.IMG);
				// The database link points to Large.mdb, the same file GetDataSource opens.
				o1.Add("Large.mdb", ApplicationPath+"/Ex/DataBases/Large.mdb", CodeSampleLink.TypeValues.MDB);
				this.PH_ExampleCodes.Controls.Add(o1);
				
				
			}
			catch(Exception ex)
			{
				// On production the failure goes to Error.RaiseError; otherwise it is thrown
				// again.
				if(Main.IsProductionServer)				// just for production server
				{
					try{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: " + ex.Message, this);
					}
					catch(Exception err)
					{
						// Commas replace line breaks, and tokens replace quotes and backslashes,
						// so the message cannot break the script string it is placed in.
						string js_msg = err.Message.Replace("\r\n",",");
						js_msg = js_msg.Replace("'","##99");
						js_msg = js_msg.Replace("\\","$$78");
						
						// The key check stops a second failing control from adding another copy of
						// the script.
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
					throw;
				}
			}
		}

		/// <summary>
		/// Runs the query through the Jet OLE DB provider into a new DataTable. The database path
		/// is mapped to a physical file, e.g. "/App/Ex/DataBases/Large.mdb" to its place on disk. A
		/// query that matches no rows gives a table with columns but no rows.
		/// </summary>
		private System.Data.DataTable GetDataSource(string query)
		{
			System.Data.OleDb.OleDbConnection conn;
			System.Data.OleDb.OleDbDataAdapter adapter;
			System.Data.DataTable dt;
			conn = new OleDbConnection();
			adapter = new OleDbDataAdapter();
			dt= new DataTable();

			conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + System.Web.HttpContext.Current.Server.MapPath(this.ApplicationPath + "/Ex/DataBases/Large.mdb");
			adapter.SelectCommand = new OleDbCommand(query, conn);
			// Open sits outside the try block, so if opening fails there is no connection to
			// close, and the exception reaches Page_Load's handler.
			conn.Open();

			try
			{
				adapter.Fill(dt);
			}
			finally
			{
				// The finally block closes the connection even when Fill throws.
				conn.Close();
			}

			return dt;
		}

	}
}
