/*
 * The tests check these rules from their outputs. Message formatting and de-duplication are read
 * from MessageCollection. Grid and column ids are built from CRC-32 hashes of unique ids and
 * names. Page data encodes cell and key text with its own escapes. Posted calls answer unknown
 * commands with an error and ignore requests meant for other grids.
 */
using System.Data;
using System.Reflection;
using SyleTo.WebControls;
using SyleTo.WebControls.Common;
using Xunit;

namespace SyleTo.Tests
{
	/// <summary>The rules the jobs rest on: message texts, the CRC-based ids, the page data format and the call protocol's answers.</summary>
	public class ControlRuleTests
	{
		[Fact]
		public void Messages_take_their_parameters_and_colour_by_kind()
		{
			MessageCollection messages = new MessageCollection();
			Assert.Equal("<font color=Red>[ER:0011] The <b>Visible</b> property of the <b>Column</b> cannot be set in Lite mode: its default value is used.</font>", messages.GetAndFormatMessage("ER:0011", "Visible", "Column"));
			Assert.Equal("<font color=Green>SyleTo DataGrid is in design mode: the grid is shown when the page runs.</font>", messages.GetAndFormatMessage("INF:0001", ""));
			Assert.Equal("<font color=Red>[ER:9999] Unknown message.</font>", messages.GetAndFormatMessage("ER:9999", ""));
			// Markup written as [[i]] inside a parameter comes out as a real <i> tag, set within
			// the bold parameter.
			Assert.Equal("<font color=Red>[ER:0001] Unable to load the Bottom Bar template. <b><i>bad</i></b></font>", messages.GetAndFormatMessage("ER:0001", "[[i]]bad[[/i]]"));

			// Adding ER:0009 twice still leaves Count at 2 together with ER:0017, so a repeated id
			// is kept once; GetAll joins the messages with <br/>.
			messages.Add("ER:0009");
			messages.Add("ER:0009");
			messages.Add("ER:0017", "");
			Assert.Equal(2, messages.Count);
			Assert.Equal("<font color=Red>[ER:0009] Unable to locate the bin folder of the application.</font><br/><font color=Red>[ER:0017] The KeyFieldName <b>\"\"</b> is not a column of the data source.</font>", messages.GetAll());
		}

		[Fact]
		public void Ids_are_the_crc32_of_the_unique_id_and_the_column_names()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/DataBind.aspx");
			Assert.Equal("m$UC$dg1", grid.Config("uid"));
			Assert.Equal(GridPage.HashId("gr", "m$UC$dg1"), grid.Id);
			Assert.Equal("gr4DC26A9E", grid.Id); // the standard CRC-32 of "m$UC$dg1"
			Assert.Contains("<td id=\"" + grid.Id + "_" + GridPage.HashId("cl", "PostalCode") + "\"", grid.Html);
			Assert.Matches("^cp[0-9A-F]{8}$", grid.Config("ccp"));
			Assert.Contains("<tr id=\"" + grid.Id + "_rw0\">", grid.PageData(1));
		}

		[Fact]
		public void Page_data_escapes_cell_text_and_key_data()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Key");
			table.Columns.Add("Text");
			table.Rows.Add("K;1=2'3\\4", "a'b\\c{d}e\r\nf\tg");
			RensaNex grid = new RensaNex();
			grid.DataSource = table;
			grid.KeyFieldName = "Key";
			grid.ClientSideOnSelect = "OnSelect";
			grid.DataBind();
			// The private id is forced to "grX" so that the expected row markup does not depend on
			// a CRC.
			typeof(RensaNex).GetField("DataGridIDCRC", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, "grX");

			string data = (string)typeof(RensaNex).GetMethod("GetPageData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { 1 });
			string rowId = GridPage.HashId("z", "K;1=2'3\\4");
			// In cell text, quote, backslash and braces become %5a, %5b, %7b and %7d, a line break
			// becomes <br/> and a tab becomes two &nbsp;. Key data after "##" uses a separate
			// escape set for ; = ' and \.
			Assert.Equal("<tr id=\"grX_rw" + rowId + "\">{{K;1=2%5a3%5b4}{a%5ab%5bc%7bd%7de<br/>f&nbsp;&nbsp;g}}$$&&##" + rowId + "=K%FA01%FB02%FC03%FD04;", data);

			// the next request's grid binds the same (cached) table again
			RensaNex again = new RensaNex();
			again.DataSource = table;
			again.DataBind();
			// A count of zero means no message was queued when the table was bound a second time.
			Assert.Equal(0, ((MessageCollection)typeof(RensaNex).GetField("myMessagesHeap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(again)).Count);
		}

		[Fact]
		public void Calls_answer_errors_and_ignore_other_grids()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/DataBind.aspx");
			Answer unknown = grid.Call("Nope");
			Assert.Equal(GridPage.ErrorAnswer + " \r\nUnknown command 'Nope'.", unknown.Body);
			Assert.Equal(grid.Id, unknown.Headers["DG_CID"]);
			// This request names another grid id in CID. It gets no DG_CID header and receives the
			// full page HTML instead of a grid answer.
			Answer other = grid.Session.Post(grid.Url, "G88F2414E152CE04F", "GtRws", "CID", "gr00000000", "PNUM", "2");
			Assert.Null(other.Headers["DG_CID"]);
			Assert.Contains("<html>", other.Body);
		}
	}
}
