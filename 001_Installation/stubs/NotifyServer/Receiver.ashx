<%@ WebHandler Language="C#" Class="NotifyReceiver" %>
// Stand-in for the vendor's NotifyAdmin server, served on this machine at /NotifyStub/Receiver.ashx:
// a POST records its "Msg" field; a GET lists the messages received so far, one a line.
using System.Collections;
using System.Web;

public class NotifyReceiver : IHttpHandler
{
	private static ArrayList Received = ArrayList.Synchronized(new ArrayList());

	public bool IsReusable
	{
		get {return true;}
	}

	public void ProcessRequest(HttpContext context)
	{
		context.Response.ContentType = "text/plain";
		if(context.Request.HttpMethod == "POST")
		{
			Received.Add(context.Request.Form["Msg"]);
		}
		foreach(string msg in Received.ToArray())
		{
			context.Response.Write(msg + "\n");
		}
	}
}
