/*
 * Checks each grid feature end to end against the running example pages. A test opens a page
 * through SiteSession.OpenGrid, which waits until the grid is rendered. It then reads the grid's
 * script config with Config and its embedded pages with PageData and Rows, or it sends the grid's
 * own commands with Call and form postbacks with PostBack. Column and row ids are rebuilt with
 * GridPage.HashId so that they match the ids the control writes. Most tests start a fresh
 * SiteSession, so cookies and the per-session trial notice do not carry between them; a few reuse
 * one session across several pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace SyleTo.Tests
{
	/// <summary>The grid's jobs (JOBS.md 1-14), each through the example page that shows it and the grid's own calls.</summary>
	public class GridJobTests
	{
		/// <summary>
		/// Builds a column's header cell id from the grid id, an underscore, and HashId of the
		/// column name with prefix "cl". The sort test also posts this id as its SCI value.
		/// </summary>
		private static string ColumnCellId(GridPage grid, string column)
		{
			return grid.Id + "_" + GridPage.HashId("cl", column);
		}

		[Fact]
		public void DataBind_shows_header_first_page_pager_and_status_bar()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/DataBind.aspx");
			// Each listed column must have its header cell somewhere in the markup.
			foreach (string column in new[] { "CustomerID", "CompanyName", "ContactName", "Address", "PostalCode" })
			{
				Assert.Contains("id=\"" + ColumnCellId(grid, column) + "\"", grid.Html);
			}
			// Page 1 is embedded in the page's script. Rows turns each row into its row id
			// followed by its cells, so rows[0][1] is the first cell, the CustomerID.
			List<List<string>> rows = GridPage.Rows(grid.PageData(1));
			// The first page holds 20 rows, while the value under rwsit is 45, the same total that
			// the edit tests later see in DG_TRs.
			Assert.Equal(20, rows.Count);
			Assert.Equal("ALPDE", rows[0][1]);
			Assert.Equal("45", grid.Config("rwsit"));
			// Each fragment only has to occur somewhere in the markup. Only the last one carries
			// the grid id.
			foreach (string part in new[] { "_PgrPgsTd", "_PgrItsTd", "_PgrStBrTd", "_RwTb", "pn_" + grid.Id + "_vs" })
			{
				Assert.Contains(part, grid.Html);
			}
			// The markup must contain the client call dg.i with this grid's id and 0.
			Assert.Contains("dg.i('" + grid.Id + "',0)", grid.Html);
		}

		[Fact]
		public void Paging_gets_any_page_of_a_large_source_and_keeps_the_last_page_in_range()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/DataLargeSrc.aspx");
			Assert.Equal("5000", grid.Config("rwsit"));
			// With 5000 rows at 20 per page, page 250 is the last one (5000 / 20 = 250), so it
			// holds rows 4981 to 5000. The answer headers echo the page number, the total and the
			// grid id.
			Answer last = grid.Call("GtRws", "PNUM", "250");
			Assert.Equal("250", last.Headers["DG_PNUM"]);
			Assert.Equal("5000", last.Headers["DG_TRs"]);
			Assert.Equal(grid.Id, last.Headers["DG_CID"]);
			List<List<string>> rows = GridPage.Rows(last.Body);
			Assert.Equal(new[] { "4981", "5000" }, new[] { rows[0][1], rows[19][1] });
			// A page past the end, such as 900, comes back as page 250, while page 0 gets the
			// error answer instead.
			Assert.Equal("250", grid.Call("GtRws", "PNUM", "900").Headers["DG_PNUM"]);
			Assert.StartsWith(GridPage.ErrorAnswer, grid.Call("GtRws", "PNUM", "0").Body);
			// the page's query string goes back with each call: an apostrophe in it stays inside the script's string
			Assert.Contains("this.qstr='name=O\\u0027Brien';", grid.Session.OpenGrid("Ex/DataLargeSrc.aspx?name=O'Brien").Html);
		}

		[Fact]
		public void PageSize_cuts_the_pages()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/PageSize.aspx");
			// With rwsop at 8, each page holds 8 rows. The 45 rows fill 5 pages of 8 (40 rows) and
			// leave 5 rows for page 6.
			Assert.Equal("8", grid.Config("rwsop"));
			Assert.Equal(8, GridPage.Rows(grid.PageData(1)).Count);
			Assert.Equal(5, GridPage.Rows(grid.Call("GtRws", "PNUM", "6").Body).Count);
		}

		[Fact]
		public void Sorting_is_ascending_then_descending_and_not_for_an_unsortable_column()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/ColSort.aspx");
			string contact = ColumnCellId(grid, "ContactName");
			// SCI names the sort column by its header cell id, and a leading minus asks for
			// descending order. Cell 3 is ContactName, so each answer's first row holds the
			// smallest or the largest contact.
			List<List<string>> asc = GridPage.Rows(grid.Call("GtRws", "PNUM", "1", "SCI", contact).Body);
			List<List<string>> desc = GridPage.Rows(grid.Call("GtRws", "PNUM", "1", "SCI", "-" + contact).Body);
			Assert.Equal("Anna Adler", asc[0][3]);
			Assert.Equal("Viktor Hansen", desc[0][3]);
			Assert.True(string.CompareOrdinal(asc[19][3], asc[0][3]) >= 0);

			string company = ColumnCellId(grid, "CompanyName");
			// cnsrt holds hash ids between commas, and CompanyName is among them. Its header gets
			// only the hover-out handler and no dg.srtc click, while the ContactName header gets
			// both.
			Assert.Contains("," + GridPage.HashId("cl", "CompanyName") + ",", grid.Config("cnsrt"));
			Assert.Matches("<td id=\"" + company + "\" [^>]*onmouseout=\"dg.uh\\(this\\)\">", grid.Html);
			Assert.Contains("id=\"" + contact + "\" class=\"" + grid.Config("ccp") + "GridHeaderTD\" onmouseout=\"dg.uh(this);\" onclick=\"dg.srtc(this);\"", grid.Html);
		}

		[Fact]
		public void Resizing_keeps_unresizable_columns_and_widths_survive_a_postback()
		{
			GridPage resize = new SiteSession().OpenGrid("Ex/ColResz.aspx");
			// cnrsz lists only CompanyName, framed by commas. The widths array has one entry per
			// column, five in all.
			Assert.Equal("," + GridPage.HashId("cl", "CompanyName") + ",", resize.Config("cnrsz"));
			Assert.Contains("this.wds=new Array('80','160','111','111','75');", resize.Html);

			// The width postback runs on a page whose form carries the cws_ field. The posted
			// widths must come back unchanged in the rendered widths array.
			GridPage grid = new SiteSession().OpenGrid("Ex/RowSelSrv.aspx");
			// PostBack keeps the page's hidden fields and replaces cws_<id>_vs with the widths,
			// quoted the way the script writes them.
			Answer back = grid.PostBack("cws_" + grid.Id + "_vs", "'140','160','90','111','75'");
			Assert.Contains("this.wds=new Array('140','160','90','111','75');", back.Body);
		}

		[Fact]
		public void Client_selection_gets_the_rows_key()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/RowID.aspx");
			// ClSel names the page's script function for selection. When the grid has a key field,
			// the page data carries a $$&&## entry that maps each row id to its key. The page
			// without a key has no such entry.
			Assert.Equal("ClientSideOnSelect", grid.Config("ClSel"));
			Assert.Contains("function ClientSideOnSelect(key)", grid.Html);
			string data = grid.PageData(1);
			// A row id is HashId of the row's key with prefix "z", so ALPDE's tr id is the grid
			// id, then "_rw", then that hash.
			string rowId = GridPage.HashId("z", "ALPDE");
			Assert.Contains("<tr id=\"" + grid.Id + "_rw" + rowId + "\">", data);
			Assert.Contains("$$&&##" + rowId + "=ALPDE;", data);

			GridPage noKey = new SiteSession().OpenGrid("Ex/RowSelClnt.aspx");
			Assert.Equal("OnRowSelect", noKey.Config("ClSel"));
			Assert.DoesNotContain("$$&&##", noKey.PageData(1));
		}

		[Fact]
		public void Server_selection_posts_back_and_SelectCommand_lists_the_cells()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/RowSelSrv.aspx");
			// With AtPBSel true, the postback sets __EVENTTARGET to the grid's uid, and both
			// __EVENTARGUMENT and the sri_ field to 5. The answer must name index 5 and the
			// CustomerID of Rows index 5 on page 1, and it must keep 5 in the hidden field.
			Assert.Equal("true", grid.Config("AtPBSel"));
			List<string> row = GridPage.Rows(grid.PageData(1))[5];
			Answer back = grid.PostBack("__EVENTTARGET", grid.Config("uid"), "__EVENTARGUMENT", "5", "sri_" + grid.Id + "_vs", "5");
			Assert.Contains("Row index: <b>5</b>", back.Body);
			Assert.Contains("CustomerID: <b>" + row[1] + "</b>", back.Body);
			Assert.Contains("id=\"sri_" + grid.Id + "_vs\" name=\"sri_" + grid.Id + "_vs\" type=\"hidden\" value=\"5\"", back.Body);
		}

		/// <summary>
		/// Returns the full id of the input whose id ends with name, so field ids can be found even
		/// when something comes before the name. It returns an empty string when no id matches.
		/// </summary>
		private static string FormField(string form, string name)
		{
			return Regex.Match(form, "id=\"([^\"]*" + name + ")\"").Groups[1].Value;
		}

		[Fact]
		public void Edit_form_inserts_updates_and_deletes_rows()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/RowInUpDl.aspx");
			string form = grid.Call("GetFrmIns").Body;
			string key = FormField(form, "txtCustomerID"), company = FormField(form, "txtCompanyName");
			// The insert form must have a customer id field, because every InsRw below posts the
			// key under that id.
			Assert.NotEqual("", key);

			// InsRw posts the new row's values under the form's field ids. The answer's DG_RID
			// header must equal HashId("z", "ZZNEW").
			Answer insert = grid.Call("InsRw", key, "ZZNEW", company, "New Company", FormField(form, "txtContactName"), "Nina New", FormField(form, "txtAddress"), "1 New Road");
			string rowId = GridPage.HashId("z", "ZZNEW");
			Assert.Equal(rowId, insert.Headers["DG_RID"]);
			// RSEL names a row to show. Although PNUM is 1, the answer is page 3, the page that
			// holds the new row, and the total is 46, one more than the 45 the grid starts with.
			Answer page = grid.Call("GtRws", "PNUM", "1", "RSEL", rowId);
			Assert.Equal("3", page.Headers["DG_PNUM"]);
			Assert.Equal("46", page.Headers["DG_TRs"]);
			Assert.Contains("{ZZNEW}{New Company}{Nina New}{1 New Road}", page.Body);

			// The update form shows the key as read-only, so UpdRw resends ZZNEW unchanged and
			// only the company name changes.
			string update = grid.Call("GetFrmUpd", "RID", rowId).Body;
			Assert.Matches("value=\"ZZNEW\"[^>]*readonly", update);
			Assert.Contains("value=\"New Company\"", update);
			grid.Call("UpdRw", "RID", rowId, key, "ZZNEW", company, "Renamed Company", FormField(form, "txtContactName"), "Nina New", FormField(form, "txtAddress"), "1 New Road");
			Assert.Contains("{ZZNEW}{Renamed Company}", grid.Call("GtRws", "PNUM", "3").Body);

			// After DelRw the total is 45 again and page 3 no longer holds the row, which restores
			// the count that the other tests assert.
			grid.Call("DelRw", "RID", rowId);
			Answer after = grid.Call("GtRws", "PNUM", "3");
			Assert.Equal("45", after.Headers["DG_TRs"]);
			Assert.DoesNotContain("ZZNEW", after.Body);

			// update forms opened at the same time in other sessions each show their own row
			ServicePointManager.DefaultConnectionLimit = 16;
			// Each of the 8 tasks opens its own session and requests its row's update form 15
			// times. The raised connection limit lets the sessions' requests run side by side.
			Task[] forms = new[] { "ALPDE", "ALPFA", "ALPFO", "BLUPA", "BLUPR", "BLUSU", "CORIA", "CORIM" }.Select(k => Task.Factory.StartNew(() =>
			{
				GridPage own = new SiteSession().OpenGrid("Ex/RowInUpDl.aspx");
				for (int i = 0; i < 15; i++)
				{
					Assert.Contains("value=\"" + k + "\"", own.Call("GetFrmUpd", "RID", GridPage.HashId("z", k)).Body);
				}
			}, TaskCreationOptions.LongRunning)).ToArray();
			// WaitAll rethrows any task's failed assertion inside an AggregateException, which
			// fails the test.
			Task.WaitAll(forms);
		}

		[Fact]
		public void Edit_form_refuses_an_empty_or_duplicate_key_with_the_handlers_message()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/RowInUpDl.aspx");
			string key = FormField(grid.Call("GetFrmIns").Body, "txtCustomerID");
			// An empty key gets the error answer plus the handler's null-key message, and a
			// duplicate key gets the duplicate message. The total stays 45, so neither insert
			// added a row.
			Answer empty = grid.Call("InsRw", key, "");
			Assert.StartsWith(GridPage.ErrorAnswer, empty.Body);
			Assert.Contains("Index or primary key cannot contain a Null value.", empty.Body);
			Answer duplicate = grid.Call("InsRw", key, "ALPDE");
			Assert.Contains("Cannot insert duplicate key in object 'Customers'.", duplicate.Body);
			Assert.Equal("45", grid.Call("GtRws", "PNUM", "1").Headers["DG_TRs"]);
		}

		[Fact]
		public void Column_templates_header_texts_and_hidden_columns()
		{
			SiteSession session = new SiteSession();
			GridPage html = session.OpenGrid("Ex/ColTempl.aspx");
			// With templates, a row has only two entries: its id and one templated cell showing
			// the company in bold and the key in brackets. Only two header cells are written.
			List<string> first = GridPage.Rows(html.PageData(1))[0];
			Assert.Equal(2, first.Count);
			Assert.Contains("<b>Alpine Deli</b> (ALPDE)", first[1]);
			Assert.Equal(2, Regex.Matches(html.Html, "GridHeaderTD\"").Count);

			// The XSL template page renders the same cell with the company name in capitals.
			Assert.Contains("<b>ALPINE DELI</b> (ALPDE)", GridPage.Rows(session.OpenGrid("Ex/ColTemplXSL.aspx").PageData(1))[0][1]);
			Assert.Contains("<div>Customer ID</div>", session.OpenGrid("Ex/ColHeadTxt.aspx").Html);
		}

		[Fact]
		public void Column_css_classes_come_prefixed_with_the_skins_rules()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/ColCSS.aspx");
			// ccp is the class prefix. Each cell in the page data is preceded by its prefixed
			// class name, and the page's CSS defines a rule for that class.
			string prefix = grid.Config("ccp");
			Assert.Contains("{" + prefix + "CustomerID{ALPDE}" + prefix + "CompanyName{", grid.PageData(1));
			Assert.Contains("." + prefix + "CustomerID {", grid.Html);
		}

		[Fact]
		public void Column_formats_follow_the_chosen_culture()
		{
			// Cells 3 and 4 show the long date and the currency amount in the default culture's
			// form.
			GridPage grid = new SiteSession().OpenGrid("Ex/ColFormat.aspx");
			List<string> first = GridPage.Rows(grid.PageData(1))[0];
			Assert.Equal("Tuesday, January 6, 2004", first[3]);
			Assert.Equal("$1,244.17", first[4]);
			// The postback names the culture dropdown, found by its name ending in ddlCulture, as
			// both the event target and the field set to de-DE. The answer is wrapped in a new
			// GridPage so that PageData reads the re-rendered markup, where dates and numbers take
			// German form and exactly one de-DE option appears.
			string culture = Regex.Match(grid.Html, "name=\"([^\"]*ddlCulture)\"").Groups[1].Value;
			Answer back = grid.PostBack("__EVENTTARGET", culture, culture, "de-DE");
			List<string> german = GridPage.Rows(new GridPage(grid.Session, grid.Url, back.Body).PageData(1))[0];
			Assert.Equal("Dienstag, 6. Januar 2004", german[3]);
			Assert.Equal("98.765,43", german[5]);
			Assert.Single(Regex.Matches(back.Body, "<option [^>]*value=\"de-DE\""));
		}

		[Fact]
		public void Skins_bring_their_prefixed_css_and_images()
		{
			SiteSession session = new SiteSession();
			// For each skin, sfu must point to the skin's folder and the images must load from it.
			// Every prefixed Grid class used in the markup must also have a rule defined on the
			// page.
			foreach (string skin in new[] { "SyleTo", "XP", "Vista", "Classic", "Grayscale", "Mac", "MPlayer" })
			{
				GridPage grid = session.OpenGrid("Ex/Skn" + skin + ".aspx");
				string prefix = grid.Config("ccp");
				Assert.Equal("/RensaNex/Skins/" + skin + "/", grid.Config("sfu"));
				Assert.Contains("src=\"/RensaNex/Skins/" + skin + "/PageFirstDis.gif\"", grid.Html);
				// Every skin must contain this same hover-image preload, built from sfu.
				Assert.Contains("this.PgFo=new Image();this.PgFo.src=this.sfu+'PageFirstOver.gif';", grid.Html);
				foreach (Match used in Regex.Matches(grid.Html, "class=\"(" + prefix + "Grid\\w+)\""))
				{
					Assert.Contains("." + used.Groups[1].Value + " {", grid.Html);
				}
			}
		}

		[Fact]
		public void Bottom_bar_template_has_a_RowNew_button_that_opens_the_demo_form()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/PageTempl.aspx");
			// The template's button calls dg.OpenFormForInsert. GetFrmIns still returns a form,
			// but InsRw answers that no InsertCommand handler is defined. A grid without this
			// template has no _RwN element.
			Assert.Contains("onclick=\"dg.OpenFormForInsert();\" title=\"Insert a new row\"><img id=\"" + grid.Id + "_RwN\"", grid.Html);
			Assert.Contains("txtCustomerID", grid.Call("GetFrmIns").Body);
			Assert.Contains("The InsertCommand event-handling method is not defined.", grid.Call("InsRw").Body);
			Assert.DoesNotContain("_RwN", new SiteSession().OpenGrid("Ex/DataBind.aspx").Html);
		}

		[Fact]
		public void Client_page_event_is_named_in_the_config()
		{
			GridPage grid = new SiteSession().OpenGrid("Ex/PageEvntClnt.aspx");
			// ClPg names the page's function, and the page must define it.
			Assert.Equal("OnPageOpened", grid.Config("ClPg"));
			Assert.Contains("function OnPageOpened(page)", grid.Html);
		}

		[Fact]
		public void Size_is_automatic_or_the_chosen_width_and_height_after_a_postback()
		{
			// aursz must be wh on the auto-resize page. On the other page, posting 3 through the
			// tbWidthHeight field changes the width from 550px to 250px and sets hght to 150px.
			Assert.Equal("wh", new SiteSession().OpenGrid("Ex/BhvRsz.aspx").Config("aursz"));
			GridPage grid = new SiteSession().OpenGrid("Ex/BhvWH.aspx");
			Assert.Contains("style=\"width:550px;height:auto;", grid.Html);
			string size = Regex.Match(grid.Html, "name=\"([^\"]*tbWidthHeight)\"").Groups[1].Value;
			Answer back = grid.PostBack("__EVENTTARGET", size, size, "3");
			Assert.Contains("style=\"width:250px;height:auto;", back.Body);
			Assert.Contains("this.hght='150px';", back.Body);
		}

		[Fact]
		public void Wrong_settings_show_the_message_box_with_the_messages_text()
		{
			SiteSession session = new SiteSession();
			// This waits for "ER:" because a new session's first view may show the trial notice
			// instead. A KeyFieldName that is not a column gives message 0017 and no grid div.
			string wrongKey = session.OpenBehindNotice("TestPages/WrongKey.aspx", "ER:").Body;
			Assert.Contains("[ER:0017] The KeyFieldName <b>NoSuchColumn</b> is not a column of the data source.", wrongKey);
			Assert.DoesNotContain("_GrDv\" style=", wrongKey);
			Assert.Contains("[ER:0002] The Bottom Bar template file <b>~/Templates/NoSuchBar.xml</b> cannot be found or read.", session.OpenBehindNotice("TestPages/MissingTemplate.aspx", "ER:").Body);
		}

		[Fact]
		public void Licence_notice_replaces_the_grid_on_a_sessions_first_view_but_not_in_Lite_mode()
		{
			SiteSession session = new SiteSession();
			// A new session's first request gets the trial notice in place of the grid, and after
			// a 1.3 second pause the same session gets the grid. Lite pages never show the notice,
			// and a Lite page that changes PageSize gets error 0010.
			string first = session.Get("Ex/DataBind.aspx").Body;
			Assert.Contains("unlicensed trial", first);
			Assert.DoesNotContain("_GrDv\" style=", first);
			System.Threading.Thread.Sleep(1300);
			Assert.Contains("_GrDv\" style=", session.Get("Ex/DataBind.aspx").Body);

			string lite = new SiteSession().Get("Info/Lite.aspx").Body;
			Assert.DoesNotContain("unlicensed trial", lite);
			Assert.Contains("{abc}{abc}{abc}", lite);
			string litePageSize = new SiteSession().Get("TestPages/LitePageSize.aspx").Body;
			Assert.Contains("[ER:0010] The <b>PageSize</b> property cannot be changed in Lite mode", litePageSize);
			Assert.DoesNotContain("unlicensed trial", litePageSize);
		}
	}
}
