/*
 * Builds the shared page frame that the page classes wrap their content in. Page_Load makes sure
 * the static Main settings are initialised, copies its paths, fills the public script-tag strings,
 * loads the top-links control into PH_TopMenu and points the two navigation controls at structure
 * and skin folders found relative to the request. Host pages load this control, put their own
 * content into PH_MainData and can pass a value to that content through Refl_SetProperty. Load
 * failures are reported through Error on a production server and rethrown everywhere else.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Reflection;
namespace SyleTo.DataGrid.Installation.Common
{
	/// <summary>
	///		Summary description for UC_Main.
	/// </summary>
	public class UC_Main : UserControl
	{
		/// <summary>
		/// Script and notification snippets filled during Page_Load; each stays empty if loading
		/// fails before it is set, and ErrorNotif and NavJS also stay empty unless
		/// Main.IsProductionServer is true.
		/// </summary>
		public string ErrorNotif = "";
		public string NavJS = "";
		public string MenuJS = "";
		public string DataGridJS = "";
		public string SubmitJS = "";
		private string _HTMLPath = "";	
		private string _ApplicationPath = "";
		public PlaceHolder PH_MainData;
		public PlaceHolder PH_TopMenu;
		public PlaceHolder PH_LoggedInfo;
		protected SyleTo.WebControls.SyleToNav nv1;
		protected SyleTo.WebControls.SyleToNav nv2;

		#region Web Form Designer generated code

		public string HTMLPath 
		{
			get {return _HTMLPath;} 
			set {_HTMLPath = value;} 
		}

		public string ApplicationPath 
		{
			get {return _ApplicationPath;} 
			set {_ApplicationPath = value;} 
		}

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// An empty ApplicationPath is taken to mean Main.Init has not yet run, so
				// whichever control loads first on a fresh application does the setup.
				if(Main.ApplicationPath == "")
				{
					Main.Init();
				}
				ApplicationPath = Main.ApplicationPath;
				HTMLPath = Main.HTMLPath;

				// The returned string is discarded; the call is kept for its side effect of having
				// the page emit its client postback script.
				this.Page.GetPostBackClientEvent(this, "");
				// A failure to register the version comment is swallowed, so it never stops the
				// rest of the frame from loading.
				try 
				{
					this.Page.RegisterClientScriptBlock("InstallVer", GetComponentFullName());
				}
				catch
				{}
				DataGridJS = "<script type=\"text/javascript\" src=\"" + HTMLPath + "/Scripts/DataGrid.js\"></script>\r\n";
				// On a production server the nav controls are told to take their client script
				// from the file system.
				if(Main.IsProductionServer)
				{
					ErrorNotif = Main.GetErrorNotifJS();
					NavJS = "<script type=\"text/javascript\" src=\"" + HTMLPath + "/Scripts/Nav.js\"></script>\r\n";
					nv1.ClientScriptSource = SyleTo.WebControls.SyleToNav.ClientScriptSourceValues.FileSystem;
					nv2.ClientScriptSource = SyleTo.WebControls.SyleToNav.ClientScriptSourceValues.FileSystem;
				}
				UC_TopLinks TL = (UC_TopLinks) this.LoadControl(ApplicationPath + "/Common/UC_TopLinks.ascx");
				// A fixed ID gives the dynamically added control the same naming on every request,
				// so postback and view state can map back to it.
				TL.ID = "TL";
				PH_TopMenu.Controls.Add(TL);
				PH_LoggedInfo.Controls.Add(new LiteralControl("&nbsp;"));
				SubmitJS = Main.GetSubmitJS();

				// MapPath resolves ./ against the folder of the current request, so a page that
				// has Structures beside it uses that folder, while a page one level down falls
				// back to ../Structures/.
				if(System.IO.Directory.Exists(HttpContext.Current.Request.MapPath("./Structures/")))
				{
					nv1.StructureFileURL = "./Structures/DataGrid_Main.xml";
					nv2.StructureFileURL = "./Structures/DataGrid_Examples.xml";
				}
				else
				{
					nv1.StructureFileURL = "../Structures/DataGrid_Main.xml";
					nv2.StructureFileURL = "../Structures/DataGrid_Examples.xml";
				}
				if(System.IO.Directory.Exists(HttpContext.Current.Request.MapPath("./Skins/SideMenu/")))
				{
					nv1.SkinFolderURL = "./Skins/SideMenu/";
					nv2.SkinFolderURL = "./Skins/SideMenu/";
				}
				else
				{
					nv1.SkinFolderURL = "../Skins/SideMenu/";
					nv2.SkinFolderURL = "../Skins/SideMenu/";
				}
			}
			catch(Exception exc)
			{
				if(Main.IsProductionServer)
				{
					try
					{
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + exc.Message, this);
					}
					catch(Exception exc2)
					{
						// The message is flattened to one line and its single quotes and
						// backslashes are replaced, so it can sit inside the single-quoted
						// SendError('...') literal below without ending it.
						string excmess = exc2.Message.Replace("\r\n",",");
						excmess = excmess.Replace("'","##99");
						excmess = excmess.Replace(@"\",@"$$78");
						// The Err_Script key lets only one fallback report be registered per page,
						// even if several controls fail.
						if(!this.Page.IsStartupScriptRegistered("Err_Script"))
						{
							string erscript = "<script type=\"text/javascript\">\r\n<!--\r\ntry{\r\nSendError('"+excmess+"');\r\n}catch(e){}\r\n-->\r\n</script>";
							this.Page.RegisterStartupScript("Err_Script",erscript);
						}
					}
				}
				else
				{
					// Off the production server the original exception is rethrown with its stack
					// intact.
					throw;
				}
			}
		}

		private string GetComponentFullName()
		{
			string ret = "";

			string Prod="";
			Assembly CallAssembly = Assembly.GetCallingAssembly();
			object[] ProductCustomAttributes = CallAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true);
			if ((ProductCustomAttributes != null) && (ProductCustomAttributes[0] != null))
			{
				Prod=((AssemblyProductAttribute)(ProductCustomAttributes[0])).Product;
			}
			AssemblyName AssemblyInfo = CallAssembly.GetName();
			ret = ret + Prod + ", Installation package "+ AssemblyInfo.Version.Major + "." + AssemblyInfo.Version.Minor + "." + AssemblyInfo.Version.Build + "\r\n";
			ret = ret + "Copyright 2003-" + DateTime.Now.Year + " Samplesoft. All rights reserved.\r\n";
			ret = ret + "http://www.samplesoft.example\r\n";
			ret = "\r\n<!--\r\n" + ret + "-->\r\n";
			return ret;
		}
		
		/// <summary>
		/// Assigns a string to a public property found by name, so host pages can pass values to
		/// any content control without casting it. A missing property, or one that does not accept
		/// a string, leaves the control unchanged, because the resulting exception is caught and
		/// ignored.
		/// </summary>
		public void Refl_SetProperty(object Component,string PropertyName,string PropertyValue)
		{
			try
			{
				Type CompType = Component.GetType();
				System.Reflection.PropertyInfo PI = CompType.GetProperty(PropertyName);
				PI.SetValue(Component,PropertyValue,null);
			}
			catch
			{
			}
		}
	}
}
