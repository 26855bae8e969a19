namespace SyleTo.DataGrid.Installation
{
	using System;
	using System.Diagnostics;
	using System.Reflection;

	/// <summary>
	///		Errors of the installation site: the pages catch what RaiseError throws and report it with SendError.
	/// </summary>
	public class Error
	{
		public static string GetParentMethod()
		{
			MethodBase method = new StackFrame(1, false).GetMethod();
			return method.DeclaringType.FullName + "." + method.Name;
		}

		public static void RaiseError(Exception Ex, string Method, string Description, object Source)
		{
			throw new Exception(Description + " Method: " + Method + ". Source: " + Source.GetType().FullName + ".", Ex);
		}
	}
}
