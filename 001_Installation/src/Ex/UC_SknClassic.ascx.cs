/*
 * Shows a RensaNex grid of customers drawn with the Classic skin, an optional print-version link
 * and a table of code-sample links. The hosting page sets PrintVersionLinkParameter before Load.
 * Page_Load then reads paths from Main, loads UC_PrintVersionLink and UC_CodeSamples by path and
 * binds the grid to an OLE DB query. It fills the samples list before adding that control, so the
 * control's own Load sees every entry.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.DataGrid.Installation.Common;
using SyleTo.WebControls;
using System.Xml.Serialization;
using System.Web.UI;
namespace SyleTo.DataGrid.Installation.Ex
{
	/// <summary>
	///		Summary description for UC_SknClassic.
	/// </summary>
	public class UC_SknClassic : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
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
		/// Path relative to the application root, such as Ex/UC_SknClassic.ascx; when it is left
		/// empty, no print link is created.
		/// </summary>
		private string _PrintVersionLinkParameter="";
		public string PrintVersionLinkParameter
		{
			get { return _PrintVersionLinkParameter; }
			set { _PrintVersionLinkParameter = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath==""){Main.Init();}
				ApplicationPath=Main.ApplicationPath;
				HTMLPath= Main.HTMLPath;

				//Print Version Link
				UC_PrintVersionLink pl;
				if(PrintVersionLinkParameter!="")
				{
					pl = (UC_PrintVersionLink)LoadControl(
						ApplicationPath+"/Common/UC_PrintVersionLink.ascx");
					pl.ID = "PL";
					// Prefixed with ApplicationPath and URL-encoded so the full path, slashes
					// included, travels as a single URL value.
					pl.PrintVersionLinkParameter = 
						Server.UrlEncode(ApplicationPath+"/"+PrintVersionLinkParameter);
					pl.PrintASPXPath = HTMLPath+"/Ex/Print.aspx";
					PH_Print_Version_Link.Controls.Add(pl);
				}

				// Kept in ~ form; the sample links below replace ~ with ApplicationPath, e.g.
				// /App/Skins/Classic/CSSStyle.CSS.
				dg1.SkinFolder = "~/Skins/Classic/";
				dg1.BottomBar.Template = ApplicationPath+"/Templates/BottomBarNoInsert.xml";
				string SqlSelect = @"SELECT CustomerID, CompanyName, ContactName, 
				Address, PostalCode FROM Customers ORDER BY CustomerID";
				dg1.DataSource=Main.GetDataTableOle(SqlSelect);
				dg1.DataBind();
				// Columns are looked up by field name after binding, so these names must match
				// columns in the SELECT.
				dg1.Columns["CustomerID"].Width = 80;
				dg1.Columns["CompanyName"].Width = 160;
				dg1.Columns["PostalCode"].Width = 75;

				//Example Codes
				string FName="SknClassic";
				UC_CodeSamples ec;
				// The Add calls come before PH_ExampleCodes.Controls.Add because adding the
				// control runs its Load, which builds the table from the list.
				ec = (UC_CodeSamples)LoadControl(ApplicationPath+"/Common/UC_CodeSamples.ascx");
				ec.ID = "EC";
				ec.Add("WebForm1.aspx",ApplicationPath+"/Ex/Codes/"+FName+".aspx",CodeSampleLink.TypeValues.ASPX);
				ec.Add("Skin Style",dg1.SkinFolder.Replace("~",ApplicationPath)+"CSSStyle.CSS",CodeSampleLink.TypeValues.CSS);
				// IMG entries are checked only up to the last slash, so the *.* wildcard is never
				// tested as a file name.
				ec.Add("Skin Images",dg1.SkinFolder.Replace("~",ApplicationPath)+"*.*",CodeSampleLink.TypeValues.IMG);
				PH_ExampleCodes.Controls.Add(ec);
			}
			catch(Exception ex)
			{ 
				//Error Section
				if(Main.IsProductionServer)
				{
					try
					{
						// In production the failure goes to Error.RaiseError rather than being
						// thrown, so the hosting page still renders.
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(),
							SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: "+ex.Message,this);
					}
					catch(Exception exc)
					{
						// A failed report is reduced to one line with its quotes and backslashes
						// replaced, keeping the single-quoted SendError argument intact.
						string ExcMsg=exc.Message.Replace("\r\n",",");
						ExcMsg=ExcMsg.Replace("'","##99");
						ExcMsg=ExcMsg.Replace(@"\","$$78");
						// Only the first failure on the page emits the script, since the key is
						// shared page-wide.
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string Err_Script=@"<script type=""text/javascript"">
<!--
try{
SendError('"+ExcMsg+@"');
}catch(e){}
-->
</script>";
							Page.RegisterStartupScript("Err_Script",Err_Script);
						}
					}
				}  
				else
				{
					// Outside production the exception propagates unchanged to the caller.
					throw;
				}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Attaches the Load handler before base.OnInit so that Page_Load runs during this
		/// control's Load phase.
		/// </summary>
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
