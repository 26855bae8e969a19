/*
 * Builds the print-version link when the control loads: it fills Main's shared paths if they are
 * still empty and defaults the print page to Ex/Print.aspx under Main.HTMLPath. It then points
 * hlPrint at that page with PrintVersionLinkParameter as the UC query value.
 */
namespace SyleTo.DataGrid.Installation.Common
{
	using System;
	using System.Web.UI.WebControls;

	/// <summary>
	///		The "Print version" link of a content page: opens the print page with that content alone.
	/// </summary>
	public class UC_PrintVersionLink : System.Web.UI.UserControl
	{
		protected HyperLink hlPrint;
		private string _PrintVersionLinkParameter = "";
		private string _PrintASPXPath = "";

		public string PrintVersionLinkParameter
		{
			get {return _PrintVersionLinkParameter;}
			set {_PrintVersionLinkParameter = value;}
		}

		public string PrintASPXPath
		{
			get {return _PrintASPXPath;}
			set {_PrintASPXPath = value;}
		}

		override protected void OnInit(EventArgs e)
		{
			this.Load += new System.EventHandler(this.Page_Load);
			base.OnInit(e);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Main's static paths stay empty until Init runs, so the first control to load fills
			// them from the current request.
			if(Main.ApplicationPath == "")
			{
				Main.Init();
			}
			if(PrintASPXPath == "")
			{
				PrintASPXPath = Main.HTMLPath + "/Ex/Print.aspx";
			}
			// For example, HTMLPath "/Docs" and parameter "Intro" give
			// "/Docs/Ex/Print.aspx?UC=Intro".
			hlPrint.NavigateUrl = PrintASPXPath + "?UC=" + PrintVersionLinkParameter;
		}
	}
}
