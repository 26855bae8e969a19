/*
 * Keeps a list of formatted HTML message strings without duplicates. Each string is built by
 * looking up a message code in a Message object that is set up for the "Messages.xml" resource.
 * Add, Exists and Remove all pass the code through GetAndFormatMessage and compare the resulting
 * strings, so entries are identified by their final text, not by their code. GetAll joins the list
 * with "<br/>" for display.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Resources;

namespace SyleTo.WebControls.Common
{
	/// <summary>
	///  Collection of messages that is used to trace information, warning and error messages
	/// </summary>
	public class MessageCollection
	{
		/// <summary>
		/// Shared lookup object; its namespace and resource file are set once in the constructor,
		/// before any formatting call uses it.
		/// </summary>
		Message myMessage;
		System.Collections.ArrayList myMessagesCollection;
		public MessageCollection()	
		{
			myMessage = new Message();
			myMessage.DefaultNamespace = "SyleTo.WebControls";
			myMessage.ResourceFile = "Messages.xml";
			myMessagesCollection = new System.Collections.ArrayList();
		}

		public string Lang
		{
			// An empty string is ignored, so the Message object keeps whatever language it already
			// had.
			set { if (value != "") myMessage.Lang = value; }
		}

		public int Count
		{
			get { return myMessagesCollection.Count; }
		}

		public void Add(string MessageCode)
		{
			if (MessageCode == "") return;
			// Passing "" skips parameter substitution, so any "%%" placeholder stays in the stored
			// text.
			string MessageToAdd = GetAndFormatMessage(MessageCode, "");
			// Duplicates are judged on the formatted string. The same code with two different
			// parameters gives two entries, while repeating an identical call adds nothing.
			if (!myMessagesCollection.Contains(MessageToAdd))		
				myMessagesCollection.Add(MessageToAdd);
		}

		public void Add(string MessageCode, string MessageParameter)
		{
			if (MessageCode == "") return;
			// An empty parameter becomes a pair of quote characters, because GetAndFormatMessage
			// skips substitution for "" and the "%%" would otherwise remain in the text.
			if (MessageParameter == "") MessageParameter = "\"\"";
			string MessageToAdd = GetAndFormatMessage(MessageCode, MessageParameter);
			if (!myMessagesCollection.Contains(MessageToAdd))		
				myMessagesCollection.Add(MessageToAdd);
		}

		public void Add(string MessageCode, string MessageParameter1, string MessageParameter2)
		{
			if (MessageCode == "") return;
			if (MessageParameter1 == "") MessageParameter1 = "\"\"";
			if (MessageParameter2 == "") MessageParameter2 = "\"\"";
			string MessageToAdd = GetAndFormatMessage(MessageCode, MessageParameter1, MessageParameter2);
			if (!myMessagesCollection.Contains(MessageToAdd))		
				myMessagesCollection.Add(MessageToAdd);
		}

		public bool Exists(string MessageCode)
		{
			bool MessageFoundInTheCollection = false;
			if (MessageCode == "") return MessageFoundInTheCollection;
			// The check formats without a parameter. It only matches an entry whose stored text
			// equals that parameterless form, such as one added through Add(code).
			string MessageToCheck = GetAndFormatMessage(MessageCode, "");
			if (myMessagesCollection.Contains(MessageToCheck)) 
				MessageFoundInTheCollection = true;
			return MessageFoundInTheCollection;
		}

		public void Remove(string MessageCode)
		{
			if (MessageCode == "") return;
			string MessageToRemove = GetAndFormatMessage(MessageCode, "");
			if (myMessagesCollection.Contains(MessageToRemove))		
			{
				myMessagesCollection.Remove(MessageToRemove);
			}
		}

		public void Remove(string MessageCode, string MessageParameter)
		{
			if (MessageCode == "") return;
			if (MessageParameter == "") MessageParameter = "\"\"";
			string MessageToRemove = GetAndFormatMessage(MessageCode, MessageParameter);
			if (myMessagesCollection.Contains(MessageToRemove))		
			{
				myMessagesCollection.Remove(MessageToRemove);
			}
		}
		
		public void ClearCollection()
		{
			if (myMessagesCollection.Count>0)
			{
				myMessagesCollection.Clear();
			}
		}

		public string GetAll()
		{
			string Messages = "";
			System.Collections.IEnumerator myEnumerator = myMessagesCollection.GetEnumerator();
			while( myEnumerator.MoveNext() )
			{
				Messages = Messages + myEnumerator.Current.ToString() + "<br/>";
			}
			// Every entry is followed by "<br/>", so cutting at the last occurrence drops only the
			// trailing separator; entries "A" and "B" give "A<br/>B".
			if (Messages != "")
				Messages = Messages.Substring(0, Messages.LastIndexOf("<br/>"));
			return Messages;
		}

		public string GetAndFormatMessage(string MessageCode, string MessageParameter)
		{
			string Message = myMessage.GetMessage(MessageCode);
			// When GetMessage returns the code unchanged, the code is treated as unknown and the
			// text for code "0000" is shown in red with the code in brackets. Codes containing
			// "ER:" anywhere are shown in red with the code prefixed; all others are shown in
			// green without it.
			if (Message == MessageCode) 
				Message = "<font color=Red>[" + MessageCode + "] " + myMessage.GetMessage("0000") + "</font>";
			else if (MessageCode.IndexOf("ER:") > -1) 
				Message = "<font color=Red>[" + MessageCode + "] " + Message + "</font>";
			else
				Message = "<font color=Green>" + Message + "</font>";

			// Substitution runs before the bracket conversion, so "[[" or "]]" inside a parameter
			// also become "<" and ">".
			if (MessageParameter != "")	 Message = Message.Replace("%%", "<b>" + MessageParameter + "</b>");
			// "[[" and "]]" in resource text stand for angle brackets and become HTML tags here.
			Message = Message.Replace("[[", "<");
			Message = Message.Replace("]]", ">");
			
			return Message;
		}

		public string GetAndFormatMessage(string MessageCode, string MessageParameter1, string MessageParameter2)
		{
			string Message = myMessage.GetMessage(MessageCode);
			if (Message == MessageCode) 
				Message = "<font color=Red>[" + MessageCode + "] " + myMessage.GetMessage("0000") + "</font>";
			else if (MessageCode.IndexOf("ER:") > -1) 
				Message = "<font color=Red>[" + MessageCode + "] " + Message + "</font>";
			else
				Message = "<font color=Green>" + Message + "</font>";

			if (MessageParameter1 != "")	 Message = Message.Replace("%%", "<b>" + MessageParameter1 + "</b>");
			// "$$" takes the second parameter under the same rules as "%%" for the first; an empty
			// value leaves the placeholder in place.
			if (MessageParameter2 != "")	 Message = Message.Replace("$$", "<b>" + MessageParameter2 + "</b>");
			Message = Message.Replace("[[", "<");
			Message = Message.Replace("]]", ">");
			
			return Message;
		}
	}
}
