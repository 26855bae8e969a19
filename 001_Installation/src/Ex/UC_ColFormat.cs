/*
 * Demonstrates culture-dependent column formatting on a grid bound to the DataFormat table. On the
 * first request, Page_Load fills ddlCulture from Cultures.xml. On every request it binds dg1 to
 * rows from GetDataSource and adds an optional print link and a list of sample files. The
 * PreRender handler then chooses a culture from the dropdown or from Session["Cult_Sel_Val"],
 * stores it back in the session, and gives the DateTime, Currency and Number columns that culture
 * with a fixed format string each.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Globalization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;

	public class UC_ColFormat : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
		protected System.Web.UI.WebControls.DropDownList ddlCulture;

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
		/// Empty unless a host sets it before this control's Load, as the ASPX pages here do
		/// through Refl_SetProperty; when it is empty, no print link is added.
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
					// UrlEncode also escapes the slashes: with ApplicationPath "/demo" and a
					// parameter of "a/b.ascx", the value becomes "%2fdemo%2fa%2fb.ascx".
					PrintLink.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath  + "/" + PrintVersionLinkParameter);
					PrintLink.PrintASPXPath = HTMLPath + "/Ex/Print.aspx";
					PH_Print_Version_Link.Controls.Add(PrintLink);
				}

				/* DataGrid Main */
				dg1.EnableViewState = false;
				dg1.SkinFolder = "~/Skins/SyleTo/";
				dg1.BottomBar.Template = ApplicationPath + "/Templates/BottomBarNoInsert.xml";

				XmlDocument myXmlDocument;
				myXmlDocument = new XmlDocument();
				myXmlDocument.Load(Server.MapPath(ApplicationPath + "/Structures/Cultures.xml"));
				XmlNodeList nodeList = myXmlDocument.DocumentElement.ChildNodes;

				// Items are added only on the first request. On postbacks the dropdown keeps them
				// through its own view state, and adding them again would duplicate them.
				if(!this.IsPostBack)
				{
					foreach(XmlNode n in nodeList)
					{
						XmlNode node= n;
					                    
						if(node.Name == "Culture")
						{
							XmlAttribute attrName;
							XmlAttribute attrRegion;

							// Each Culture element needs both Name and Region. GetNamedItem
							// returns null for a missing attribute, reading Value then throws, and
							// the catch below handles it.
							attrName = (XmlAttribute)node.Attributes.GetNamedItem("Name");
							attrRegion = (XmlAttribute)node.Attributes.GetNamedItem("Region");
						
							// The item shows the Region text and carries Name as its value, which
							// PreRender hands to CultureInfo.
							ListItem li = new ListItem(attrRegion.Value, attrName.Value);
							ddlCulture.Items.Add(li);
						}
					}
				}

				string query		=   "SELECT * FROM DataFormat";

				// The grid's view state is off, so it is queried and rebound on each request,
				// postbacks included.
				dg1.DataSource		= GetDataSource(query);
				dg1.DataBind();
				
				/* Example Codes User Control */
				string s_File						= "ColFormat";
				SyleTo.DataGrid.Installation.Common.UC_CodeSamples EC							= (SyleTo.DataGrid.Installation.Common.UC_CodeSamples)this.LoadControl(ApplicationPath + "/Common/UC_CodeSamples.ascx");
				EC.ID								= "EC";
				EC.Add("WebForm1.aspx"		, this.ApplicationPath  + "/Ex/Codes/" + s_File + ".aspx"				, CodeSampleLink.TypeValues.ASPX);
				EC.Add("WebForm1.aspx.cs"	, this.ApplicationPath  + "/Ex/Codes/" + s_File + ".cs"				, CodeSampleLink.TypeValues.CS);
				EC.Add("WebForm1.aspx.vb"	, this.ApplicationPath  + "/Ex/Codes/" + s_File + ".vb"				, CodeSampleLink.TypeValues.VB);
				// Replacing "~" turns "~/Skins/SyleTo/" into "/demo/Skins/SyleTo/" when
				// ApplicationPath is "/demo".
				EC.Add("Skin Style"			, this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				EC.Add("Skin Images"		, this.dg1.SkinFolder.Replace("~", this.ApplicationPath) + "*.*"		, CodeSampleLink.TypeValues.IMG);
				EC.Add("DataFormat.mdb"		, this.ApplicationPath  + "/Ex/DataBases/DataFormat.mdb"				, CodeSampleLink.TypeValues.MDB);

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
						// Line breaks become commas, and apostrophes and backslashes become
						// placeholder tokens, so the message cannot close the quoted script
						// argument.
						string err_msg	= err2.Message;
						err_msg			= err_msg.Replace("\r\n", ",");
						err_msg			= err_msg.Replace("'", "##99");
						err_msg			= err_msg.Replace("\\", "$$78");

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
					throw;
				}
			}
		}

		/// <summary>
		/// Runs after postback events, so the dropdown already holds this request's choice. The
		/// culture starts as en-US and is replaced by any session value. On a postback the dropdown
		/// then decides: index 0 resets to en-US whatever that item's value is, and an index of -1
		/// leaves the session value in force. Example: choosing the third item with value "de-DE"
		/// stores "de-DE", which later first-time loads read back from the session.
		/// </summary>
		private void UC_ColFormat_PreRender(object sender, System.EventArgs e)
		{
			string s_Default		= "en-US";
			string s_Cult			= s_Default;
			
			if(Session["Cult_Sel_Val"] != null)
			{
				s_Cult		= Session["Cult_Sel_Val"].ToString();
			}
			
			if(IsPostBack)
			{
				if(ddlCulture.SelectedIndex > 0)
				{
					Session["Cult_Sel_Val"] = ddlCulture.SelectedValue;
					s_Cult	= ddlCulture.SelectedValue;
				}
				
				if(ddlCulture.SelectedIndex == 0)
				{
					Session["Cult_Sel_Val"] = s_Default;
					s_Cult	= s_Default;
				}
			}

			// An unknown culture name throws here, and this handler has no catch of its own.
			IFormatProvider provider = new CultureInfo(s_Cult, true);
			
			// These column names must exist in the grid. In the chosen culture, "D" gives the long
			// date pattern, "C" the currency pattern and "N" a number with group separators.
			dg1.Columns["DateTime"].FormatProvider	= provider;
			dg1.Columns["DateTime"].FormatType			= typeof(System.DateTime);
			dg1.Columns["DateTime"].FormatString		= "D";

			dg1.Columns["Currency"].FormatProvider	= provider;
			dg1.Columns["Currency"].FormatType			= typeof(System.Decimal);
			dg1.Columns["Currency"].FormatString		= "C";

			dg1.Columns["Number"].FormatProvider	= provider;
			dg1.Columns["Number"].FormatType			= typeof(System.Double);
			dg1.Columns["Number"].FormatString			= "N";
		}

		/// <summary>
		/// Builds an OLE DB connection to DataFormat.mdb under ApplicationPath and fills a new
		/// DataTable with the query's rows. The connection is closed in finally even if Fill
		/// throws; a failing Open throws before the try and reaches Page_Load's catch.
		/// </summary>
		private DataTable GetDataSource(string query)
		{
			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbDataAdapter  myCommand = new System.Data.OleDb.OleDbDataAdapter();
			DataTable myTable = new DataTable();
			

			myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + System.Web.HttpContext.Current.Server.MapPath(ApplicationPath  + "/Ex/DataBases/DataFormat.mdb");
			
			
			myCommand.SelectCommand = new System.Data.OleDb.OleDbCommand(query, myConnection);
			myConnection.Open();
			try
			{
				myCommand.Fill(myTable);
			}
			finally
			{
				myConnection.Close();
			}

			return myTable;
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
			this.Load		+= new System.EventHandler(Page_Load);
			this.PreRender	+= new System.EventHandler(UC_ColFormat_PreRender);
		}
		#endregion
	}
}
