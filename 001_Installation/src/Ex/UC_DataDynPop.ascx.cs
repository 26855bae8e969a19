/*
 * Demo control that binds a RensaNex grid, dg1, to a small in-memory table and lists the sample
 * files behind it. Page_Load ensures Main is initialised and copies its paths, optionally adds a
 * print-version link, and sets the grid's skin and bottom bar before binding. It then adds a
 * UC_CodeSamples control for the "DataDynPop" sample. Errors are reported on production servers
 * and rethrown elsewhere.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using SyleTo.WebControls;

	/// <summary>
	///		Summary description for UC_DataDynPop.
	///	</summary>
	public class UC_DataDynPop : System.Web.UI.UserControl
	{
		private string _HTMLPath = "";
		public string HTMLPath
		{
			get{return this._HTMLPath;}
			set{this._HTMLPath = value;}
		}
		private string _ApplicationPath = "";
		public string ApplicationPath
		{
			get{return this._ApplicationPath;}
			set{this._ApplicationPath = value;}
		}
		/// <summary>
		/// Host pages set this by name through UC_Main.Refl_SetProperty to the control's relative
		/// .ascx path; when it is left empty, no print link is added.
		/// </summary>
		private string _PrintVersionLinkParameter = "";
		public string PrintVersionLinkParameter
		{
			get{return this._PrintVersionLinkParameter;}
			set{this._PrintVersionLinkParameter = value;}
		}
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (Main.ApplicationPath == "")
					Main.Init();

				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;

				//Print Version Link
				if (this.PrintVersionLinkParameter != "")
				{
					Common.UC_PrintVersionLink UC_PrintVersionLink = (Common.UC_PrintVersionLink)this.LoadControl(this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC_PrintVersionLink.ID = "PL";
					// For ApplicationPath "/app" and parameter "Ex/UC_DataDynPop.ascx", the link
					// receives "%2fapp%2fEx%2fUC_DataDynPop.ascx".
					UC_PrintVersionLink.PrintVersionLinkParameter = Server.UrlEncode(this.ApplicationPath + "/" + this.PrintVersionLinkParameter);
					// Unlike UC_FAQs and UC_Members, this link is also given an explicit print
					// page under HTMLPath.
					UC_PrintVersionLink.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";
					this.PH_Print_Version_Link.Controls.Add(UC_PrintVersionLink);
				}
				//Print Version Link

				//BOTTOM 
				this.dg1.EnableViewState = false;
				// The skin folder is written as a "~"-relative path; the code-sample links below
				// turn it into real URLs.
				this.dg1.SkinFolder = "~/Skins/SyleTo/";

				//used to remove the ADD NEW RECORD button
				this.dg1.BottomBar.Template = this.ApplicationPath + "/Templates/BottomBarNoInsert.xml"; //ins button removed

				// A table with two columns and two rows, built in memory, serves as the grid's
				// data source.
				DataTable dt = new DataTable("Customers");
				dt.Columns.Add(new DataColumn("ContactName"));
				dt.Columns.Add(new DataColumn("Address"));
				object[] rs = {"Jane Sample","1 Example Road"};
				dt.Rows.Add(rs);
				// Rows.Add builds a new row from the array's current values, so reusing rs for the
				// second row leaves the first row unchanged.
				rs[0] = "John Sample";rs[1] = "2 Example Square";dt.Rows.Add(rs);
				
				this.dg1.DataSource = dt;
				// There is no IsPostBack check and view state is off, so the grid is rebuilt and
				// rebound on every request.
				this.dg1.DataBind();

				string thisPop = "DataDynPop";
				Common.UC_CodeSamples UC_CodeSamples = (Common.UC_CodeSamples)this.LoadControl(this.ApplicationPath + "/Common/UC_CodeSamples.ascx");
				UC_CodeSamples.ID = "EC";
				UC_CodeSamples.Add("WebForm1.aspx", this.ApplicationPath + "/Ex/Codes/" + thisPop + ".aspx", CodeSampleLink.TypeValues.ASPX);
				UC_CodeSamples.Add("WebForm1.aspx.cs", this.ApplicationPath + "/Ex/Codes/" + thisPop + ".cs", CodeSampleLink.TypeValues.CS);
				UC_CodeSamples.Add("WebForm1.aspx.vb", this.ApplicationPath + "/Ex/Codes/" + thisPop + ".vb", CodeSampleLink.TypeValues.VB);
				// With ApplicationPath "/app", "~/Skins/SyleTo/" becomes
				// "/app/Skins/SyleTo/CSSStyle.CSS"; the image entry uses the same folder with a
				// "*.*" pattern.
				UC_CodeSamples.Add("Skin Style", this.dg1.SkinFolder.Replace("~",this.ApplicationPath) + "CSSStyle.CSS", CodeSampleLink.TypeValues.CSS);
				UC_CodeSamples.Add("Skin Images", this.dg1.SkinFolder.Replace("~",this.ApplicationPath) + "*.*", CodeSampleLink.TypeValues.IMG);
				this.PH_ExampleCodes.Controls.Add(UC_CodeSamples);
			}
			catch (System.Exception ex)
			{
				if (Main.IsProductionServer == true)
				{
					try {SyleTo.DataGrid.Installation.Error.RaiseError(new System.Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + ex.Message, this);}
					catch(System.Exception Err)
					{
						string Err_Mess = Err.Message.Replace("\r\n", ",");
						Err_Mess =	Err_Mess.Replace("'","##99");
						Err_Mess =	Err_Mess.Replace(@"\","$$78"); 
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							string script = "<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('" + Err_Mess + "');\r\n}catch(e){}\r\n-->\r\n</script>";
							this.Page.RegisterStartupScript("Err_Script", script);
						} 											 											
					}
				}
				else
				{
					throw;
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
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
