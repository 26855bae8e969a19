/*
 * Holds site-wide paths and a production flag in static fields, which Init fills from the current
 * request and the appSettings. Controls test ApplicationPath for empty and call Init before they
 * read the fields. GetDataTableOle runs a query against the Nwind sample database under the
 * application path. The two script methods return client script blocks that embed HTMLPath, so
 * Init must have run before they are called.
 */
namespace SyleTo.DataGrid.Installation
{
	using System;
	using System.Configuration;
	using System.Data;
	using System.Web;

	/// <summary>
	///		Settings and helpers shared by the pages of the installation site.
	/// </summary>
	public class Main
	{
		public static string ApplicationPath = "";
		public static string HTMLPath = "";
		public static bool IsProductionServer = false;

		public static void Init()
		{
			string appPath = HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
			string htmlPath = ConfigurationSettings.AppSettings["HTMLPath"];
			string production = ConfigurationSettings.AppSettings["IsProductionServer"];

			// A missing or empty HTMLPath setting falls back to the application path, and a
			// trailing slash is trimmed: "/Docs/" becomes "/Docs", so appended paths such as
			// "/Ex/..." get a single slash.
			HTMLPath = (htmlPath == null || htmlPath == "") ? appPath : htmlPath.TrimEnd('/');
			// Only "true", in any case and with surrounding spaces, turns the flag on; a missing
			// key gives false.
			IsProductionServer = (production != null && production.Trim().ToLower() == "true");
			ApplicationPath = appPath;
		}

		public static DataTable GetDataTableOle(string query)
		{
			System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbDataAdapter myCommand = new System.Data.OleDb.OleDbDataAdapter();
			DataTable myTable = new DataTable();

			myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + HttpContext.Current.Server.MapPath(ApplicationPath + "/Ex/DataBases/Nwind.mdb");
			myCommand.SelectCommand = new System.Data.OleDb.OleDbCommand(query, myConnection);
			myConnection.Open();
			// The finally block closes the connection even when Fill throws; Open sits outside the
			// try, so a failed open leaves nothing to close.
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

		public static string GetSubmitJS()
		{
			// OpenCode URL-encodes the path for the viewer; SetTB looks up the element by id and
			// falls back to the first element with that name.
			return "<script type=\"text/javascript\">\r\n<!--\r\n"
				+ "function OpenCode(path){window.open('" + HTMLPath + "/Common/Viewer.aspx?PF='+encodeURIComponent(path),'Viewer','width=760,height=560,resizable=yes,scrollbars=yes');}\r\n"
				+ "function SetTB(id,value){var tb=document.getElementById(id);if(tb==null){tb=document.getElementsByName(id)[0];}if(tb!=null){tb.value=value;}}\r\n"
				+ "-->\r\n</script>\r\n";
		}

		public static string GetErrorNotifJS()
		{
			return "<script type=\"text/javascript\">\r\n<!--\r\n"
				+ "function SendError(msg){msg=msg.replace(/##99/g,\"'\").replace(/\\$\\$78/g,'\\\\');"
				+ "new Image().src='" + HTMLPath + "/Error/NotifyAdmin.aspx?Msg='+encodeURIComponent(msg);}\r\n"
				+ "-->\r\n</script>\r\n";
		}
	}
}
