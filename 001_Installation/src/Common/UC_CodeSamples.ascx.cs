/*
 * Renders a list of code-sample links as a four-column HTML table inside the PH_Table placeholder.
 * Callers fill the list with Add, or empty it with Clear, before this control's Load runs.
 * Page_Load then reads the shared paths from Main and lays the entries out row by row. For each
 * entry it checks the disk to choose between a viewer link, a database-location alert and
 * greyed-out text. A failure during layout is reported through Error.RaiseError on a production
 * server and rethrown elsewhere.
 */
namespace SyleTo.DataGrid.Installation.Common
{
	using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI;
    
	/// <summary>
	///		Summary description for UC_CodeSamples.
	/// </summary>
	public class UC_CodeSamples : System.Web.UI.UserControl
	{
		public System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.PlaceHolder PH_Table;
        /// <summary>
        /// Holds CodeSampleLink entries in the order Add was called, which is the left-to-right,
        /// top-to-bottom order of the rendered cells.
        /// </summary>
        private System.Collections.ArrayList list;
        private string _HTMLPath = "";
        private string _ApplicationPath = "";
        private string _StructureFileURL = "";
        private string _ImagesFolderURL = "";
        private string _CSSFileURL = "";
        private string _CodesFileName = "";
        private string _Title = "Code Samples:";
        
		public UC_CodeSamples()
		{
			// Created in the constructor so a parent can call Add before this control is added to
			// the page and loaded.
			list = new ArrayList();
		}

		public string HTMLPath
		{
			get
			{
				return this._HTMLPath;
			}
			set
			{
				_HTMLPath = value;
			}
		}
        
		public string ApplicationPath
		{
			get
			{
				return this._ApplicationPath;
			}
			set
			{
				_ApplicationPath = value;
			}
		}
        
		public string StructureFileURL
		{
			get
			{
				return this._StructureFileURL;
			}
			set
			{
				_StructureFileURL = value;
			}
		}

        public string ImagesFolderURL
		{
			get
			{
				return this._ImagesFolderURL;
			}
			set
			{
				_ImagesFolderURL = value;
			}
		}
        
		public string CSSFileURL
		{
			get
			{
				return this._CSSFileURL;
			}
			set
			{
				_CSSFileURL = value;
			}
		}

