// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement:
// only the members the site calls. A connection to "X.mdb" opens an in-memory SQLite database
// (Mono.Data.Sqlite) built from the SQL script beside it, "X.sql", and the queries run on it.
namespace System.Data.OleDb
{
	using System.IO;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;

	public class OleDbConnection
	{
		public string ConnectionString = "";
		internal SqliteConnection Sqlite;

		public void Open()
		{
			Match source = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
			string script = Path.ChangeExtension(source.Groups[1].Value.Trim(), ".sql");
			if(!source.Success || !File.Exists(script))
			{
				throw new InvalidOperationException("Could not find file '" + source.Groups[1].Value.Trim() + "'.");
			}
			Sqlite = new SqliteConnection("Data Source=:memory:");
			Sqlite.Open();
			SqliteCommand create = new SqliteCommand(File.ReadAllText(script), Sqlite);
			create.ExecuteNonQuery();
		}

		public void Close()
		{
			if(Sqlite != null)
			{
				Sqlite.Close();
				Sqlite = null;
			}
		}
	}

	public class OleDbCommand
	{
		public string CommandText;
		public OleDbConnection Connection;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand;

		public int Fill(DataTable dataTable)
		{
			SqliteCommand query = new SqliteCommand(SelectCommand.CommandText, SelectCommand.Connection.Sqlite);
			return new SqliteDataAdapter(query).Fill(dataTable);
		}
	}
}
