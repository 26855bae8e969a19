// Stand-in for the vendor's navigation control SyleToNav: renders the item tree of its structure file
// (<item id="Folder_Name" title="..."> pages, <item id="Group"> groups) as a menu of links to
// Folder/Name.aspx, with the CSS of its skin folder. The client functions Page(id) and Nav(x, id) are
// those of Scripts/Nav.js: written inline by default, or linked by the page (ClientScriptSource = FileSystem).
namespace SyleTo.WebControls
{
	using System;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Xml;

	public class SyleToNav : System.Web.UI.WebControls.WebControl
	{
		public string StructureFileURL = "";
		public string SkinFolderURL = "";
		public ClientScriptSourceValues ClientScriptSource = ClientScriptSourceValues.Inline;

		public enum ClientScriptSourceValues
		{
			Inline = 0,
			FileSystem = 1
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if(ClientScriptSource == ClientScriptSourceValues.Inline && !Page.IsClientScriptBlockRegistered("SyleToNavJS"))
			{
				Page.RegisterClientScriptBlock("SyleToNavJS", "<script type=\"text/javascript\">\r\n" + File.ReadAllText(Context.Server.MapPath(Context.Request.ApplicationPath.TrimEnd('/') + "/Scripts/Nav.js")) + "\r\n</script>\r\n");
			}
		}

		protected override void Render(HtmlTextWriter output)
		{
			string appPath = HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
			StringBuilder html = new StringBuilder();
			html.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + SkinFolderURL + "CSSStyle.CSS\" />\r\n");
			html.Append("<script type=\"text/javascript\">var NavAppPath='" + appPath + "';</script>\r\n");
			XmlDocument structure = new XmlDocument();
			structure.Load(HttpContext.Current.Request.MapPath(StructureFileURL));
			html.Append("<div class=\"SyleToNav\" id=\"" + ClientID + "\">");
			AppendItems(html, structure.DocumentElement.ChildNodes, appPath);
			html.Append("</div>");
			output.Write(html.ToString());
		}

		private void AppendItems(StringBuilder html, XmlNodeList items, string appPath)
		{
			html.Append("<ul>");
			foreach(XmlNode item in items)
			{
				if(item.Name != "item")
				{
					continue;
				}
				string id = item.Attributes["id"].Value;
				string title = HttpUtility.HtmlEncode(item.Attributes["title"].Value);
				int split = id.IndexOf("_");
				if(split > 0)
				{
					html.Append("<li class=\"NavItem\"><a href=\"" + appPath + "/" + id.Substring(0, split) + "/" + id.Substring(split + 1) + ".aspx\" onclick=\"Page('" + id + "');return false;\">" + title + "</a></li>");
				}
				else
				{
					html.Append("<li class=\"NavGroup\"><a href=\"#\" onclick=\"Nav(this,'" + id + "');return false;\">" + title + "</a><div id=\"nv_" + id + "\">");
					AppendItems(html, item.ChildNodes, appPath);
					html.Append("</div></li>");
				}
			}
			html.Append("</ul>");
		}
	}
}
