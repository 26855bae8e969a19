/*
 * Builds two nested HTML link lists: one from DataGrid_Main.xml into lblProductInfo, and one from
 * DataGrid_Examples.xml into lblLiveDemos. For each file, Page_Load loads it into the shared
 * myXmlDocument and nodeList fields and starts a fresh myStringBuilder. The recursive Walker then
 * appends list markup, and the result is copied into the label. A print link is added when a host
 * has set PrintVersionLinkParameter, and errors follow the same rethrow-or-report path as the
 * pages here.
 */
namespace SyleTo.DataGrid.Installation.Info
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using System.Text;

	public class UC_Contents : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		/// <summary>
		/// These three fields are working state for one walk. Walker writes only into
		/// myStringBuilder, so it must be replaced before each walk, or the second label would also
		/// get the first list.
		/// </summary>
		private XmlDocument myXmlDocument;
		private StringBuilder myStringBuilder;
		private XmlNodeList nodeList;
		protected System.Web.UI.WebControls.Label lblProductInfo;
		protected System.Web.UI.WebControls.Label lblLiveDemos;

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

				ApplicationPath = Main.ApplicationPath;
				HTMLPath = Main.HTMLPath;

				/* Print Version Link User Control */
				if(PrintVersionLinkParameter != "")
				{
					SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink PrintLink = (SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink)this.LoadControl(ApplicationPath  + "/Common/UC_PrintVersionLink.ascx");
					PrintLink.ID = "PL";
					// UrlEncode escapes slashes too, so "/demo" plus "a/b.ascx" becomes
					// "%2fdemo%2fa%2fb.ascx".
					PrintLink.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath  + "/" + PrintVersionLinkParameter);
					PH_Print_Version_Link.Controls.Add(PrintLink);
				}

				/* Menu Tree */
				myXmlDocument = new XmlDocument();
				myStringBuilder = new StringBuilder();

                myXmlDocument.Load(Server.MapPath(ApplicationPath  + "/Structures/DataGrid_Main.xml"));
				nodeList = myXmlDocument.DocumentElement.ChildNodes;
				// Walking starts at level 1 for the root element's children; each recursion passes
				// the level plus one.
				Walker(nodeList, 1);
				lblProductInfo.Text = myStringBuilder.ToString();

				myXmlDocument = new XmlDocument();
				myStringBuilder = new StringBuilder();

				myXmlDocument.Load(Server.MapPath(ApplicationPath  + "/Structures/DataGrid_Examples.xml"));
				nodeList = myXmlDocument.DocumentElement.ChildNodes;
				Walker(nodeList, 1);
				lblLiveDemos.Text = myStringBuilder.ToString();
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
		/// Appends one &lt;ul&gt;…&lt;/ul&gt; for the given nodes. Each element named item becomes
		/// an &lt;li&gt; holding either a page link, a Nav link or plain title text, depending on
		/// its id. Nested lists come from recursion on each node's children.
		/// </summary>
		private void Walker(XmlNodeList w_nodeList, int w_Level)
		{
			myStringBuilder.Append("<ul>");
						
			 foreach(XmlNode n in w_nodeList)
			 {
				XmlNode node= n;
					                    
				if(node.Name == "item")
				{
					myStringBuilder.Append("<li>");

					XmlAttribute attrId;
					XmlAttribute attrText;

					attrId   = (XmlAttribute)node.Attributes.GetNamedItem("id");
					// A missing title attribute leaves attrText null, so reading its Value throws,
					// and Page_Load's catch handles it.
					attrText = (XmlAttribute)node.Attributes.GetNamedItem("title");
					
					if(attrId != null)
					{
						// The id must have an underscore after its first character. Only the first
						// underscore splits it: "Ex_ColCSS" links to HTMLPath + "/Ex/ColCSS.aspx",
						// and "Ex_Col_CSS" to "/Ex/Col_CSS.aspx". An id with no underscore, or one
						// starting with "_", takes the Nav branch.
						if(attrId.Value.IndexOf("_") > 0)
						{
							myStringBuilder.Append("<a href=\"" + HTMLPath  + "/");
							myStringBuilder.Append(attrId.Value.Substring(0, attrId.Value.IndexOf("_")));
							myStringBuilder.Append("/");
							myStringBuilder.Append(attrId.Value.Substring(attrId.Value.IndexOf("_") + 1));
							// The onclick passes the whole id to Page and returns false, so a
							// browser running script does not follow the href.
							myStringBuilder.Append(".aspx\" onclick=\"Page('" + attrId.Value + "');return false;\"");
							myStringBuilder.Append(">");
							myStringBuilder.Append(attrText.Value);
							myStringBuilder.Append("</a>");
						}
						else
						{
							// Ids without a usable underscore link to "#" and call Nav with an
							// empty first argument and the id second, e.g. Nav('','intro').
							myStringBuilder.Append("<a href=\"#\" onclick=\"Nav('','");
							myStringBuilder.Append(attrId.Value);
							myStringBuilder.Append("');return false;\">");
							myStringBuilder.Append(attrText.Value);
							myStringBuilder.Append("</a>");
						}			
					}
					else
					{
						myStringBuilder.Append(attrText.Value);
					}


					myStringBuilder.Append("</li>");
				}
                        
				// Children are walked for every node, item or not, and the nested <ul> is appended
				// after the item's </li>. An element whose only child is text still recurses and
				// adds an empty <ul></ul>.
				if(n.HasChildNodes)
				{
					Walker(n.ChildNodes, w_Level + 1);
				}
			}
			 
			myStringBuilder.Append("</ul>");
						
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
			this.Load	+= new System.EventHandler(Page_Load);
		}
		#endregion
	}
}
