/*
 * Checks the installation site through plain requests: the home frame and its menus, the contents
 * page, the source viewer, the print view, and the differences between the development site and
 * the ProductionSite. NavPages pulls the menu links out of a page, and two tests use it, so any
 * change to the menu link markup changes what both of them check. The error-report test goes
 * through ProductionSite and then reads the notification stub, so it needs both sites running.
 */
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace SyleTo.Tests
{
	/// <summary>The installation site's jobs (JOBS.md 15-19).</summary>
	public class SiteJobTests
	{
		/// <summary>
		/// Captures each menu link's path after /RensaNex/ whose onclick calls Page with a word id
		/// and returns false. Links written in any other form are not counted.
		/// </summary>
		private static MatchCollection NavPages(string html)
		{
			return Regex.Matches(html, "href=\"/RensaNex/(\\w+/\\w+\\.aspx)\" onclick=\"Page\\('\\w+'\\);return false;\"");
		}

		[Fact]
		public void Home_shows_the_frame_with_top_links_both_menus_and_the_overview_and_every_menu_page_opens()
		{
			SiteSession session = new SiteSession();
			string home = session.Get("").Body;
			Assert.Contains("<!--\r\nSyleTo DataGrid, Installation package 1.0.174\r\n", home);
			Assert.Contains("href=\"/RensaNex/Info/Contents.aspx\">Contents</a>", home);
			Assert.Contains("href=\"/RensaNex/Support/Contacts.aspx\">Contacts</a>", home);
			Assert.Contains("id=\"m_nv1\"", home);
			Assert.Contains("id=\"m_nv2\"", home);
			Assert.Contains("<h2>Overview</h2>", home);
			MatchCollection pages = NavPages(home);
			// There are 45 menu pages. Each must answer 200 with a heading and the second menu,
			// and must show no "[ER:" error code.
			Assert.Equal(45, pages.Count);
			foreach (Match page in pages)
			{
				Answer answer = session.Get(page.Groups[1].Value);
				Assert.True(answer.Status == 200 && answer.Body.Contains("<h2>") && answer.Body.Contains("id=\"m_nv2\""), page.Groups[1].Value);
				Assert.DoesNotContain("[ER:", answer.Body);
			}
		}

		[Fact]
		public void Contents_links_every_page_of_the_menus()
		{
			SiteSession session = new SiteSession();
			string contents = session.Get("Info/Contents.aspx").Body;
			// Here the menu links come from Default.aspx, and each one must appear as a plain link
			// on the contents page.
			foreach (Match page in NavPages(session.Get("Default.aspx").Body))
			{
				Assert.Contains("<a href=\"/RensaNex/" + page.Groups[1].Value + "\"", contents);
			}
		}

		[Fact]
		public void Viewer_highlights_a_file_lists_a_skins_images_and_says_when_a_file_is_missing()
		{
			SiteSession session = new SiteSession();
			// Given a file, the viewer returns it highlighted in a pre block. Given a folder with
			// *.*, it lists the folder's images with their names.
			string css = session.Get("Common/Viewer.aspx?PF=/RensaNex/Skins/XP/CSSStyle.CSS").Body;
			Assert.Contains("<pre class=\"code\"><span style=\"color:green\">/* SyleTo DataGrid skin: XP */</span>", css);
			Assert.Contains("<span style=\"color:red\">border</span>:1px solid #0054e3;", css);
			string images = session.Get("Common/Viewer.aspx?PF=/RensaNex/Skins/XP/*.*").Body;
			Assert.Contains("<img src=\"/RensaNex/Skins/XP/SortAsc.gif\" border=0 width=13 height=11>", images);
			Assert.Contains("<span class=imglbl>RowNewOver.gif</span>", images);
			string example = session.Get("Ex/ColSort.aspx").Body;
			Assert.Contains("href=\"/RensaNex/Common/Viewer.aspx?PF=/RensaNex/Ex/Codes/ColSort.cs\" onclick=\"OpenCode('/RensaNex/Ex/Codes/ColSort.cs');", example);
			Assert.Contains("<span style=\"color:blue\">class</span> UC_ColSort : System.Web.UI.UserControl", session.Get("Common/Viewer.aspx?PF=/RensaNex/Ex/Codes/ColSort.cs").Body);
			Assert.Contains("<span style=\"color:blue\">&lt;%@</span> Control", session.Get("Common/Viewer.aspx?PF=/RensaNex/Ex/Codes/ColSort.aspx").Body);
			// The example draws its .vb link in silver, and the viewer answers Data Not Found! for
			// the .vb path.
			Assert.Contains("color:silver;\">WebForm1.aspx.vb", example);
			Assert.Contains("Data Not Found!", session.Get("Common/Viewer.aspx?PF=/RensaNex/Ex/Codes/ColSort.vb").Body);
			// only the samples, data, templates and skins: not the site's own pages
			Assert.Contains("Data Not Found!", session.Get("Common/Viewer.aspx?PF=/RensaNex/Default.aspx").Body);
			// a skin that is not there is an error the development server shows
			Assert.Equal(500, session.Get("Common/Viewer.aspx?PF=/RensaNex/Skins/NoSuchSkin/*.*").Status);
		}

		[Fact]
		public void Print_link_opens_the_content_alone()
		{
			SiteSession session = new SiteSession();
			string page = session.OpenBehindNotice("Ex/ColSort.aspx", "_GrDv\" style=").Body;
			// The Print version href is HTML-decoded. Its UC value is the URL-encoded path of the
			// example's user control.
			string link = HttpUtility.HtmlDecode(Regex.Match(page, "href=\"([^\"]*Print\\.aspx\\?UC=[^\"]*)\"[^>]*>Print version").Groups[1].Value);
			Assert.Equal("/RensaNex/Ex/Print.aspx?UC=%2fRensaNex%2fEx%2fUC_ColSort.ascx", link);
			// The link is opened with the site address in front, so Send uses the URL as given.
			// The print page keeps the heading and the grid but drops the nav and the print link,
			// and the grid's qstr holds the decoded UC value.
			string print = session.OpenBehindNotice("http://127.0.0.1:8080" + link, "_GrDv\" style=").Body;
			Assert.Contains("<h2>Column: Sorting</h2>", print);
			Assert.DoesNotContain("SyleToNav", print);
			Assert.DoesNotContain("Print version", print);
			Assert.Contains("this.qstr='UC=/RensaNex/Ex/UC_ColSort.ascx';", print);
			// only the content of the site's pages prints
			Assert.Contains("Data not found!", session.Get("Ex/Print.aspx?UC=/RensaNex/Common/UC_TopLinks.ascx").Body);
		}

		[Fact]
		public void Production_error_report_reaches_the_notification_server()
		{
			SiteSession session = new SiteSession();
			// A new random folder name makes the production viewer fail with a path error, and the
			// report carries that name, so it can only come from this run.
			string folder = System.Guid.NewGuid().ToString("N");
			string viewer = session.Get(SiteSession.ProductionSite + "Common/Viewer.aspx?PF=/RensaNex/Skins/" + folder + "/*.*").Body;
			string report = Regex.Match(viewer, "SendError\\('([^']*)'\\)").Groups[1].Value;
			Assert.StartsWith("Error detected! Description: Could not find a part of the path ##99", report);
			Assert.Contains(folder, report);
			Assert.Contains("function SendError(msg)", session.Get(SiteSession.ProductionSite + "Info/Features.aspx").Body);

			// what the page's SendError does in a browser: undo the escapes and request its NotifyAdmin URL
			string notify = Regex.Match(viewer, "function SendError\\(msg\\)\\{.*new Image\\(\\)\\.src='([^']*)'").Groups[1].Value;
			string message = report.Replace("##99", "'").Replace("$$78", "\\");
			// three reports in a row: each relay must free its connection to the server
			for (int n = 1; n <= 3; n++)
			{
				// Each numbered report goes through the production site's relay, which must answer
				// "Error page request!". Afterwards the receiver stub must list all three
				// messages.
				Assert.Contains("Error page request!", session.Get("http://127.0.0.1:8081" + notify + HttpUtility.UrlEncode(message + " #" + n)).Body);
			}
			string received = session.Get("http://127.0.0.1:8080/NotifyStub/Receiver.ashx").Body;
			for (int n = 1; n <= 3; n++)
			{
				Assert.Contains(message + " #" + n, received);
			}
		}

		[Fact]
		public void Production_pages_show_the_ad_box_and_link_the_nav_script()
		{
			SiteSession session = new SiteSession();
			// Production pages carry the ad box and load Nav.js as a file. Development pages
			// inline the Page function and have no ad box.
			string production = session.Get(SiteSession.ProductionSite + "Ref/SysReq.aspx").Body;
			Assert.Contains("class=\"AdSense\"", production);
			Assert.Contains("<script type=\"text/javascript\" src=\"/RensaNex/Scripts/Nav.js\"></script>", production);
			Assert.DoesNotContain("function Page(id)", production);
			string development = session.Get("Ref/SysReq.aspx").Body;
			Assert.DoesNotContain("class=\"AdSense\"", development);
			Assert.Contains("function Page(id)", development);
		}
	}
}
