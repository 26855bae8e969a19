namespace SyleTo.DataGrid.Installation.Common
{
	using System;

	/// <summary>
	///		The top links of the site's frame: home, contents, contacts.
	/// </summary>
	public class UC_TopLinks : System.Web.UI.UserControl
	{
		public string HTMLPath = "";

		override protected void OnInit(EventArgs e)
		{
			if(Main.ApplicationPath == "")
			{
				Main.Init();
			}
			HTMLPath = Main.HTMLPath;
			base.OnInit(e);
		}
	}
}
