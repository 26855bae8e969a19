// Stand-in for the vendor's code highlighter (SyleTo.WebControls.Common.CHighlighter): returns the
// source HTML-encoded in a <pre> block, with comments, strings, keywords, tags and attributes coloured.
namespace SyleTo.WebControls.Common
{
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;

	public class CHighlighter
	{
		public enum HighlightFormatValues
		{
			aspx, ascx, cs, vb, htm, html, xml, xsl, css, js
		}

		/// <summary>
		/// At each position the alternatives are tried left to right, so comments and strings win
		/// over keywords; a keyword inside a string stays string-coloured. The c, s and k groups
		/// drive Color.
		/// </summary>
		private const string CLike = @"(?<c>//[^\n]*|/\*[\s\S]*?\*/)|(?<s>@""(?:[^""]|"""")*""|""(?:\\.|[^""\\\n])*""|'(?:\\.|[^'\\\n])*')|(?<k>\b(?:abstract|as|base|bool|break|case|catch|class|const|continue|default|delegate|do|double|else|enum|event|false|finally|for|foreach|function|if|in|int|interface|internal|is|namespace|new|null|object|out|override|private|protected|public|readonly|ref|return|static|string|switch|this|throw|true|try|typeof|using|var|virtual|void|while)\b)";
		private const string VB = @"(?<c>'[^\n]*)|(?<s>""(?:[^""]|"""")*"")|(?<k>\b(?:As|ByVal|ByRef|Call|Case|Catch|Class|Dim|Each|Else|End|False|For|Function|Handles|If|Imports|In|Inherits|Me|Namespace|New|Next|Nothing|Private|Protected|Public|Return|Select|Shared|String|Sub|Then|Throw|True|Try|While|With)\b)";
		/// <summary>
		/// An a match needs a following equals sign, as in runat="server", and the quoted value
		/// after it becomes its own s match.
		/// </summary>
		private const string Markup = @"(?<c><!--[\s\S]*?-->|<%--[\s\S]*?--%>)|(?<k><%[@=#]?|%>)|(?<t></?[\w:.-]+|/?>)|(?<a>\b[\w:.-]+(?==))|(?<s>""[^""]*""|'[^']*')";
		private const string Css = @"(?<c>/\*[\s\S]*?\*/)|(?<a>[\w-]+(?=\s*:[^{}]*;))|(?<t>[^{};\s][^{};]*(?=\{))|(?<s>""[^""]*""|'[^']*')";

		public static string Highlight(string Text, HighlightFormatValues Format)
		{
			// Markup is the default, so aspx, ascx, htm, html, xml and xsl all use it; cs and js
			// share the C-like pattern.
			string pattern = Markup;
			if(Format == HighlightFormatValues.cs || Format == HighlightFormatValues.js)
			{
				pattern = CLike;
			}
			if(Format == HighlightFormatValues.vb)
			{
				pattern = VB;
			}
			if(Format == HighlightFormatValues.css)
			{
				pattern = Css;
			}

			StringBuilder html = new StringBuilder("<pre class=\"code\">");
			int last = 0;
			// Matches come back in order and never overlap, so the text from last to the next
			// match's Index is copied encoded but uncoloured.
			foreach(Match m in Regex.Matches(Text, pattern))
			{
				html.Append(HttpUtility.HtmlEncode(Text.Substring(last, m.Index - last)));
				html.Append("<span style=\"color:" + Color(m) + "\">" + HttpUtility.HtmlEncode(m.Value) + "</span>");
				last = m.Index + m.Length;
			}
			// This appends the tail after the last match, or the whole text when nothing matched.
			html.Append(HttpUtility.HtmlEncode(Text.Substring(last)));
			html.Append("</pre>");
			return html.ToString();
		}

		/// <summary>
		/// The groups are tested in a fixed order, so only an a match falls through to red.
		/// </summary>
		private static string Color(Match m)
		{
			if(m.Groups["c"].Success) return "green";
			if(m.Groups["s"].Success) return "#a31515";
			if(m.Groups["k"].Success) return "blue";
			if(m.Groups["t"].Success) return "maroon";
			return "red";
		}
	}
}