		public string CodesFileName
		{
			get
			{
				return this._CodesFileName;
			}
			set
			{
				_CodesFileName = value;
			}
		}

		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				_Title = value;
			}
		}
        
		/// <summary>
		/// An entry appears only if it is added before Page_Load builds the table, since the table
		/// is built once per load from the list as it stands then.
		/// </summary>
		public void Add(string LinkName, string FilePath, CodeSampleLink.TypeValues Type)
		{
			CodeSampleLink link = new CodeSampleLink();
			link.LinkName = LinkName;
			link.Type = Type;
			link.FilePath = FilePath;
			list.Add(link);
		}

		public void Clear()
		{
			list.Clear();
		}

        /// <summary>
        /// Overwrites ApplicationPath and HTMLPath from Main on every load, so values set on these
        /// properties from outside do not reach rendering.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath==""){Main.Init();}
				ApplicationPath=Main.ApplicationPath;
				HTMLPath=Main.HTMLPath;
			
				//Title
				lblTitle.Text = Title;
			
				int nRows=0;
				int nCols=4;
				int PerCol=0;
				// Each column gets an equal share of the width: with four columns, ceil(100/4.0) =
				// 25, so every cell is 25%.
				PerCol=int.Parse(Math.Ceiling(100/(double)nCols).ToString());
				int nListCount=list.Count;
				// An empty list still yields one row, which is filled with four blank cells.
				if(nListCount<=nCols)
				{
					nRows=1;
				}
				if(nListCount>nCols)
				{
					double rem=0;
					// Rounds up so a partial last row is kept, e.g. 6 entries give ceil(6/4) = 2
					// rows, with the last two cells of row two blank.
					rem = Math.Ceiling(((double)nListCount/(double)nCols));
					nRows=int.Parse(rem.ToString());
				}
				Table t=null;
				TableRow  r=null;
				TableCell c=null;
				t=new Table();
				t.Attributes.Add("width","100%");
				t.Attributes.Add("cellpadding","1");
				t.Attributes.Add("cellspacing","0");
				t.Attributes.Add("align","center");
			
				// k is the running list index across all rows and advances once per cell, padding
				// cells included.
				int k=0;
				string valCell="";
				for(int i=0;i<nRows;i++)
				{ 
					r=new TableRow();
					r.Attributes.Add("height","24");
					for(int j=0;j<nCols;j++)
					{ 
						c=new TableCell();
						c.Attributes.Add("width",PerCol.ToString()+"%");
						valCell="";
						// Past the end of the list the cell gets a non-breaking space, so every
						// row keeps all four cells.
						if((list.Count-1)<k)
						{
							valCell="&nbsp;";
						}
						else
						{
							// The icon name is the enum member name, e.g. TypeValues.ASPX gives
							// Images/ASPX.gif under HTMLPath.
							CodeSampleLink o=(CodeSampleLink)list[k];
							
							//Icon 
							valCell=valCell+
								"<img src=\""+HTMLPath+"/Images/"+
								o.Type+".gif\""+" width=16 height=16"+" style=\"float:left;\">";
							string filePath = o.FilePath;
							//see if file exists
							bool fExists = true;
							if(o.Type==CodeSampleLink.TypeValues.IMG)
							{
								fExists = System.IO.Directory.Exists(Server.MapPath(
									filePath.Substring(0,filePath.LastIndexOf("/"))));
							}
							else
							{
								fExists = System.IO.File.Exists(Server.MapPath(filePath));
							}
							if(fExists==true)
							{
								// MDB entries do not open in the viewer; a script alert shows
								// their folder relative to the installation directory instead.
								if(o.Type==CodeSampleLink.TypeValues.MDB)
								{
									string DbPath="";
									// Keeps the folder with its trailing slash and writes each
									// separator as two backslashes in the script source, e.g.
									// ApplicationPath /App and /App/Data/x.mdb give /Data/, which
									// the alert shows with single backslashes.
									DbPath=o.FilePath.Replace(ApplicationPath,"");
									DbPath = DbPath.Substring(0,DbPath.LastIndexOf("/")+1);
									DbPath=DbPath.Replace("/","\\\\");
									valCell=valCell+
										"<a href=\"#\""+
										" onclick=\"alert('The MDB file is available in the following directory \\r\\nafter installation of RensaNex.msi:\\r\\n[your installation directory]"+DbPath+"');return false;\" style=\"font-size:11px;padding-left:2px;\">"+
										o.LinkName+"</a>";
								}
								else
								{
									// The onclick calls OpenCode and returns false, so the
									// Viewer.aspx href is followed only when the script does not
									// run.
									valCell=valCell+
											"<a href=\""+HTMLPath+"/Common/Viewer.aspx?PF="+filePath+"\""+
											" onclick=\"OpenCode('"+filePath+"');return false;\" style=\"font-size:11px;padding-left:2px;\">"+
											o.LinkName+"</a>";
								}
							}
							else
							{
								//link without code
								valCell=valCell+
									"<span style=\"font-size:11px;padding-left:2px;color:silver;\">"+
									o.LinkName+"</span>";
							}
						}
						// LiteralControl writes valCell without encoding, so the markup built
						// above reaches the browser as HTML.
						c.Controls.Add(new LiteralControl(valCell));
						r.Cells.Add(c);
						k++;
					}
					t.Rows.Add(r);
				}
				PH_Table.Controls.Add(t);
			}
			catch(Exception ex)
			{ 
				//Error Section
				if(Main.IsProductionServer)
				{
					try
					{
						// On a production server the failure is handed to Error.RaiseError instead
						// of propagating, so the page still renders.
						SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(),SyleTo.DataGrid.Installation.Error.GetParentMethod(),"Error detected! Description: "+ex.Message,this);
					}
					catch(Exception exc)
					{
						// If reporting fails too, the message is flattened to one line and its
						// quotes and backslashes are replaced, so it cannot break the
						// single-quoted script string below.
						string ExcMsg=exc.Message.Replace("\r\n",",");
						ExcMsg=ExcMsg.Replace("'","##99");
						ExcMsg=ExcMsg.Replace(@"\","$$78");
						// Err_Script is a page-wide key, so only the first failing control on a
						// page registers the SendError call.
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
					// Outside production the original exception is rethrown with its stack intact.
					throw;
				}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the Load handler is attached in time
		/// for the Load phase.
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
