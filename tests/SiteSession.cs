/*
 * Drives the running site over HTTP like one browser. A SiteSession sends every request with one
 * cookie container, so the server-side session lasts across calls, and it resolves relative paths
 * against Site. Answer holds a response's status, headers and body. GridPage wraps the HTML of a
 * page that holds a grid and uses regular expressions to read the grid's id, script config and
 * embedded pages. It sends the grid's commands and postbacks of the page's form through the same
 * session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace SyleTo.Tests
{
	/// <summary>A browser's session on the running site (run-tests starts it): cookies, GET and POST.</summary>
	public class SiteSession
	{
		public const string Site = "http://127.0.0.1:8080/RensaNex/";
		public const string ProductionSite = "http://127.0.0.1:8081/RensaNex/";
		/// <summary>
		/// Shared by every request of this session, so cookies set by one answer go back with the
		/// next request.
		/// </summary>
		private readonly CookieContainer cookies = new CookieContainer();

		public Answer Get(string url)
		{
			return Send(url, null);
		}

		/// <summary>
		/// nameValues alternate name and value, and each is URL-encoded before joining with
		/// "&amp;". For example, ("a", "1", "b", "x y") gives a=1&amp;b=x+y. An odd count throws on
		/// the missing value.
		/// </summary>
		public Answer Post(string url, params string[] nameValues)
		{
			StringBuilder body = new StringBuilder();
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				body.Append(i == 0 ? "" : "&").Append(HttpUtility.UrlEncode(nameValues[i])).Append('=').Append(HttpUtility.UrlEncode(nameValues[i + 1]));
			}
			return Send(url, body.ToString());
		}

		private Answer Send(string url, string body)
		{
			// URLs that start with "http" are used as given, and others are taken relative to
			// Site. A null body makes a GET; any other body is POSTed as UTF-8 form data.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.StartsWith("http") ? url : Site + url);
			request.CookieContainer = cookies;
			// The timeout is 120000 ms, that is two minutes per request.
			request.Timeout = 120000;
			if (body != null)
			{
				byte[] data = Encoding.UTF8.GetBytes(body);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				using (Stream s = request.GetRequestStream())
				{
					s.Write(data, 0, data.Length);
				}
			}
			HttpWebResponse response;
			// An error status such as 500 throws a WebException that carries the response. That
			// response is read like a success so tests can assert on Status. A failure with no
			// response still throws.
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response != null)
			{
				response = (HttpWebResponse)e.Response;
			}
			// Disposing the response frees its connection. The body is read to the end as UTF-8.
			using (response)
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				return new Answer((int)response.StatusCode, response.Headers, reader.ReadToEnd());
			}
		}

		/// <summary>Opens a page behind the trial notice: a session's first view may show the notice, the next one after a pause shows the page.</summary>
		public Answer OpenBehindNotice(string url, string marker)
		{
			// Makes up to 4 tries with a 1.2 second pause after each, about 4.8 seconds of waiting
			// in all, then throws with the URL and the marker.
			for (int i = 0; i < 4; i++)
			{
				Answer answer = Get(url);
				if (answer.Body.Contains(marker))
				{
					return answer;
				}
				Thread.Sleep(1200);
			}
			throw new Exception(url + " never showed " + marker);
		}

		public GridPage OpenGrid(string url)
		{
			// The marker is the start of the grid div's markup, so the returned page is one where
			// the grid was rendered.
			return new GridPage(this, url, OpenBehindNotice(url, "_GrDv\" style=").Body);
		}
	}

	public class Answer
	{
		public readonly int Status;
		public readonly WebHeaderCollection Headers;
		public readonly string Body;

		public Answer(int status, WebHeaderCollection headers, string body)
		{
			Status = status;
			Headers = headers;
			Body = body;
		}
	}

	/// <summary>A grid on a page: its id, config, page data, and the grid's calls to the page (G88F2414E152CE04F=command&amp;CID=id).</summary>
	public class GridPage
	{
		public const string ErrorAnswer = "Error! SyleTo DataGrid was unable to process request.";
		public readonly SiteSession Session;
		public readonly string Url;
		public readonly string Html;
		public readonly string Id;

		public GridPage(SiteSession session, string url, string html)
		{
			Session = session;
			Url = url;
			Html = html;
			// The id is "gr" plus the hex digits before "_GrDv". It is empty when the page has no
			// grid div.
			Id = Regex.Match(html, "id=\"(gr[0-9A-F]+)_GrDv\"").Groups[1].Value;
		}

		public string Config(string name)
		{
			// Reads "this.<name>=" up to the semicolon or the line end and strips the quotes. For
			// example, this.rwsit=45; gives 45 and this.ccp='X'; gives X. A name that is not
			// present gives an empty string.
			return Regex.Match(Html, @"this\." + name + @"=([^;\r\n]*);").Groups[1].Value.Trim('\'');
		}

		public string PageData(int page)
		{
			// Page n's data is the single-quoted string assigned to this.Pg[n], so only pages
			// written into the HTML can be read.
			return Regex.Match(Html, @"this\.Pg\[" + page + @"\]='([^']*)'").Groups[1].Value;
		}

		public Answer Call(string command, params string[] nameValues)
		{
			// Every command posts the command under that fixed field name and the grid id as CID,
			// followed by the caller's pairs.
			List<string> fields = new List<string> { "G88F2414E152CE04F", command, "CID", Id };
			fields.AddRange(nameValues);
			return Session.Post(Url, fields.ToArray());
		}

		/// <summary>A postback of the page's form: its hidden fields as written, changed by nameValues.</summary>
		public Answer PostBack(params string[] nameValues)
		{
			// Starts from each hidden input's name and HTML-decoded value, so the page's hidden
			// state goes back as it was written. nameValues then replace or add fields. Inputs
			// that are not hidden are sent only when nameValues names them.
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
			}
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				form[nameValues[i]] = nameValues[i + 1];
			}
			List<string> fields = new List<string>();
			foreach (KeyValuePair<string, string> f in form)
			{
				fields.Add(f.Key);
				fields.Add(f.Value);
			}
			return Session.Post(Url, fields.ToArray());
		}

		/// <summary>The rows of page data: each the row id, then the decoded cells.</summary>
		public static List<List<string>> Rows(string data)
		{
			List<List<string>> rows = new List<List<string>>();
			// A row is the tr tag followed by braces holding text{cell} pairs. For example,
			// {a{x}b{y}} yields the cells x and y, and the text before each cell, such as a class
			// name, is dropped.
			foreach (Match row in Regex.Matches(data, "<tr id=\"gr[0-9A-F]+_rw([^\"]*)\">\\{((?:[^{}]*\\{[^{}]*\\})*)\\}"))
			{
				List<string> cells = new List<string> { row.Groups[1].Value };
				foreach (Match cell in Regex.Matches(row.Groups[2].Value, "[^{}]*\\{([^{}]*)\\}"))
				{
					// Cell text is un-escaped: %5a becomes an apostrophe, %5b a backslash, and %7b
					// and %7d braces.
					cells.Add(cell.Groups[1].Value.Replace("%5a", "'").Replace("%5b", "\\").Replace("%7b", "{").Replace("%7d", "}"));
				}
				rows.Add(cells);
			}
			return rows;
		}

		/// <summary>The ids the control makes: prefix and the CRC32 of the text in hex.</summary>
		public static string HashId(string prefix, string text)
		{
			// Takes the CRC32 of the text's ASCII bytes and writes it after the prefix as
			// uppercase hex, with BitConverter's dashes removed.
			byte[] hash = new SyleTo.WebControls.CRC32().ComputeHash(Encoding.ASCII.GetBytes(text));
			return prefix + BitConverter.ToString(hash).Replace("-", "");
		}
	}
}
