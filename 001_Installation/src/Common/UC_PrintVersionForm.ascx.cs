using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Text.RegularExpressions;
namespace SyleTo.DataGrid.Installation.Common
{
	/// <summary>
	///		Summary description for UC_PrintVersionForm.
	/// </summary>
	public class UC_PrintVersionForm : System.Web.UI.UserControl
	{
		public string SubmitJS="";
		public string DataGridJS="";
		protected System.Web.UI.WebControls.PlaceHolder ph_UC_ForPrinting;
		private string _HTMLPath="";
		public string HTMLPath
		{
			get { return _HTMLPath; }
			set { _HTMLPath = value; }
		}

		private string _ApplicationPath="";
		public string ApplicationPath
		{
			get { return _ApplicationPath; }
			set { _ApplicationPath = value; }
		}

		/// <summary>
		/// Any failure here, including a rejected path, replaces the content with "Data not
		/// found!".
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath==""){Main.Init();}
				ApplicationPath=Main.ApplicationPath;
				HTMLPath= Main.HTMLPath;
				SubmitJS = Main.GetSubmitJS();
				// HTMLPath must already be set, so this line has to come after the Main.Init
				// check.
				DataGridJS = @"<script type=""text/javascript"" src="""
					+HTMLPath+@"/Scripts/DataGrid.js""></script>
";
				string UC_URL="";
				object u_c=Request.QueryString["UC"];
				if(u_c!=null)
				{
					UC_URL=u_c.ToString();
					if(UC_URL!="")
					{
						// only the content of the site's pages can be printed
						if(!Regex.IsMatch(UC_URL, "^" + Regex.Escape(ApplicationPath) + @"/(Ex|Info|Ref|Support)/UC_\w+\.ascx$"))
						{
							throw new Exception("The control cannot be printed.");
						}
						Control c = LoadControl(UC_URL);
						ph_UC_ForPrinting.Controls.Add(c);
					}
				}
			}
			catch
			{
				ph_UC_ForPrinting.Controls.Clear();
				ph_UC_ForPrinting.Controls.Add(new LiteralControl("<br>Data not found!"));
			}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
