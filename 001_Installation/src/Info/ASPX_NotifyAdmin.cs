/*
 * Passes an error message from the request on to a notification address by a server-side HTTP
 * POST, writes a short notice to the response and swallows any failure.
 */
using System;

namespace SyleTo.DataGrid.Installation.Info
{
	public class ASPX_NotifyAdmin : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			string Msg = "";

			try	{
			
				object objMsg = "";
				// The Request indexer searches the query string, form, cookies and server
				// variables; a missing Msg leaves the message empty.
				objMsg = Request["Msg"]; if(objMsg!=null){Msg = objMsg.ToString();}
												
				this.SendPostData(Msg);
			}
			catch	{
				// do not raise error!
			}
		}

		private void SendPostData(string Msg)
		{
			System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
			// UrlEncode produces only ASCII text, so the ASCII encoding loses nothing.
			string postData="Msg=" + System.Web.HttpUtility.UrlEncode(Msg);
			byte[] data = encoding.GetBytes(postData);
			Response.Write("Error page request!");		

			string url = System.Configuration.ConfigurationSettings.AppSettings["NotifyAdminURL"];
			// The target comes from the NotifyAdminURL app setting, with a fixed fallback when
			// that setting is absent.
			System.Net.HttpWebRequest req = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(url != null ? url : "http://www.vendor.example/NotifyAdmin.aspx");
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			// ContentLength has to be set before the request stream is opened.
			req.ContentLength = data.Length;

			System.IO.Stream stream = req.GetRequestStream();
			try
			{
				stream.Write(data, 0, data.Length);
			}
			finally
			{
				stream.Close();
			}
			// The response is closed unread to free the connection.
			req.GetResponse().Close();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{	InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
