namespace SyleTo.DataGrid.Installation
{
	/// <summary>
	///		A link of the code samples strip (UC_CodeSamples).
	/// </summary>
	public class CodeSampleLink
	{
		public string LinkName = "";
		public string FilePath = "";
		public TypeValues Type = TypeValues.ASPX;

		public enum TypeValues
		{
			ASPX, CS, VB, HTML, ASCX, CSS, IMG, MDB, XML
		}
	}
}
