/*
 * An ASP.NET server control that renders a paged, sortable grid over a DataView and lets client
 * script page through rows and insert, update or delete them through callback requests. OnInit
 * binds a placeholder table, and DataBind swaps in the caller's DataView or DataTable. OnLoad
 * computes the grid's hash id, loads the optional edit-form user control and serves the insert,
 * update and delete callbacks. Render then reads posted hidden-field state, serves the page-fetch
 * and form-render callbacks, sorts, and emits scripts, styles, grid markup and hidden inputs.
 * Problems are collected as message codes, and any pending message replaces the grid with an error
 * table.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Xsl;
using System.Net;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using SyleTo.WebControls.Common;

namespace SyleTo.WebControls
{
	/// <summary>
	/// Implements IPostBackEventHandler so that a row-selection postback, raised when
	/// AutoPostBackOnSelect is on, arrives in RaisePostBackEvent with the row id as its argument.
	/// </summary>
	[DefaultEvent("SelectCommand")]
	[DefaultProperty("Width")]
	[ToolboxData("<{0}:RensaNex runat=server></{0}:RensaNex>")]
	public class RensaNex : System.Web.UI.WebControls.WebControl, IPostBackEventHandler
	{
			
		/// <summary>
		/// Name of the Int32 column that AddRowIdColumn appends to the bound table; each row stores
		/// its position in the table, not its position in the view.
		/// </summary>
		internal static string COLUMN_NAME_ROW_ID = "Expr001:RowID";	// do not change it
		/// <summary>
		/// Serves as the name of the request parameter that carries a callback command, and as part
		/// of script registration keys and the session key, so it is shared by every grid instance
		/// on a page.
		/// </summary>
		private	const	string	COMPONENT_ID = "G88F2414E152CE04F";
		
		/// <summary>
		/// Set to UniqueID in BuildOutput and emitted to the client as 'uid'.
		/// </summary>
		private string DataGridID = "";
		/// <summary>
		/// Hash of UniqueID with prefix "gr", computed in OnLoad. It prefixes every client element
		/// id, and a callback is handled only when the posted CID equals it, so several grids on
		/// one page ignore each other's requests.
		/// </summary>
		private string DataGridIDCRC = "";
		/// <summary>
		/// Folder found by LocateBinFolder; OnLoad hands it to the char encoder as the directory to
		/// read resource files from.
		/// </summary>
		private	string _BinPath = "";
		/// <summary>
		/// Application path, or "" for a root application, so replacing "~" never yields a double
		/// slash.
		/// </summary>
		private	string _ApplicationPath = "";
		private	string _QueryString = "";
		/// <summary>
		/// SkinFolder with "~" replaced by the application path; used for image and CSS URLs.
		/// </summary>
		private string SkinFolderComplete = "";
		
		/// <summary>
		/// Resource text loaded in OnLoad; BuildOutput substitutes $AjaXTimeout$ in it before
		/// parsing it as XSL.
		/// </summary>
		private string XSLParser = "";
		/// <summary>
		/// Both values are overwritten from the clock in the constructor: the string takes the last
		/// two characters of the five-digit fraction-of-second format, the long takes the current
		/// Ticks; both feed the session-gated branch of BuildOutput.
		/// </summary>
		private string AjaXTimeout = "5";
		private long AjaXTimeoutS;
		private string ProductTitle = "";
		
		/// <summary>
		/// Message codes gathered during the request. Because BuildOutput stops at its start when
		/// this is non-empty, any code added in the constructor, OnLoad or DataBind replaces the
		/// grid with the message table.
		/// </summary>
		private MessageCollection myMessagesHeap;
		private Resource myResource;
		private CharEncoder myCharEncoder;
		
		#region To Store Data in the ViewState (in hiden form fields)
		private	const	string	SettingsData					= "SyleTo DataGrid (Data)";
		private	const	string	SettingsOther					= "SyleTo DataGrid (Other)";
		private	const	string	SettingsBehavior				= "SyleTo DataGrid (Behavior)";
		private	const	string	SettingsLayout					= "SyleTo DataGrid (Layout)";
		private const	string	SettingsEvents					= "SyleTo DataGrid (Events)";
		private const	string	SettingsMisc					= "SyleTo DataGrid (Misc)";
		
		/// <summary>
		/// Paging, sorting, selection and layout state that travels to the browser in hidden inputs
		/// named "&lt;prefix&gt;_&lt;DataGridIDCRC&gt;_vs". ReadPostedState fills the vs_ fields
		/// and BuildGridHtml writes each matching _hf markup.
		/// </summary>
		private	int		vs_PageNumber				= 1;
		private	string	vs_PageNumber_hf			= "";
		private	string	vs_SortColumnId				= "";
		private	string	vs_SortColumnId_hf			= "";
		private	string	vs_SelRowId					= "";
		private	string	vs_SelRowId_hf				= "";
		private	string	vs_UpdRowId					= "";
		private	string	vs_UpdRowId_hf				= "";
		/// <summary>
		/// "," means no stored widths; BuildClientConfig then computes defaults through
		/// GetColumnWidths.
		/// </summary>
		private	string	vs_ColumnWidths				= ",";
		private	string	vs_ColumnWidths_hf			= "";
		/// <summary>
		/// The client posts "1" after a header click; BuildOutput then resets to page 1 or jumps to
		/// the selected row's page.
		/// </summary>
		private	string	vs_SortingCalled			= "0";
		private	string	vs_SortingCalled_hf			= "";
		private	int		vs_HorScroll				= 0;
		private	string	vs_HorScroll_hf				= "";
		#endregion
		
		#region ..	/ Data Module/ .. /
		
		private	XmlDocument	_XmlData;
		private	XmlDocument	_DataParser;
		/// <summary>
		/// View that is rendered and paged. It holds the OnInit placeholder until DataBind replaces
		/// it, and ApplySorting sets its Sort expression.
		/// </summary>
		private DataView	_DataView;
		/// <summary>
		/// Set by CalculatePageCount during BuildOutput; it is 0 when there are no rows.
		/// </summary>
		private	int			_PageCount;
		
		/// <summary>
		/// Hash prefixes for ComputeHashId. The empty row prefix makes ComputeHashId fall back to
		/// "z", so row hashes look like "z" followed by hex digits.
		/// </summary>
		private	const	string	CRC_PREF_GRID		= "gr";
		private	const	string	CRC_PREF_COLUMN		= "cl";
		private	const	string	CRC_PREF_ROW		= "";
		
		/// <summary>
		/// Page used for script registration. The BasePage getter falls back to Page when this is
		/// null.
		/// </summary>
		private Page _BasePage;
		private	string _KeyFieldName			= "";
		private GridColumnCollection _Columns;
		private GridRowCollection _Rows;
		private object _DataSource;
		
		#endregion
		
		#region	/ UI Layer/ .

		/// <summary>
		/// Location tag passed to ProcessCallbackRequest. Insert, update and delete run only in the
		/// OnLoad pass, while page fetch and form rendering finish only in the Render pass.
		/// </summary>
		private const	string		PROC_LAUNCHER_ONLOAD				= "OnLoad";
		/// <summary>
		/// Parsed bottom-bar template. It is null after a load failure, and BuildBottomBarCells
		/// then emits no bar.
		/// </summary>
		private XmlDocument			BottomBarStructureXMLDoc;
		/// <summary>
		/// Instance of the EditForm user control, loaded in OnLoad. It is rendered only into
		/// GetFrmIns or GetFrmUpd callback responses, because Render writes BuildOutput text and
		/// never renders child controls.
		/// </summary>
		private System.Web.UI.Control _EditFormUC;
		
		/// <summary>
		/// Command values the client sends in the request parameter named by COMPONENT_ID.
		/// </summary>
		private const	string	AJX_InsRw		= "InsRw";
		private const	string	AJX_UpdRw		= "UpdRw";
		private const	string	AJX_DelRw		= "DelRw";
		private const	string	AJX_GtRws		= "GtRws";
		private const	string	AJX_GetFrmIns	= "GetFrmIns";
		private const	string	AJX_GetFrmUpd	= "GetFrmUpd";
		
		/// <summary>
		/// Timeout in milliseconds for every WebRequest made by GetStreamFromURL.
		/// </summary>
		private const	int		URLOperationsTimeout	= 5000;
		private const	string	_JSFile					= "DataGrid.js";
		private const	string	_DefaultCSSFileName		= "StyleDefault.CSS";
		private const	string	def_LicenseFileName		= "DataGrid_Lic.xml";
		private const	int		def_PageSize			= 20;
		private const	string	def_Grid_Height			= "260";
		private const	string	def_Grid_Width			= "420";
		
		private	const	string	CRC_PREF_CSS_CLASSES	= "cp";
		/// <summary>
		/// Image sizes written into bottom-bar img tags and the client config. ReadBarImageSize and
		/// ReadSortImageSize overwrite them from the skin files, and the constants below are the
		/// fallbacks.
		/// </summary>
		private	int		BarImagesWidth			= IMAGE_BAR_WIDTH;
		private	int		BarImagesHeight			= IMAGE_BAR_HEIGHT;
		private	int		SortImagesWidth			= IMAGE_SORT_WIDTH;
		private	int		SortImagesHeight		= IMAGE_SORT_HEIGHT;
		/// <summary>
		/// Set by DetectBarImages according to which PageFirst image variants could be loaded;
		/// BuildClientConfig preloads only the variants whose flag is true.
		/// </summary>
		private	bool	BarImagesMain			= false;
		private	bool	BarImagesDis			= false;
		private	bool	BarImagesOver			= false;
		private	const	int IMAGE_BAR_WIDTH		= 16;
		private	const	int IMAGE_BAR_HEIGHT	= 16;
		private	const	int IMAGE_SORT_WIDTH	= 13;
		private	const	int IMAGE_SORT_HEIGHT	= 11;
		
		/// <summary>
		/// Pager texts with $...$ placeholders that the client fills in. An Info node in the
		/// bottom-bar template replaces them with its inner XML, and they are sent to the client as
		/// 'ppgps' and 'ppgits'.
		/// </summary>
		private	string	NumPagesTemplate			= "Page <b>$PageNumber$</b> of <b>$PagesInTotal$</b>.";
		private	string	NumRowsTemplate				= "Rows <b>$ItemFirst$</b> to <b>$ItemLast$</b> of <b>$ItemsInTotal$</b>.";

		/// <summary>
		/// Status-bar texts. Attributes on the StatusBar template node can override them, and they
		/// are sent to the client with single quotes escaped.
		/// </summary>
		private	string	BtmTlbMsgReady				= "Ready";
		private string	BtmTlbMsgLoading 			= "Loading...";
		private string	BtmTlbMsgInserting 			= "Inserting...";
		private string	BtmTlbMsgUpdating 			= "Updating...";
		private string	BtmTlbMsgDeleting 			= "Deleting...";
		private	string	BtmTlbMsgNoRecords			= "No records to display.";

		/// <summary>
		/// ThreadStatic makes these per thread rather than per grid, so every grid on the same
		/// thread shares them. The initializer runs only on the first thread, and other threads
		/// start at default(EditFormMethodValues), which is Insert; OnLoad therefore resets both
		/// fields on each request.
		/// </summary>
		[ThreadStatic]
		private static EditFormMethodValues _EditFormMethod = EditFormMethodValues.Undefined;
		[ThreadStatic]
		private static GridRow _EditFormRow = null;

		#endregion
		
		#region ..	/ Support/ .. /

		/// <summary>
		/// Order matters here: the hash id, the bin folder and the edit form must all be ready
		/// before the OnLoad pass of ProcessCallbackRequest at the end of this method.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			try
			{
				// Computed first because callback routing compares the posted CID against this
				// value.
				this.DataGridIDCRC = ComputeHashId(this.UniqueID, CRC_PREF_GRID);
			}
			catch(Exception Ex)
			{
				this.myMessagesHeap.Add("ER:1015", Ex.Message);
			}
			// Clears the thread-static edit-form state left behind by whatever request this thread
			// served before.
			_EditFormMethod = EditFormMethodValues.Undefined; _EditFormRow = null;
			
			// Must run before the resource read below, which uses _BinPath as the resource
			// directory.
			LocateBinFolder();
			
			if(this.EditForm != "")
			{
				try
				{
					string lcl_Path = this.EditForm;
					string lcl_MappedPath = System.Web.HttpContext.Current.Server.MapPath(lcl_Path);
					
					// When the mapped file is missing, ResolveFilePath looks in ancestor folders.
					// The hit is turned back into a virtual path by cutting the root and flipping
					// the slashes: with root C:\site\, the hit C:\site\Forms\E.ascx becomes
					// \Forms\E.ascx and then /Forms/E.ascx.
					if(!File.Exists(lcl_MappedPath))
					{
						string lcl_RootPath = System.Web.HttpContext.Current.Request.MapPath("/");
						string lcl_ResolvedPath = RensaNex.ResolveFilePath(lcl_MappedPath);
						string lcl_RelativePath = lcl_ResolvedPath.Replace(lcl_RootPath, "\\");
						string lcl_VirtualPath = lcl_RelativePath.Replace("\\", "/");
						
						lcl_Path = lcl_VirtualPath;
					}
	
					this._EditFormUC = this.Page.LoadControl(lcl_Path);
					// Added to the control tree so its child controls get ClientIDs;
					// CollectFormFields looks up posted values by those ids.
					this.Controls.Add(this._EditFormUC);
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:0006", this.EditForm, Ex.Message);
				}
			}
			
			try
			{	
				this.myCharEncoder.ResourceFileDir = this._BinPath;
				this.ProductTitle = GetProductTitle(false).Trim();
				// The CRC-16 of the trimmed product title is passed along with the license file
				// name to the resource reader. Failures only add ER:1002, leaving XSLParser empty.
				this.XSLParser = this.myCharEncoder.GetTxtResource("Parser.xsl", "ParserMain.xsl", this.LicenseFileName, RensaNex.ComputeCrc16(this.ProductTitle), true).Trim();
			}
			catch(Exception Ex)
			{
				this.myMessagesHeap.Add("ER:1002", Ex.Message);
			}
			
			// In Lite mode with an encoded resource, PageSize, AutoResize and EditForm are forced
			// back to defaults. Each ER:0010 added here also makes BuildOutput show the message
			// table instead of the grid.
			if(this.myCharEncoder.IsCharEncoded && this.Lite)
			{
				if(this.PageSize != def_PageSize)
				{
					this.myMessagesHeap.Add("ER:0010", "PageSize");
					this.PageSize = def_PageSize;
				}

				if(this.AutoResize != AutoResizeValues.None)
				{
					this.myMessagesHeap.Add("ER:0010", "AutoResize");
					this.AutoResize = AutoResizeValues.None;
				}
				
				if(this.EditForm != "")
				{
					this.myMessagesHeap.Add("ER:0010", "EditForm");
					this.EditForm = "";
				}
			}
			
			// OnLoad pass: serves InsRw, UpdRw and DelRw, and stores the edit-form state for
			// GetFrmIns and GetFrmUpd before the page renders.
			this.ProcessCallbackRequest(PROC_LAUNCHER_ONLOAD);
		}
		#endregion
		
		#region ..	/ Events/ .. /

		// To realize the IPostBackEventHandler interface
		public void RaisePostBackEvent(string RID)
		{
			// Does nothing when no SelectCommand handler is attached. Without KeyFieldName, RID is
			// the row index, and int.Parse throws on non-numeric text; with KeyFieldName, it is a
			// row hash resolved by FindRowIdByHash, which throws when no row matches.
			if(this.SelectCommand != null)
			{
				DataGridEventArgs myEventArgs = new DataGridEventArgs();
				if(this.KeyFieldName == "")
				{
					myEventArgs.GridRow = this.Rows[int.Parse(RID)];
				}
				else
				{
					RID = FindRowIdByHash(RID);
					myEventArgs.GridRow = this.Rows[RID];
				}
				// Receives the resolved row id, not the posted hash, when a key field is set.
				myEventArgs.GridRowKeyValue = RID;
				
				if (myEventArgs.GridRow == null || myEventArgs.GridRow.Cells == null)
				{
					throw new Exception("The row is not found.");
				}
				this.SelectCommand(this, myEventArgs);
			}
		}
		
		/// <summary>
		/// Raised from ProcessCallbackRequest with the posted edit-form fields. A missing
		/// InsertCommand, UpdateCommand or DeleteCommand handler makes the matching callback answer
		/// with an error text.
		/// </summary>
		public event DataGridEventHandler InsertCommand;
		public event DataGridEventHandler UpdateCommand;
		public event DataGridEventHandler DeleteCommand;
		public event DataGridEventHandler SelectCommand;
	
		#endregion

		#region ..	/ Methods/ .. /

		/// <summary>
		/// Creates the helpers that every later stage depends on. If any constructor step throws,
		/// the message is recorded and the XmlDocument fields stay null.
		/// </summary>
		public RensaNex()
		{
			try
			{			
				this.myResource = new Resource();
				this.myResource.DefaultNamespace = "SyleTo.WebControls";
				
				this.myMessagesHeap = new MessageCollection();
				
				this.myCharEncoder = new CharEncoder();
				this.myCharEncoder.Resource = this.myResource;

				// Substring(3) of the five-character "fffff" string keeps its last two digits.
				this.AjaXTimeout = System.DateTime.Now.ToString("fffff").Substring(3);
				this.AjaXTimeoutS = System.DateTime.Now.Ticks;
			}
			catch(Exception Ex)
			{
				this.myMessagesHeap.Add("ER:0013", Ex.Message);
			}
			
			if(this.myMessagesHeap.Count > 0)
			{
				return;
			}
			
			this._XmlData = new XmlDocument();
			this._DataParser = new XmlDocument();
		}

		/// <summary>
		/// Binds DataSource: a null source keeps the current view, and a DataTable is shown through
		/// its DefaultView. Row ids are stamped before Columns and Rows are rebuilt, so both see
		/// the row-id column; errors become ER:0015, and the grid then shows the message table.
		/// </summary>
		public override void DataBind()
		{		
			try
			{
				if(this._DataSource == null)
				{
					return;
				}

				if(this._DataSource is DataView)
				{
					this._DataView = ((DataView)this._DataSource);
				}
				else if(this._DataSource is DataTable)
				{
					this._DataView = ((DataTable)this._DataSource).DefaultView;
				}
				else
				{
					this._DataView = ((DataView)this._DataSource);
				}
				
				this.AddRowIdColumn();
				
				this._Columns = new GridColumnCollection(this._DataView);
				this._Rows = new GridRowCollection(this._DataView, this.KeyFieldName);
				
				base.DataBind();
			}
			catch(Exception Ex)
			{
				this.myMessagesHeap.Add("ER:0015", Ex.Message);
			}
		}

		/// <summary>
		/// Registers a small flag script only when WarningsEnabled. RegisterClientScriptBlock
		/// output appears inside the server form, so the form-check script from
		/// GetClientScriptBlock alerts when the flag is absent.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{			
			base.OnInit(e);
			
			string lcl_FormScript = "";
			if (this.WarningsEnabled && !this.BasePage.IsClientScriptBlockRegistered("rs_" + "FrTg" + COMPONENT_ID))
			{
				lcl_FormScript = "\r\n" + @"<script type=""text/javascript"">
<!--
var nskiqbft=new nskiqbftc()
function nskiqbftc(){this.frm=true;};
-->
</script>";
				this.Page.RegisterClientScriptBlock("rs_" + "FrTg" + COMPONENT_ID, lcl_FormScript);
			}
		
			// Placeholder three-by-three table whose cells all hold "abc". It gives Columns, Rows
			// and the row-id column a view to build from before DataBind supplies real data.
			DataTable myDefDataTable = new DataTable("TableDefault");
			myDefDataTable.Columns.Add(new DataColumn("Column0"));
			myDefDataTable.Columns.Add(new DataColumn("Column1"));
			myDefDataTable.Columns.Add(new DataColumn("Column2"));
			object[] myRow = new object[3];
			myRow[0] = "abc";myRow[1] = "abc";myRow[2] = "abc";
			myDefDataTable.Rows.Add(myRow);
			myDefDataTable.Rows.Add(myRow);
			myDefDataTable.Rows.Add(myRow);
			this._DataView = myDefDataTable.DefaultView;
			
			AddRowIdColumn();
			
			this._Columns = new GridColumnCollection(this._DataView);
			this._Rows = new GridRowCollection(this._DataView, this.KeyFieldName);
		}
		
		/// <summary>
		/// Writes only the text returned by BuildOutput, so child controls such as the edit form
		/// are not rendered into the page. An exception is turned into the message table.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			string lcl_Html = "";
			
			try
			{
				lcl_Html = this.BuildOutput();
			}
			catch(Exception Ex)
			{
				this.myMessagesHeap.Add("ER:0013", Ex.Message);
				lcl_Html = GetMessagesHtml();
			}
			
			output.Write(lcl_Html);
		}

		/// <summary>
		/// Linear scan: hashes each row's RowID with HashRowId until one equals the posted hash.
		/// Lookups therefore cost one CRC per row, and an unmatched hash throws.
		/// </summary>
		private string FindRowIdByHash(string RowID)
		{
			string lcl_RowId = "";
			
			string lcl_Hash = "";
			for(int i = 0; i < this.Rows.Count; i++)
			{
				lcl_Hash = HashRowId(this.Rows[i].RowID);
				if(lcl_Hash == RowID)
				{
					lcl_RowId = this.Rows[i].RowID;
					break;
				}
			}
			if(lcl_RowId == "")
			{
				throw new Exception("The row cannot be found. Possible reason could be, a selected row has been deleted.");
			}
			
			return lcl_RowId;
		}
		
		/// <summary>
		/// An empty id stays empty; any other id becomes "z" plus the CRC-32 hex from
		/// ComputeHashId.
		/// </summary>
		private string HashRowId(string RowID)
		{
			string lcl_Hash = RowID;
			
			if(RowID == "")
			{
				return RowID;
			}
			
			lcl_Hash = ComputeHashId(RowID, "");
						
			return lcl_Hash;
		}
		
		/// <summary>
		/// The column is added only when absent, so repeated calls, such as OnInit followed by
		/// DataBind on the same table, just renumber. Numbers are written through Table.Rows, so
		/// they follow table order: the third table row always gets 2, however the view is sorted.
		/// </summary>
		private void AddRowIdColumn()
		{	
			if(this._DataView == null)
			{
				return;
			}
			
			DataColumn lcl_RowIdColumn	= new DataColumn();
			lcl_RowIdColumn.DataType	= System.Type.GetType("System.Int32");
			lcl_RowIdColumn.AllowDBNull = false;
			lcl_RowIdColumn.Caption = COLUMN_NAME_ROW_ID;
			lcl_RowIdColumn.ColumnName = COLUMN_NAME_ROW_ID;
			lcl_RowIdColumn.DefaultValue = -1;
			if(!this._DataView.Table.Columns.Contains(COLUMN_NAME_ROW_ID))
			{
				this._DataView.Table.Columns.Add(lcl_RowIdColumn);
			}
			
			for(int i = 0; i < this._DataView.Table.Rows.Count; i++)
			{
				this._DataView.Table.Rows[i][COLUMN_NAME_ROW_ID] = i;
			}
		}
		
		/// <summary>
		/// Builds the page output. It returns only message HTML when there are pending messages or
		/// the control is in design mode; callbacks handled in the render pass end the response
		/// before the grid markup is used.
		/// </summary>
		private string BuildOutput()
		{	
			StringBuilder lcl_Output		= new StringBuilder();
			string lcl_ScriptBlock		= "";
			
			if(this.myMessagesHeap.Count > 0)
			{
				return GetMessagesHtml();
			}
			
			this.myMessagesHeap.ClearCollection();
			
			// The designer gets an information message instead of a live grid, since no request
			// context is needed for it.
			if(this.IsDesignMode())
			{
				this.myMessagesHeap.Add("INF:0001");
				return GetMessagesHtml();
			}
			
			this._ApplicationPath = System.Web.HttpContext.Current.Request.ApplicationPath;
			if(this._ApplicationPath == "/"){this._ApplicationPath = "";}
			this._QueryString = System.Web.HttpContext.Current.Request.QueryString.ToString();
			
			if(this.myMessagesHeap.Count <= 0)
			{
				this.DataGridID = this.UniqueID;
				if(this.DataGridID == null || this.DataGridID == "")
				{
					this.myMessagesHeap.Add("ER:0012");
					return GetMessagesHtml();
				}
				if(this.BasePage == null)
				{
					this.myMessagesHeap.Add("ER:0014");
					return GetMessagesHtml();
				}

				this.SkinFolderComplete = this.SkinFolder.Replace("~", this._ApplicationPath);
				// Image probing and sizing run only with a skin folder; without one the bottom bar
				// uses text buttons.
				if(this.SkinFolder != "")
				{
					this.DetectBarImages();
					this.ReadBarImageSize();
					this.ReadSortImageSize();
				}
				
				// Check KeyFieldName
				if(this.KeyFieldName != "")
				{
					// Probes the key column through the Columns indexer; a failing lookup stops
					// rendering with ER:0017.
					try
					{
						string dummy = this.Columns[this.KeyFieldName].ColumnName;
					}
					catch
					{
						this.myMessagesHeap.Add("ER:0017", this.KeyFieldName);
						return GetMessagesHtml();
					}
				}
				// Posted hidden-field state is read only on postbacks, so a first request always
				// starts at page 1, unsorted.
				if(this.BasePage.IsPostBack)
				{
					this.ReadPostedState();
				}
				// Resolved before the script and style blocks are built, because both embed the
				// prefix.
				this.CSSClassesPrefix = this.ResolveCssPrefix(this.CSSClassesPrefix);
				
				try
				{
					lcl_ScriptBlock = this.GetClientScriptBlock();
					lcl_Output.Append(lcl_ScriptBlock);
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:1005", Ex.Message);
					return GetMessagesHtml();
				}
		
				string lcl_Style = "";
				lcl_Style = this.GetStyleBlock();
				lcl_Output.Append(lcl_Style);
				
				// Page count must be known before the GtRws callback below, which clamps the
				// requested page to it.
				this.CalculatePageCount();
				
				// Post-Backs
				this.ProcessCallbackRequest("");
				
				// Sorting is applied after the render-pass callbacks. When the client reports a
				// header click, paging restarts at page 1, or at the page that holds the selected
				// row when there is more than one page.
				this.ApplySorting();
				if(this.vs_SortingCalled == "1")
				{
					this.vs_PageNumber = 1;
					if(this.vs_SelRowId != "")
					{
						if(this._PageCount > 1)
						{
							try
							{
								this.vs_PageNumber = this.GetPageOfRow(this.vs_SelRowId);
							}
							catch{this.vs_PageNumber = 1;}
						}
					}
				}
				
				// Loaded before BuildGridHtml because the bar cells and the pager and status texts
				// in the client config come from this template.
				this.LoadBottomBarTemplate();
				string lcl_GridHtml = "";
				if(this.myMessagesHeap.Count == 0)
				{
					lcl_GridHtml = this.BuildGridHtml();
				}
				
				// Messages added while building the grid, for example by Lite-mode column checks
				// or page-data errors, replace the grid with the message table.
				if(this.myMessagesHeap.Count > 0)
				{
					lcl_ScriptBlock = "";
					lcl_ScriptBlock = GetMessagesHtml();
					lcl_Output.Append(lcl_ScriptBlock);
				}
				else
				{
					lcl_Output.Append(lcl_GridHtml);
					
					// The empty edit-form container is registered as a startup script so it is
					// emitted once per grid, near the end of the form.
					if(this._EditFormUC != null && !this.BasePage.IsStartupScriptRegistered("rs_" + "EdDv" + this.DataGridIDCRC))
					{
						string lcl_EditFormDiv = "<div id=\"" + this.DataGridIDCRC + "_EdFrmDv\" class=\"" + this.CSSClassesPrefix + "GridEditFormDIV\" style=\"display:none;overflow:visible;\"></div>";
						BasePage.RegisterStartupScript("rs_" + "EdDv" + this.DataGridIDCRC, lcl_EditFormDiv);
					}
										
					if(this.WarningsEnabled)
					{	
						string lcl_Version = this.GetVersionString();

						if(!this.BasePage.IsStartupScriptRegistered("rs_" + "CmVr" + COMPONENT_ID))
						{
							// Startup script that compares the client library's dg.Version with
							// this assembly's version string and alerts on a mismatch or a missing
							// library.
							string lcl_VersionCheck = @"
<script type=""text/javascript"">
<!--
function obfgfrw(){
try{
var ver=dg.Version;
if(ver!=''&&ver!=null&&ver!=undefined&&ver!='Version " + lcl_Version + @"'){
alert('Warning! SyleTo DataGrid has not started properly! \r\nPlease use the JS file for SyleTo DataGrid " + lcl_Version + @" \r\n(It can be downloaded from the www.vendor.example)');
}
}catch(e){alert(e.description);alert('Warning! SyleTo DataGrid has not started properly! \r\nPlease check the DataGrid\'s JS file is linked correctly to the page.');}
};obfgfrw();
-->
</script>";
							this.BasePage.RegisterStartupScript("rs_" + "CmVr" + COMPONENT_ID, lcl_VersionCheck);
						}
					}
			
					if(!this.BasePage.IsStartupScriptRegistered("rs_" + "IntScr" + this.DataGridIDCRC))
					{
						// Startup script that calls dg.i with the grid's hash id 10 ms after load;
						// the $UniqueID$ placeholders are replaced on the next line.
						string lcl_InitScript = @"
<script type=""text/javascript"">
<!--
var $UniqueID$i=function(){dg.i('$UniqueID$',0);};
setTimeout('$UniqueID$i()',10);
-->
</script>";
						lcl_InitScript = Regex.Replace(lcl_InitScript, @"\$" + @"UniqueID" + @"\$", this.DataGridIDCRC);
						this.BasePage.RegisterStartupScript("rs_" + "IntScr" + this.DataGridIDCRC, lcl_InitScript);
					}
				}
			
				try
				{
					// Session-gated branch: a tick value saved in session under COMPONENT_ID +
					// "_AJx" is compared with the constructor's ticks. When the condition holds
					// and the resource text differs from the product title, the text is
					// transformed against an empty <root/> document, the new tick value is saved,
					// and the script block plus the transform output are returned in place of the
					// grid markup.
					if(this.myCharEncoder.IsCharEncoded && !this.Lite)
					{
						long lcl_SavedTicks		= 0;
						object lcl_SessionValue	= null;
						try
						{
							// Session access is wrapped in try/catch, so pages without session
							// state read 0 here, and the condition below treats 0 as true.
							lcl_SessionValue = System.Web.HttpContext.Current.Session[COMPONENT_ID + "_AJx"];
							if(lcl_SessionValue != null)
							{
								lcl_SavedTicks = (long)lcl_SessionValue;
							}
						}
						catch
						{}
							
						long lcl_NextTicks = this.AjaXTimeoutS + 304218750;
						if(lcl_SavedTicks == 0 || this.AjaXTimeoutS > lcl_SavedTicks || lcl_NextTicks - lcl_SavedTicks < 10421875)
						{
							if(this.XSLParser != this.ProductTitle)
							{
								XmlDocument lcl_myXml = new XmlDocument();
								lcl_myXml.LoadXml("<root/>");
								this.XSLParser = this.XSLParser.Replace("$AjaXTimeout$", this.AjaXTimeout);
								
								XmlDocument lcl_myXsl = new XmlDocument();
								lcl_myXsl.LoadXml(this.XSLParser);
						  	
								string lcl_Transformed = "";
								lcl_Transformed = TransformXml(lcl_myXml, lcl_myXsl);
								if(lcl_Transformed != "")
								{
									try
									{
										System.Web.HttpContext.Current.Session[COMPONENT_ID + "_AJx"] = lcl_NextTicks;
									}
									catch{}
									
									// Strips the XML declaration that the transform writes at the
									// start of its output.
									lcl_Transformed = Regex.Replace(lcl_Transformed, @"<\?xml[^>]*>", "");
									return lcl_ScriptBlock + lcl_Transformed;
								}
							}	
						}
					}
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:1003", Ex.Message);
					return GetMessagesHtml();
				}
				
				// Called for its side effect: asking for a postback event reference makes ASP.NET
				// emit the __doPostBack script that a row-select postback needs.
				base.Page.GetPostBackClientEvent(this, "");
			}
			
			// The HTML info comment goes before everything else in the output.
			lcl_Output.Insert(0, "\r\n" + this.GetInfoComment() + "\r\n");
			
			return lcl_Output.ToString();
		}

		/// <summary>
		/// Callback dispatcher, called twice per request with Location "OnLoad" and then "". Each
		/// handled command clears the response, writes headers DG_CID and, where relevant, DG_RID,
		/// DG_PNUM or DG_TRs, writes a body of at least &amp;nbsp;, then flushes and closes. Close
		/// does not stop the page the way Response.End does, so the remaining page lifecycle still
		/// runs.
		/// </summary>
		private void ProcessCallbackRequest(string Location)
		{
			object lcl_CommandObj		= System.Web.HttpContext.Current.Request[COMPONENT_ID];
			string lcl_Command_s		= "";
			if(lcl_CommandObj != null)
			{
				// NUL characters are stripped from every posted parameter before it is used.
				lcl_Command_s			= lcl_CommandObj.ToString().Trim().Replace("\0", "");
			}
			
			if(lcl_Command_s == "")
			{
				return;
			}
			
			object lcl_CrcID_o			= System.Web.HttpContext.Current.Request["CID"];
			string lcl_CrcID			= "";
			if(lcl_CrcID_o != null)
			{
				lcl_CrcID				= lcl_CrcID_o.ToString().Replace("\0", "");
			}
			// Requests whose CID is missing or belongs to another grid are ignored, leaving them
			// to that grid's own dispatcher.
			if(lcl_CrcID == "" || lcl_CrcID != this.DataGridIDCRC)
			{
				return;
			}
						
			System.Web.HttpResponse myWrt	= System.Web.HttpContext.Current.Response;
			string lcl_Content				= "&nbsp;";
			
			try
			{
				if(lcl_Command_s == AJX_InsRw)
				{
					// Insert runs only in the OnLoad pass; in the Render pass the response has
					// already been closed by the OnLoad pass.
					if(Location != PROC_LAUNCHER_ONLOAD)
					{
						return;
					}
					
					if(this.InsertCommand == null)
					{
						throw new Exception("Unable to insert the row. The InsertCommand event-handling method is not defined.");
					}
					if(this._EditFormUC == null)
					{
						throw new Exception("Set the 'EditForm' property, before executing the command!");
					}
					
					string lcl_NewRowId = "";
	
					DataGridEventArgs myEventArgs = new DataGridEventArgs();
					System.Collections.Hashtable lcl_FormFields = new System.Collections.Hashtable();
					// The handler receives every posted edit-form value keyed by server control
					// ID.
					CollectFormFields(ref lcl_FormFields, this._EditFormUC.Controls);
					myEventArgs.EditFormFields = lcl_FormFields;
					myEventArgs.GridRowKeyValue = "";
					
					try
					{
						this.InsertCommand(this, myEventArgs);
					}
					catch(Exception Ex)
					{
						throw new Exception("Error in the InsertCommand event-handling method. \r\n" + Ex.Message);
					}
					
					// Default new-row id is Rows.Count read after the handler returns. With a key
					// field it becomes the hash of the posted key value; if that value is empty,
					// it becomes the hash of any GridRowKeyValue the handler set.
					lcl_NewRowId = this.Rows.Count.ToString();
					
					if(this.KeyFieldName != "")
					{
						object lcl_KeyObj = myEventArgs.EditFormFields[this.KeyFieldName];
						string lcl_KeyValue = "";
						if(lcl_KeyObj != null)
						{
							lcl_KeyValue = lcl_KeyObj.ToString().Trim();
						}
						lcl_NewRowId = HashRowId(lcl_KeyValue);
						
						if(lcl_KeyValue == "" && myEventArgs.GridRowKeyValue != "")
						{
							lcl_NewRowId = HashRowId(myEventArgs.GridRowKeyValue);
						}
					}
					
					myWrt.Clear();
					myWrt.ClearContent();
					// DG_CID lets the client match the reply to its grid, and DG_RID tells it
					// which row to select.
					myWrt.AddHeader("DG_CID", lcl_CrcID);
					myWrt.AddHeader("DG_RID", lcl_NewRowId);
					myWrt.Write(lcl_Content);
					myWrt.Flush();
					myWrt.Close();
	
					return;
				}
				
				if(lcl_Command_s == AJX_UpdRw)
				{
					if(Location != PROC_LAUNCHER_ONLOAD)
					{
						return;
					}
					
					if(this.UpdateCommand == null)
					{
						throw new Exception("Unable to update the row. The UpdateCommand event-handling method is not defined.");
					}
					if(this._EditFormUC == null)
					{
						throw new Exception("Set the 'EditForm' property, before executing the command!");
					}
					
					// RID is a row index without KeyFieldName, or a row hash with it, as produced
					// by GetPageData.
					object lcl_RowIdObj		= System.Web.HttpContext.Current.Request["RID"];
					string lcl_RowId		= "";
					if(lcl_RowIdObj != null)
					{
						lcl_RowId		= lcl_RowIdObj.ToString().Replace("\0", "");
					}
					
					DataGridEventArgs myEventArgs = new DataGridEventArgs();
					System.Collections.Hashtable lcl_FormFields = new System.Collections.Hashtable();
					if(this.KeyFieldName == "")
					{
						myEventArgs.GridRow = this.Rows[int.Parse(lcl_RowId)];
						myEventArgs.GridRowKeyValue = lcl_RowId;
					}
					else
					{
						string lcl_RowKey = "";
						lcl_RowKey = FindRowIdByHash(lcl_RowId);

						myEventArgs.GridRow = this.Rows[lcl_RowKey];
						myEventArgs.GridRowKeyValue = lcl_RowKey;
					}
					
					if (myEventArgs.GridRow == null || myEventArgs.GridRow.Cells == null)
					{
						throw new Exception("Couldn't update row. The row is not found.");
					}
					// Fields are collected only after the row has been found, so an unknown row
					// fails before the handler runs.
					CollectFormFields(ref lcl_FormFields, this._EditFormUC.Controls);
					myEventArgs.EditFormFields = lcl_FormFields;

					try
					{
						this.UpdateCommand(this, myEventArgs);
					}
					catch(Exception Ex)
					{
						throw new Exception("Error in the UpdateCommand event-handling method. \r\n" + Ex.Message);
					}
					
					// The reply id is recomputed after the handler because an edit can change the
					// key value, and the client must select the row under its new hash.
					if(this.KeyFieldName != "")
					{
						object lcl_KeyObj = myEventArgs.EditFormFields[this.KeyFieldName];
						string lcl_KeyValue = "";
						if(lcl_KeyObj != null)
						{
							lcl_KeyValue = lcl_KeyObj.ToString().Trim();
						}
						lcl_RowId = HashRowId(lcl_KeyValue);
						
						if(lcl_KeyValue == "" && myEventArgs.GridRowKeyValue != "")
						{
							lcl_RowId = HashRowId(myEventArgs.GridRowKeyValue);
						}
					}
					
					myWrt.Clear();
					myWrt.ClearContent();
					myWrt.AddHeader("DG_CID", lcl_CrcID);
					myWrt.AddHeader("DG_RID", lcl_RowId);
					myWrt.Write(lcl_Content);
					myWrt.Flush();
					myWrt.Close();
	
					return;
				}
				
				if(lcl_Command_s == AJX_DelRw)
				{
					if(Location != PROC_LAUNCHER_ONLOAD)
					{
						return;
					}
					
					// Delete needs no edit form, only a DeleteCommand handler; the reply carries
					// no DG_RID.
					if(this.DeleteCommand == null)
					{
						throw new Exception("Unable to delete the row. The DeleteCommand event-handling method is not defined.");
					}

					object lcl_RowIdObj		= System.Web.HttpContext.Current.Request["RID"];
					string lcl_RowId		= "";
					if(lcl_RowIdObj != null)
					{
						lcl_RowId		= lcl_RowIdObj.ToString().Replace("\0", "");
					}

					DataGridEventArgs myEventArgs = new DataGridEventArgs();
					if(this.KeyFieldName == "")
					{
						myEventArgs.GridRow = this.Rows[int.Parse(lcl_RowId)];
					}
					else
					{
						lcl_RowId = FindRowIdByHash(lcl_RowId);
						myEventArgs.GridRow = this.Rows[lcl_RowId];
					}

					if (myEventArgs.GridRow == null || myEventArgs.GridRow.Cells == null)
					{
						throw new Exception("Couldn't delete row. The row is not found.");
					}
					// Set after resolution, so with a key field the handler sees the key value
					// rather than the posted hash.
					myEventArgs.GridRowKeyValue = lcl_RowId;
					
					try
					{
						this.DeleteCommand(this, myEventArgs);
					}
					catch(Exception Ex)
					{
						throw new Exception("Error in the DeleteCommand event-handling method. \r\n" + Ex.Message);
					}
					
					myWrt.Clear();
					myWrt.ClearContent();
					myWrt.AddHeader("DG_CID", lcl_CrcID);
					myWrt.Write(lcl_Content);
					myWrt.Flush();
					myWrt.Close();
	
					return;
				}
				
				if(lcl_Command_s == AJX_GtRws)
				{
					// Page fetch runs only in the Render pass, where page count and posted state
					// are ready.
					if(Location == PROC_LAUNCHER_ONLOAD)
					{
						return;
					}
					
					// Search page
					object lcl_Param			= System.Web.HttpContext.Current.Request["PNUM"];
					// A missing PNUM or one equal to 0 fails with "Page not found."; non-numeric
					// text makes int.Parse throw into the same error reply.
					int lcl_PageNumber			= 0;
					if(lcl_Param != null)
					{
						lcl_PageNumber		= int.Parse(lcl_Param.ToString().Replace("\0", ""));
					}
					if(lcl_PageNumber == 0)
					{
						throw new Exception("Page not found.");
					}
					
					// Sorted column
					lcl_Param				= System.Web.HttpContext.Current.Request["SCI"];
					string lcl_SortColumn	= "";
					if(lcl_Param != null)
					{
						lcl_SortColumn		= lcl_Param.ToString().Replace("\0", "");
					}
					// SCI carries the sort id in ApplySorting's format and replaces the posted
					// sort state for this reply.
					this.vs_SortColumnId	= lcl_SortColumn;
					
					// Selected row
					lcl_Param				= System.Web.HttpContext.Current.Request["RSEL"];
					string lcl_SelectedRow	= "";
					if(lcl_Param != null)
					{
						lcl_SelectedRow	= lcl_Param.ToString().Replace("\0", "");
					}
					
					// With RSEL set, the reply moves to the page that holds that row in the new
					// sort order; a failed lookup falls back to page 1.
					this.ApplySorting();
					try
					{
						if(lcl_SelectedRow != "")
						{
							lcl_PageNumber = this.GetPageOfRow(lcl_SelectedRow);
						}
					}
					catch{lcl_PageNumber = 1;}
					
					// Requests past the end are clamped: PNUM 9 with 3 pages returns page 3.
					// DG_PNUM reports the page actually sent and DG_TRs the total row count.
					if(lcl_PageNumber > this._PageCount)
					{
						lcl_PageNumber = this._PageCount;
					}
					
					lcl_Content = GetPageData(lcl_PageNumber);
					if(lcl_Content == "")
					{
						lcl_Content = "&nbsp;";
					}
					myWrt.Clear();
					myWrt.ClearContent();
					myWrt.AddHeader("DG_CID", lcl_CrcID);
					myWrt.AddHeader("DG_PNUM", lcl_PageNumber.ToString());
					myWrt.AddHeader("DG_TRs", this.Rows.Count.ToString());
					myWrt.Write(lcl_Content);
					myWrt.Flush();
					myWrt.Close();
					
					return;
				}
				
				// Form requests run in two steps. The OnLoad pass records Insert or Update, and
				// for Update the target row, in the thread-static fields that the edit form can
				// read through EditFormMethod and EditFormRow. The Render pass then renders the
				// user control into a string and returns it.
				if(lcl_Command_s == AJX_GetFrmIns || lcl_Command_s == AJX_GetFrmUpd)
				{
					if(this._EditFormUC == null)
					{
						throw new Exception("Set the 'EditForm' property, before executing the command!");
					}
					
					_EditFormRow = null;
					object lcl_RowIdObj		= System.Web.HttpContext.Current.Request["RID"];
					string lcl_RowId		= "";
					if(lcl_RowIdObj != null)
					{
						lcl_RowId	= lcl_RowIdObj.ToString().Replace("\0", "");
					}

					if(Location == PROC_LAUNCHER_ONLOAD)
					{
						_EditFormMethod = EditFormMethodValues.Undefined;
						if(lcl_Command_s == AJX_GetFrmUpd){_EditFormMethod = EditFormMethodValues.Update;}
						if(lcl_Command_s == AJX_GetFrmIns){_EditFormMethod = EditFormMethodValues.Insert;}

						if(lcl_Command_s == AJX_GetFrmUpd)
						{
							GridRow myRow = null;

							if(this.KeyFieldName == "")
							{
								myRow = this.Rows[int.Parse(lcl_RowId)];
							}
							else
							{
								string lcl_RowKey = "";
								lcl_RowKey = FindRowIdByHash(lcl_RowId);
								myRow = this.Rows[lcl_RowKey];
							}

							if(myRow == null || myRow.Cells == null)
							{
								throw new Exception("The row is not found. Possible reason could be, a selected row has been deleted.");
							}
							_EditFormRow = myRow;
						}
						
						return;
					}
					
					StringBuilder lcl_Rendered = new StringBuilder();
					// Renders the user control on its own, outside the page output, so the reply
					// body is just the form markup.
					this._EditFormUC.RenderControl(new HtmlTextWriter(new StringWriter(lcl_Rendered)));
					lcl_Content = lcl_Rendered.ToString();
					if(lcl_Content == "")
					{
						lcl_Content = "&nbsp;";
					}
					myWrt.Clear();
					myWrt.ClearContent();
					myWrt.AddHeader("DG_CID", lcl_CrcID);
					myWrt.AddHeader("DG_RID", lcl_RowId);
					myWrt.Write(lcl_Content);
					myWrt.Flush();
					myWrt.Close();
	
					return;
				}
			
				// The unknown command text is HTML-encoded before it is echoed back in the error
				// reply.
				throw new Exception("Unknown command '" + System.Web.HttpUtility.HtmlEncode(lcl_Command_s) + "'.");
			}
			catch(Exception Ex)
			{
				// Any failure becomes a plain-text error body with DG_CID only, so the client can
				// tell which grid failed.
				string lcl_Error	= "Error! SyleTo DataGrid was unable to process request. \r\n" + Ex.Message;
				myWrt.Clear();
				myWrt.ClearContent();
				myWrt.AddHeader("DG_CID", lcl_CrcID);
				myWrt.Write(lcl_Error);
				myWrt.Flush();
				myWrt.Close();
			}
		}
		
		/// <summary>
		/// Walks the control tree recursively and stores Request[ClientID] under each control's
		/// server ID; controls with no posted value map to "". Hashtable.Add throws when two
		/// controls in different naming containers share an ID.
		/// </summary>
		private void CollectFormFields(ref System.Collections.Hashtable _Hashtable, System.Web.UI.ControlCollection _ControlCollection)
		{
			foreach(System.Web.UI.Control co in _ControlCollection)
			{
				if(co.ID != null)
				{
					object lcl_Posted	= System.Web.HttpContext.Current.Request[co.ClientID];
					string lcl_Value	= "";
					if(lcl_Posted != null)
					{
						lcl_Value		= lcl_Posted.ToString();
					}
					
					// Line endings are normalized to CRLF: "a\nb\r\nc" becomes "a\r\nb\r\nc",
					// because bare LFs are turned into CRLF after existing CRLFs are first
					// collapsed to LF.
					string lcl_Pattern = "\r\n";
					lcl_Value = Regex.Replace(lcl_Value, lcl_Pattern, "\n");
					lcl_Pattern = "\n";
					lcl_Value = Regex.Replace(lcl_Value, lcl_Pattern, "\r\n");
					
					_Hashtable.Add(co.ID, lcl_Value);
				}
				
				if(co.HasControls())
				{
					CollectFormFields(ref _Hashtable, co.Controls);
				}
			}
		}
		
		/// <summary>
		/// The sort id has the form "&lt;grid hash&gt;_&lt;column hash&gt;" for ascending, or with
		/// a leading "-" for descending. For example, "-gr1A2B3C4D_cl5E6F7A8B" becomes
		/// "cl5E6F7A8B", which maps to a column name and sorts "Name DESC". A "-" anywhere except
		/// first, or an unknown column hash, clears the sort instead.
		/// </summary>
		private void ApplySorting()
		{
			string lcl_ColumnName	= "";
			string lcl_Order_By		= "";
			
			if(this.vs_SortColumnId != "")
			{
				try
				{
					if (this.vs_SortColumnId.IndexOf("-") < 0)
					{
						lcl_ColumnName = this.FindColumnNameByHash(this.vs_SortColumnId.Replace(this.DataGridIDCRC + "_", ""));
						lcl_Order_By = lcl_ColumnName + " ASC";
					}
					if (this.vs_SortColumnId.IndexOf("-") == 0)
					{
						lcl_ColumnName = this.FindColumnNameByHash(this.vs_SortColumnId.Replace("-" + this.DataGridIDCRC + "_", ""));
						lcl_Order_By = lcl_ColumnName + " DESC";
					}
					
					this._DataView.ApplyDefaultSort = true;
					if (lcl_ColumnName == "")
					{
						this.vs_SortColumnId = "";
						return;
					}
					this._DataView.Sort = lcl_Order_By;
					
					// Rows is rebuilt from the sorted view, so row indexes and paging follow the
					// new order.
					this._Rows = new GridRowCollection(this._DataView, this.KeyFieldName);
				}
				catch(Exception Ex)
				{
					throw new Exception("Unable to sort data. " + Ex.Message);
				}
			}
		}
		
		/// <summary>
		/// Returns the 1-based page that holds the row: ceil((RowIndex + 1) / PageSize), so index
		/// 45 with PageSize 20 gives ceil(46 / 20) = 3. An empty id or an unfound row yields page
		/// 1.
		/// </summary>
		private int GetPageOfRow(string RowID)
		{
			int lcl_Page = 1;
			if(RowID == "")
			{
				return 1;
			}
			
			GridRow myRow = null;
			int RowIndex = 0;
			if(this.KeyFieldName == "")
			{
				// Without a key field, RowID is looked up directly through the string indexer of
				// Rows.
				myRow = this.Rows[RowID];
			}
			else
			{
				try
				{
					myRow = this.Rows[FindRowIdByHash(RowID)];
				}
				catch
				{}
			}
			
			if(myRow == null)
			{
				return 1;
			}
		
			RowIndex = myRow.RowIndex;
			
			double lcl_Currn_Pg = 0;
			lcl_Currn_Pg = System.Math.Ceiling((double)(RowIndex + 1) / (double)this.PageSize);
			lcl_Page = int.Parse(lcl_Currn_Pg.ToString());
			
			return lcl_Page;
		}
		
		/// <summary>
		/// The library script is returned only for the first grid on the page. The registration key
		/// records only a marker comment, so the script itself travels inline in that grid's
		/// output.
		/// </summary>
		private string GetClientScriptBlock()
		{
			string lcl_Script = "";	
			const	string	lcl_RegKey		= "rs_" + "Cm" + "Bl" + COMPONENT_ID;
			const	string	lcl_RegMarker	= "<!--" + "REG_SCRIPT_DG" + "-->";
			
			bool lcl_Registered	= false;
			try
			{
				lcl_Registered	= this.BasePage.IsClientScriptBlockRegistered(lcl_RegKey);
			}
			catch{}
			
			if(!lcl_Registered)
			{
				lcl_Script += GetClientScript();
				
				try
				{
					this.BasePage.RegisterClientScriptBlock(lcl_RegKey, lcl_RegMarker);
				}
				catch{}
				
				if(this.WarningsEnabled)
				{
					// Alerts when the flag object registered in OnInit is missing, which happens
					// when the page has no server-side form.
					string lcl_FormCheck = @"
<script type=""text/javascript"">
<!--
function ncvsgfjy(){
	var msg='';
	var msgt='" + @"Warning! SyleTo DataGrid has not started properly! \r\nPlease check that your ASPX page has a server-side \r\nform tag (<form runat=""server"">).';
	try{if(nskiqbft." + "frm" + @"!=true)msg=msgt;}
	catch(e){msg=msgt;}
	if(msg!='')alert(msg);
};ncvsgfjy();
-->
</script>";
					lcl_Script = lcl_Script + lcl_FormCheck;
				}
			}
			
			return lcl_Script;
		}
		
		/// <summary>
		/// Fills the layout template and collapses it to a single line, then puts the client config
		/// script before it and the hidden state inputs after it.
		/// </summary>
		private string BuildGridHtml()
		{	
			StringBuilder lcl_Html	= new StringBuilder();
			string lcl_Layout	= @"
	<div class=""$CSSClassesPrefix$GridDIV"" id=""$UniqueID$_GrDv"" style=""width:$Width$;height:auto;visibility:hidden;"">
		<div class=""$CSSClassesPrefix$GridRowsDIV"" id=""$UniqueID$_GrRwDv"" style=""width:$Width$;height:1px;overflow:hidden;visibility:hidden;"">
			
			<div id=""$UniqueID$_HdDv"" class=""$CSSClassesPrefix$GridHeaderDIV"" style=""width:100%;overflow:hidden;position:relative;display:block;"">
				<table id=""$UniqueID$_HdTb"" border=""0"" cellpadding=""0"" cellspacing=""0"" style=""width:1px;"">
				<tr>$Header$</tr>
				</table>
			</div>

			<div id=""$UniqueID$_RwCnDv"" style=""width:100%;overflow:auto;position:relative;"">
				<div id=""$UniqueID$_RcDv"" class=""$CSSClassesPrefix$GridColumnResizedDIV"" style=""width:1px;height:1px;position:absolute;left:0px;top:0px;visibility:hidden;"">
					<table border=""0"" cellpadding=""0"" cellspacing=""0""><tr><td></td></tr></table>
				</div>
				<div id=""$UniqueID$_RwDv"">
					<table id=""$UniqueID$_RwTb"" border=""0"" cellpadding=""0"" cellspacing=""0"" class=""$CSSClassesPrefix$GridRowsTABLE"" style=""table-layout:fixed;width:1px;"">
					<tr><td>&nbsp;</td></tr>
					</table>
				</div>
			</div>

		</div>

		$BottomBar$

	</div>
			
				";
			
			string lcl_Pattern	= "";
			
			string lcl_BarCells=BuildBottomBarCells();
			string lcl_BottomBar="";
			// The bottom bar is inserted before the placeholders are replaced, so its own
			// $UniqueID$ and $CSSClassesPrefix$ tokens are filled in too.
			if(lcl_BarCells.Length > 0)
			{
				lcl_BottomBar = "<div id=\"$UniqueID$_BtmBr\" class=\"$CSSClassesPrefix$GridBarDIV\" style=\"overflow:hidden;width:100%;\"><table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"$CSSClassesPrefix$GridBarTABLE\" style=\"width:100%;\"><tr>" + lcl_BarCells + "</tr></table></div>";
				lcl_Layout = lcl_Layout.Replace("$BottomBar$", lcl_BottomBar);
			}
			lcl_Pattern = @"\$UniqueID\$";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, this.DataGridIDCRC);
			lcl_Pattern = @"\$Width\$";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, this.Width.ToString());
			lcl_Pattern = @"\$Height\$";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, this.Height.ToString());
			lcl_Pattern = @"\$CSSClassesPrefix\$";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, this.CSSClassesPrefix);
			
			StringBuilder lcl_Header	= new StringBuilder();
			string lcl_Caption		= "";
			string lcl_Events		= "";
			string lcl_CellId		= "";
			for(int i = 0; i < this.Columns.Count; i++)
			{
				// Lite mode with an encoded resource resets Visible, HeaderText, FormatString,
				// CssClass and Template for each column, and each reset adds an ER:0011 message
				// that turns the output into the message table.
				if(this.myCharEncoder.IsCharEncoded && this.Lite)
				{
					if(!this.Columns[i].Visible)
					{
						this.myMessagesHeap.Add("ER:0011", "Visible", "Column");
						this.Columns[i].Visible = true;
					}
					if(this.Columns[i].HeaderText != this.Columns[i].ColumnName)
					{
						this.myMessagesHeap.Add("ER:0011", "HeaderText", "Column");
						this.Columns[i].HeaderText = this.Columns[i].ColumnName;
					}
					if(this.Columns[i].FormatString != "")
					{
						this.myMessagesHeap.Add("ER:0011", "FormatString", "Column");
						this.Columns[i].FormatString = "";
					}
					if(this.Columns[i].CssClass != "")
					{
						this.myMessagesHeap.Add("ER:0011", "CssClass", "Column");
						this.Columns[i].CssClass = "";
					}
					if(this.Columns[i].Template != "")
					{
						this.myMessagesHeap.Add("ER:0011", "Template", "Column");
						this.Columns[i].Template = "";
					}
				}
				
				if(this.Columns[i].Visible)
				{
					lcl_Caption = this.Columns[i].ColumnName;
					if(this.Columns[i].HeaderText != "")
					{
						lcl_Caption = this.Columns[i].HeaderText;
					}
					// Header cell ids use the "<grid hash>_<column hash>" form that the client
					// posts back as the sort id and that ApplySorting parses.
					lcl_CellId = this.DataGridIDCRC + "_" + ComputeHashId(this.Columns[i].ColumnName, CRC_PREF_COLUMN);
					
					lcl_Events = " onmouseout=\"dg.uh(this);\" onclick=\"dg.srtc(this);\"";
					if(!this.Columns[i].Sortable)
					{
						lcl_Events = " onmouseout=\"dg.uh(this)\"";
					}
					
					lcl_Header.Append("<td id=\"" + lcl_CellId + "\" class=\"" + this.CSSClassesPrefix + "GridHeaderTD\"" + lcl_Events + "><div>" + lcl_Caption + "</div></td>\r\n");
				}
			}
			// Extra empty header cell after the data columns; it is always emitted, hidden columns
			// or not.
			lcl_Header.Append("<td class=\"" + this.CSSClassesPrefix + "GridHeaderTD\"><div>&nbsp;</div></td>\r\n");
			
			lcl_Pattern = @"\$Header\$";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, lcl_Header.ToString());
			
			// Removes indentation, blank lines, every CRLF and every tab, so the layout is emitted
			// as one line; header captions lose tabs and line breaks too.
			lcl_Pattern = @"^\s{2,}";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, "", RegexOptions.Multiline);
			lcl_Pattern = @"\r" + @"[\s]*" + @"\n";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, "\r\n");
			lcl_Pattern = "\r\n";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, "");
			lcl_Pattern = "\t";
			lcl_Layout = Regex.Replace(lcl_Layout, lcl_Pattern, "");
			
			string lcl_ConfigScript	= "";
			lcl_ConfigScript = this.BuildClientConfig();
			lcl_Html.Append(lcl_ConfigScript);
			
			lcl_Html.Append(lcl_Layout);
			
			this.vs_PageNumber_hf = "<input id=\"pn_" + this.DataGridIDCRC + "_vs\" name=\"pn_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + this.vs_PageNumber + "\" />";
			this.vs_SortColumnId_hf = "<input id=\"sci_" + this.DataGridIDCRC + "_vs\" name=\"sci_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.vs_SortColumnId) + "\" />";
			this.vs_SelRowId_hf = "<input id=\"sri_" + this.DataGridIDCRC + "_vs\" name=\"sri_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.vs_SelRowId) + "\" />";
			this.vs_UpdRowId_hf = "<input id=\"upri_" + this.DataGridIDCRC + "_vs\" name=\"upri_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.vs_UpdRowId) + "\" />";
			this.vs_ColumnWidths_hf = "<input id=\"cws_" + this.DataGridIDCRC + "_vs\" name=\"cws_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.vs_ColumnWidths) + "\" />";
			// Always emitted as "0"; the client sets it when a header is clicked, and
			// ReadPostedState picks it up on the next postback.
			this.vs_SortingCalled_hf = "<input id=\"scld_" + this.DataGridIDCRC + "_vs\" name=\"scld_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"0\" />";
			this.vs_HorScroll_hf = "<input id=\"hscr_" + this.DataGridIDCRC + "_vs\" name=\"hscr_" + this.DataGridIDCRC + "_vs\" type=\"hidden\" value=\"" + this.vs_HorScroll + "\" />";

			lcl_Html.Append(this.vs_PageNumber_hf);
			lcl_Html.Append(this.vs_SortColumnId_hf);
			lcl_Html.Append(this.vs_SelRowId_hf);
			lcl_Html.Append(this.vs_UpdRowId_hf);
			lcl_Html.Append(this.vs_ColumnWidths_hf);
			lcl_Html.Append(this.vs_SortingCalled_hf);
			lcl_Html.Append(this.vs_HorScroll_hf);
			
			return lcl_Html.ToString();
		}
		
		/// <summary>
		/// Turns the children of the first BottomBar element into table cells in document order.
		/// Spacer, Button, Info, StatusBar and Separator are recognized case-insensitively, and any
		/// other element is skipped.
		/// </summary>
		private string BuildBottomBarCells()
		{
			StringBuilder lcl_Cells	= new StringBuilder();
			System.Xml.XmlAttribute	lcl_Attr			= null;
			string					lcl_AttrValue		= "";
			System.Xml.XmlAttribute	lcl_Title_Att		= null;
			string					lcl_ATitle			= "";
			bool					lcl_StatBarEnabled	= false;

			if(this.BottomBarStructureXMLDoc == null)
			{
				return "";
			}
			
			System.Xml.XmlNodeList nodeList = this.BottomBarStructureXMLDoc.SelectSingleNode("//" + "BottomBar").ChildNodes;
			foreach (System.Xml.XmlNode node in nodeList)
			{
				// COMMANDS > Spacer
				if(node.Name.ToLower() == "spacer")
				{
					lcl_Attr = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Width");
					string lcl_Spcr_Width = "0";
					
					if(lcl_Attr != null)
					{
						lcl_Spcr_Width = lcl_Attr.Value.ToLower();
					}

					// Spacer Width is used as padding in pixels; a missing Width gives 0.
					lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarSpacerTD\" style=\"width:1%;padding-right:" + lcl_Spcr_Width + "px;\">&nbsp;</td>");
				}
				
				// COMMANDS > Button
				if(node.Name.ToLower() == "button")
				{
					lcl_Attr = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Action");
					
					if(lcl_Attr != null)
					{
						lcl_AttrValue = lcl_Attr.Value.ToLower();
						
						// Action values are compared lowercased, so "PageFirst" and "pagefirst"
						// both match; the onclick codes Fp, Pp, Np and Lp are what the client
						// navigation expects.
						switch(lcl_AttrValue)
						{
							case "pagefirst":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarButtonTD\" style=\"width:1%;\" onclick=\"dg.nvtp('Fp');\" title=\"" + lcl_ATitle + "\">");
								if(this.SkinFolder == "")
								{
									lcl_Cells.Append("&nbsp;&lt;&lt;&nbsp;");
								}
								else
								{
									// Page buttons start with their "Dis" image; the client swaps
									// images through the Image objects preloaded in
									// BuildClientConfig.
									lcl_Cells.Append("<img id=\"" + this.DataGridIDCRC + "_" + "PgF" + "\" src=\"" + this.SkinFolderComplete + "PageFirstDis.gif\" onmousemove=\"dg.MvPgBt(this);\" onmouseout=\"dg.OuPgBt(this);\" style=\"display:block;\" width=\"" + this.BarImagesWidth.ToString() + "\" height=\"" + this.BarImagesHeight.ToString() + "\" alt=\"" + lcl_ATitle + "\"/>");
								}
								lcl_Cells.Append("</td>");
								break;
							}
							
							case "pageprev":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarButtonTD\" style=\"width:1%;\" onclick=\"dg.nvtp('Pp');\" title=\"" + lcl_ATitle + "\">");
								if(this.SkinFolder == "")
								{
									lcl_Cells.Append("&nbsp;&lt;&nbsp;");
								}
								else
								{
									lcl_Cells.Append("<img id=\"" + this.DataGridIDCRC + "_" + "PgP" + "\" src=\"" + this.SkinFolderComplete + "PagePrevDis.gif\" onmousemove=\"dg.MvPgBt(this);\" onmouseout=\"dg.OuPgBt(this);\" style=\"display:block;\" width=\"" + this.BarImagesWidth.ToString() + "\" height=\"" + this.BarImagesHeight.ToString() + "\" alt=\"" + lcl_ATitle + "\"/>");
								}
								lcl_Cells.Append("</td>");
								break;
							}
							
							case "pagenext":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarButtonTD\" style=\"width:1%;\" onclick=\"dg.nvtp('Np');\" title=\"" + lcl_ATitle + "\">");
								if(this.SkinFolder == "")
								{
									lcl_Cells.Append("&nbsp;&gt;&nbsp;");
								}
								else
								{
									lcl_Cells.Append("<img id=\"" + this.DataGridIDCRC + "_" + "PgN" + "\" src=\"" + this.SkinFolderComplete + "PageNextDis.gif\" onmousemove=\"dg.MvPgBt(this);\" onmouseout=\"dg.OuPgBt(this);\" style=\"display:block;\" width=\"" + this.BarImagesWidth.ToString() + "\" height=\"" + this.BarImagesHeight.ToString() + "\" alt=\"" + lcl_ATitle + "\"/>");
								}
								lcl_Cells.Append("</td>");
								break;
							}
							
							case "pagelast":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarButtonTD\" style=\"width:1%;\" onclick=\"dg.nvtp('Lp');\" title=\"" + lcl_ATitle + "\">");
								if(this.SkinFolder == "")
								{
									lcl_Cells.Append("&nbsp;&gt;&gt;&nbsp;");
								}
								else
								{
									lcl_Cells.Append("<img id=\"" + this.DataGridIDCRC + "_" + "PgL" + "\" src=\"" + this.SkinFolderComplete + "PageLastDis.gif\" onmousemove=\"dg.MvPgBt(this);\" onmouseout=\"dg.OuPgBt(this);\" style=\"display:block;\" width=\"" + this.BarImagesWidth.ToString() + "\" height=\"" + this.BarImagesHeight.ToString() + "\" alt=\"" + lcl_ATitle + "\"/>");
								}
								lcl_Cells.Append("</td>");
								break;
							}
							
							case "rownew":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								lcl_Cells.Append("<td class=\"" + this.CSSClassesPrefix + "GridBarButtonTD\" style=\"width:1%;\" onclick=\"dg.OpenFormForInsert();\" title=\"" + lcl_ATitle + "\">");
								if(this.SkinFolder == "")
								{
									lcl_Cells.Append("&nbsp;&gt;+&nbsp;");
								}
								else
								{
									lcl_Cells.Append("<img id=\"" + this.DataGridIDCRC + "_" + "RwN" + "\" src=\"" + this.SkinFolderComplete + "RowNew.gif\" onmousemove=\"dg.MvPgBt(this);\" onmouseout=\"dg.OuPgBt(this);\" style=\"display:block;\" width=\"" + this.BarImagesWidth.ToString() + "\" height=\"" + this.BarImagesHeight.ToString() + "\" alt=\"" + lcl_ATitle + "\"/>");
								}
								lcl_Cells.Append("</td>");
								break;
							}
						}
					}
				}
				
				// INFO
				if(node.Name.ToLower() == "info")
				{
					lcl_Attr = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Data");
					if(lcl_Attr != null)
					{
						lcl_AttrValue = lcl_Attr.Value.ToLower();
						
						switch(lcl_AttrValue)
						{
							case "pages":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								// The Info node's inner XML becomes the pager template sent to the
								// client; the cell itself starts as &nbsp;, and its $UniqueID$ id
								// is filled in by BuildGridHtml.
								this.NumPagesTemplate = node.InnerXml.Trim();
								lcl_Cells.Append("<td id=\"$UniqueID$_PgrPgsTd\" class=\"" + this.CSSClassesPrefix + "GridBarPagesTD\" style=\"white-space:nowrap;cursor:default;width:1%;\" title=\"" + lcl_ATitle + "\">&nbsp;</td>");
								break;
							}
							
							case "rows":
							{
								lcl_ATitle = "";
								lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
								if(lcl_Title_Att != null)
								{
									lcl_ATitle = lcl_Title_Att.Value;
								}
								this.NumRowsTemplate = node.InnerXml.Trim();
								lcl_Cells.Append("<td id=\"$UniqueID$_PgrItsTd\" class=\"" + this.CSSClassesPrefix + "GridBarRowsTD\" style=\"white-space:nowrap;cursor:default;width:1%;\" title=\"" + lcl_ATitle + "\">&nbsp;</td>");
								break;
							}
						}
					}
				}
				
				// StatusBar
				if(node.Name.ToLower() == "statusbar")
				{
					lcl_ATitle = "";
					lcl_Title_Att = (System.Xml.XmlAttribute)node.Attributes.GetNamedItem("Title");
					if(lcl_Title_Att != null)
					{
						lcl_ATitle = lcl_Title_Att.Value;
					}
					lcl_Cells.Append("<td id=\"$UniqueID$_PgrStBrTd\" class=\"" + this.CSSClassesPrefix + "GridBarStatusBarTD\" style=\"white-space:nowrap;cursor:default;width:99%;\" title=\"" + lcl_ATitle + "\">&nbsp;</td>");
					
					lcl_StatBarEnabled = true;
				}
				
				// Separator
				if(node.Name.ToLower() == "separator")
				{
					lcl_Cells.Append("<td style=\"width:1px;\" class=\"" + this.CSSClassesPrefix + "GridBarSeparatorTD\"><table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr><td style=\"width:1px;height:1px;\"></td></tr></table></td>");
				}
			}
			
			// With no StatusBar node, a 99%-wide filler cell keeps the buttons packed to the left;
			// a 1% cell always closes the row.
			if(!lcl_StatBarEnabled)
			{
				lcl_Cells.Append("<td style=\"white-space:nowrap;cursor:default;width:99%;\">&nbsp;</td>");
			}
			lcl_Cells.Append("<td style=\"width:1%;\">&nbsp;</td>");
			
			return lcl_Cells.ToString();
		}
		
		/// <summary>
		/// Loads the custom template when BottomBar.Template is set, otherwise the embedded
		/// TmplBtmBar.xml, then reads the status-bar texts. Any load failure records a message and
		/// leaves the document null.
		/// </summary>
		private void LoadBottomBarTemplate()
		{
			string lcl_Template = "";

			if(this.BottomBarStructureXMLDoc == null)
			{
				this.BottomBarStructureXMLDoc = new XmlDocument();
				// A null XmlResolver stops LoadXml from fetching external DTDs or entities named
				// in the template.
				this.BottomBarStructureXMLDoc.XmlResolver = null;
			}

			// In Lite mode with an encoded resource, a custom template is dropped and replaced by
			// the embedded one, and ER:0011 is recorded.
			if(this.myCharEncoder.IsCharEncoded && this.Lite && this.BottomBar.Template != "")
			{
				this.myMessagesHeap.Add("ER:0011", "Template", "BottomBar");
				this.BottomBar.Template = "";
			}
			
			if(this.BottomBar.Template != "")
			{
				try
				{
					bool lcl_TemplateRead = true;
					try
					{
						lcl_Template = RensaNex.GetTextFileFromURL(this.BottomBar.Template);
					}
					catch{this.myMessagesHeap.Add("ER:0002", this.BottomBar.Template);lcl_TemplateRead = false;}
					if(lcl_TemplateRead)
					{
						// Whitespace and comments are removed before parsing, so the template can
						// be indented freely.
						lcl_Template = RensaNex.ClearTemplateCode(lcl_Template);
	
						this.BottomBarStructureXMLDoc.LoadXml(lcl_Template);
					}
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:0001", Ex.Message);
					this.BottomBarStructureXMLDoc = null;
				}
			}
			else
			{
				this.myResource.ResourceName = "TmplBtmBar.xml";
				lcl_Template = this.myResource.GetTxtResource();
				
				try
				{
					this.BottomBarStructureXMLDoc.LoadXml(lcl_Template);
					if(this.myCharEncoder.IsCharEncoded && this.Lite)
					{
						System.Xml.XmlNode lcl_RowNewBtn = null;
						// The embedded template loses its RowNew button in Lite mode.
						lcl_RowNewBtn = this.BottomBarStructureXMLDoc.SelectSingleNode("//" + "Button[@Action='RowNew']");
						if(lcl_RowNewBtn != null)
						{
							lcl_RowNewBtn.ParentNode.RemoveChild(lcl_RowNewBtn);
						}
					}
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:0001", Ex.Message);
					this.BottomBarStructureXMLDoc = null;
				}
			}
			
			try
			{
				// When the document is null this throws, and the catch keeps the defaults; each
				// StatusBar attribute present overrides one default text.
				System.Xml.XmlNode lcl_StatusBar	= this.BottomBarStructureXMLDoc.SelectSingleNode("//" + "BottomBar" + "/StatusBar");
				if(lcl_StatusBar != null)
				{
					System.Xml.XmlAttribute lcl_Msg = null;
					lcl_Msg			= (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgReady");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgReady		= lcl_Msg.Value;
					}
					lcl_Msg			= (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgLoading");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgLoading	= lcl_Msg.Value;
					}
					lcl_Msg			= (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgInserting");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgInserting	= lcl_Msg.Value;
					}
					lcl_Msg			= (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgUpdating");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgUpdating	= lcl_Msg.Value;
					}
					lcl_Msg			= (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgDeleting");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgDeleting	= lcl_Msg.Value;
					}
					lcl_Msg = (System.Xml.XmlAttribute)lcl_StatusBar.Attributes.GetNamedItem("MsgNoRecords");
					if(lcl_Msg != null)
					{
						this.BtmTlbMsgNoRecords	= lcl_Msg.Value;
					}
				}
			}
			catch{this.BottomBarStructureXMLDoc = null;}
		}
		
		private string GetClientScript()
		{
			string lcl_Script = "";
			// ExternalFile emits nothing, so the page must reference the client library itself;
			// the version-check script alerts when it is missing.
			if(this.ClientScriptSource == ClientScriptSourceValues.ExternalFile)
			{
				return lcl_Script;
			}
			
			this.myResource.ResourceName = _JSFile;
			lcl_Script += this.myResource.GetTxtResource();
			
			WrapInScriptTag(ref lcl_Script);
			
			return lcl_Script;
		}

		/// <summary>
		/// Emits a JavaScript constructor named "&lt;hash&gt;LCn" and an instance "&lt;hash&gt;L"
		/// that holds this grid's settings, pager and status texts, column rules, the current
		/// page's rows and image preloads for the client library.
		/// </summary>
		private string BuildClientConfig()
		{
			StringBuilder lcl_Script		= new StringBuilder();
			string lcl_Result				= "";

			lcl_Script.Append("var " + this.DataGridIDCRC + "L=new " + this.DataGridIDCRC + "LCn()\r\n");
			lcl_Script.Append("function " + this.DataGridIDCRC + "LCn()\r\n");
			lcl_Script.Append("{\r\n");
			lcl_Script.Append("this.id='" + this.ID + "';\r\n");
			lcl_Script.Append("this.uid='" + this.DataGridID + "';\r\n");
			lcl_Script.Append("this.sfu='" + this.SkinFolderComplete + "';\r\n");
			lcl_Script.Append("this.ccp='" + this.CSSClassesPrefix + "';\r\n");
			if(this.WarningsEnabled)
			{
				lcl_Script.Append("this.wen='" + this.WarningsEnabled.ToString().ToLower() + "';\r\n");
			}
			lcl_Script.Append("this.hght='" + this.Height.ToString() + "';\r\n");

			if(this.AutoResize == AutoResizeValues.Width)
			{
				lcl_Script.Append("this.aursz='w';\r\n");
			}
			if(this.AutoResize == AutoResizeValues.Height)
			{
				lcl_Script.Append("this.aursz='h';\r\n");
			}
			if(this.AutoResize == AutoResizeValues.WidthAndHeight)
			{
				lcl_Script.Append("this.aursz='wh';\r\n");
			}
			
			// The query string is JavaScript-encoded; the confirm, pager and status texts below
			// only have single quotes escaped.
			lcl_Script.Append("this.qstr='" + System.Web.HttpUtility.JavaScriptStringEncode(this._QueryString) + "';\r\n");
			if(this.ConfirmTextInsert != "")
			{
				lcl_Script.Append("this.cnfIns='" + this.ConfirmTextInsert.Replace("'", "\\'") + "';\r\n");
			}
			if(this.ConfirmTextUpdate != "")
			{
				lcl_Script.Append("this.cnfUpd='" + this.ConfirmTextUpdate.Replace("'", "\\'") + "';\r\n");
			}
			if(this.ConfirmTextDelete != "")
			{
				lcl_Script.Append("this.cnfDlt='" + this.ConfirmTextDelete.Replace("'", "\\'") + "';\r\n");
			}
			if(this.AutoPostBackOnSelect)
			{
				lcl_Script.Append("this.AtPBSel='true';\r\n");
			}
			if(this.ClientSideOnSelect != "")
			{
				lcl_Script.Append("this.ClSel='" + this.ClientSideOnSelect + "';\r\n");
			}
			if(this.ClientSideOnPage != "")
			{
				lcl_Script.Append("this.ClPg='" + this.ClientSideOnPage + "';\r\n");
			}
			lcl_Script.Append("this.ppgps='" + this.NumPagesTemplate.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.ppgits='" + this.NumRowsTemplate.Replace("'", "\\'") + "';\r\n");
			
			// Rows per page and total row count, from which the client works out page numbers and
			// the "Rows x to y" text.
			lcl_Script.Append("this.rwsop=" + this.PageSize.ToString() + ";\r\n");
			lcl_Script.Append("this.rwsit=" + this.Rows.Count.ToString() + ";\r\n");
			// Comma-wrapped list of column hashes, for example ",cl5E6F7A8B,", so a column can be
			// found by searching for ",hash,".
			lcl_Script.Append("this.cnrsz=',");	// Columns which cannot be resized
			for(int i = 0; i < this.Columns.Count; i++)
			{
				if(!this.Columns[i].Resizable)
				{
					lcl_Script.Append(ComputeHashId(this.Columns[i].ColumnName, CRC_PREF_COLUMN) + ",");
				}
			}
			lcl_Script.Append("';\r\n");
			lcl_Script.Append("this.cnsrt=',");	// Columns which cannot be sorted
			for(int i = 0; i < this.Columns.Count; i++)
			{
				if(!this.Columns[i].Sortable)
				{
					lcl_Script.Append(ComputeHashId(this.Columns[i].ColumnName, CRC_PREF_COLUMN) + ",");
				}
			}
			lcl_Script.Append("';\r\n");
			lcl_Script.Append("this.PKs='';\r\n");
			
			// The array has PageCount + 1 slots so pages are 1-based. Only the current page is
			// filled here; the client fetches the others with GtRws callbacks.
			lcl_Script.Append("this.Pg=new Array(" + (this._PageCount + 1).ToString() + ");");
			string lcl_Report = "";
			for(int i = 1; i <= this._PageCount; i++)
			{
				lcl_Report = "";
				if(this.vs_PageNumber == i)
				{
					try
					{
						lcl_Report = this.GetPageData(i);
					}
					catch(Exception Ex)
					{
						// A failed page build records ER:0018, which makes BuildOutput show the
						// message table instead of the grid.
						this.myMessagesHeap.Add("ER:0018", Ex.Message);
					}
					
					lcl_Script.Append("this.Pg[" + i + "]='" + lcl_Report + "';");
				}
			}
			
			string lcl_Widths = "";
			// Posted widths are reused as quoted array items: "120,80" becomes "'120','80'" after
			// single quotes are removed and the text is JavaScript-encoded.
			if(this.vs_ColumnWidths != ",")
			{
				lcl_Widths = "'" + System.Web.HttpUtility.JavaScriptStringEncode(this.vs_ColumnWidths.Replace("'", "")).Replace(",", "','") + "'";
			}
			else
			{
				lcl_Widths = this.GetColumnWidths();
			}
			lcl_Script.Append("this.wds=new Array(" + lcl_Widths + ");\r\n");
			lcl_Script.Append("this.cccs=new Array(" + this.Columns.CountVisible + ");\r\n");
			for(int i = 0; i < this.Columns.Count; i++)
			{
				if(this.Columns[i].CssClass != "")
				{
					lcl_Script.Append("this.cccs[" + i + "]='" + this.CSSClassesPrefix + this.Columns[i].CssClass + "';\r\n");
				}
			}
			
			lcl_Script.Append("this.SortImgWidth=" + this.SortImagesWidth.ToString() + ";this.SortImgHeight=" + this.SortImagesHeight.ToString() + ";\r\n");
			// Images are preloaded only for variants that DetectBarImages found; RowNew has no
			// disabled variant.
			if(this.SkinFolder != "")
			{
				lcl_Script.Append("this.SortAsc=new Image();this.SortAsc.src=this.sfu+'SortAsc.gif';\r\n");
				lcl_Script.Append("this.SortDesc=new Image();this.SortDesc.src=this.sfu+'SortDesc.gif';\r\n");
				if(this.BarImagesMain)	lcl_Script.Append("this.PgF=new Image();this.PgF.src=this.sfu+'PageFirst.gif';\r\n");
				if(this.BarImagesDis)	lcl_Script.Append("this.PgFd=new Image();this.PgFd.src=this.sfu+'PageFirstDis.gif';\r\n");
				if(this.BarImagesOver)	lcl_Script.Append("this.PgFo=new Image();this.PgFo.src=this.sfu+'PageFirstOver.gif';\r\n");
				if(this.BarImagesMain)	lcl_Script.Append("this.PgP=new Image();this.PgP.src=this.sfu+'PagePrev.gif';\r\n");
				if(this.BarImagesDis)	lcl_Script.Append("this.PgPd=new Image();this.PgPd.src=this.sfu+'PagePrevDis.gif';\r\n");
				if(this.BarImagesOver)	lcl_Script.Append("this.PgPo=new Image();this.PgPo.src=this.sfu+'PagePrevOver.gif';\r\n");
				if(this.BarImagesMain)	lcl_Script.Append("this.PgN=new Image();this.PgN.src=this.sfu+'PageNext.gif';\r\n");
				if(this.BarImagesDis)	lcl_Script.Append("this.PgNd=new Image();this.PgNd.src=this.sfu+'PageNextDis.gif';\r\n");
				if(this.BarImagesOver)	lcl_Script.Append("this.PgNo=new Image();this.PgNo.src=this.sfu+'PageNextOver.gif';\r\n");
				if(this.BarImagesMain)	lcl_Script.Append("this.PgL=new Image();this.PgL.src=this.sfu+'PageLast.gif';\r\n");
				if(this.BarImagesDis)	lcl_Script.Append("this.PgLd=new Image();this.PgLd.src=this.sfu+'PageLastDis.gif';\r\n");
				if(this.BarImagesOver)	lcl_Script.Append("this.PgLo=new Image();this.PgLo.src=this.sfu+'PageLastOver.gif';\r\n");
				if(this.BarImagesMain)	lcl_Script.Append("this.RwN=new Image();this.RwN.src=this.sfu+'RowNew.gif';\r\n");
				if(this.BarImagesOver)	lcl_Script.Append("this.RwNo=new Image();this.RwNo.src=this.sfu+'RowNewOver.gif';\r\n");
			}
			
			lcl_Script.Append("this.ascmc=0;\r\n");
			
			lcl_Script.Append("this.BrMsgRd='" + this.BtmTlbMsgReady.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.BrMsgLd='" + this.BtmTlbMsgLoading.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.BrMsgIn='" + this.BtmTlbMsgInserting.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.BrMsgUp='" + this.BtmTlbMsgUpdating.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.BrMsgDl='" + this.BtmTlbMsgDeleting.Replace("'", "\\'") + "';\r\n");
			lcl_Script.Append("this.BrMsgNR='" + this.BtmTlbMsgNoRecords.Replace("'", "\\'") + "';\r\n");
			
			lcl_Script.Append("}\r\n");
			
			lcl_Result = lcl_Script.ToString();
			WrapInScriptTag(ref lcl_Result);
			return lcl_Result;
		}

		/// <summary>
		/// The HTML comment markers inside the script tag follow the usual pattern for hiding
		/// script text from browsers that do not run scripts.
		/// </summary>
		private void WrapInScriptTag(ref string Script)
		{
			string lcl_Open		="\r\n<script type=\"text/javascript\">\r\n<!--\r\n";
			string lcl_Close	="\r\n// -->\r\n</script>\r\n";
			Script			= lcl_Open + Script + lcl_Close;
		}

		/// <summary>
		/// Returns quoted widths for visible columns, for example "'104','104','104','108'": an
		/// explicit Width when set, else an even share from GetDefaultColumnWidth. Width.Value must
		/// be a whole number, or int.Parse throws.
		/// </summary>
		private string GetColumnWidths()
		{
			if(this.Columns.Count < 1)
			{
				return "";
			}
			if(this.Columns.CountVisible == 0)
			{
				return "";
			}
			
			string lcl_Widths		= "";
			int lcl_VisibleIndex	= 0;
			for(int i = 0; i < this.Columns.Count; i++)
			{
				// In Lite mode with an encoded resource, every column is made visible, matching
				// the header built by BuildGridHtml.
				if(this.myCharEncoder.IsCharEncoded && this.Lite)
				{
					this.Columns[i].Visible = true;
				}
				
				if(this.Columns[i].Visible)
				{
					string lcl_Width	= "";
					if(this.Columns[i].Width != Unit.Empty)
					{
						lcl_Width = int.Parse(this.Columns[i].Width.Value.ToString()).ToString();
					}
					else
					{
						lcl_Width = this.GetDefaultColumnWidth(lcl_VisibleIndex).ToString();
					}
					lcl_Widths = lcl_Widths + ",'" + lcl_Width + "'";
					lcl_VisibleIndex += 1;
				}
			}
			// Drops the leading comma added before the first item.
			lcl_Widths = lcl_Widths.Substring(1);
			
			return lcl_Widths;
		}

		/// <summary>
		/// Splits the grid width evenly: width 420 over 4 visible columns gives ceil(105) - 1 = 104
		/// for each column. The last column takes the remainder, 420 - 104 * 3 = 108, so the total
		/// matches the grid. Both values are clamped to GridColumn's minimum and maximum.
		/// </summary>
		private int GetDefaultColumnWidth(int Index)
		{
			int lcl_Width = 0;
			if(this.Columns.CountVisible < 1)
			{
				return lcl_Width;
			}
			
			int lcl_Count = this.Columns.CountVisible;
			lcl_Width = int.Parse(System.Math.Ceiling(this.Width.Value / lcl_Count).ToString()) - 1;
			if(lcl_Width < GridColumn.COLUMN_WIDTH_MIN)	{lcl_Width = GridColumn.COLUMN_WIDTH_MIN;}
			if(lcl_Width > GridColumn.COLUMN_WIDTH_MAX){lcl_Width = GridColumn.COLUMN_WIDTH_MAX;}
			if(Index == (lcl_Count - 1))
			{
				lcl_Width = int.Parse(this.Width.Value.ToString()) - (lcl_Width * (lcl_Count - 1));
				if(lcl_Width < GridColumn.COLUMN_WIDTH_MIN)	{lcl_Width = GridColumn.COLUMN_WIDTH_MIN;}
				if(lcl_Width > GridColumn.COLUMN_WIDTH_MAX){lcl_Width = GridColumn.COLUMN_WIDTH_MAX;}
			}

			return lcl_Width;
		}
		
		/// <summary>
		/// Reverses the column hash by hashing each column name in turn; returns "" when nothing
		/// matches, which ApplySorting treats as no sort.
		/// </summary>
		private string FindColumnNameByHash(string CRC)
		{
			string lcl_Found	= "";
			string lcl_Name		= "";

			for(int i = 0; i < this.Columns.Count; i++)
			{
				lcl_Name = this.Columns[i].ColumnName;
				if(ComputeHashId(lcl_Name, CRC_PREF_COLUMN) == CRC)
				{
					lcl_Found = lcl_Name;
					break;
				}
			}
			
			return lcl_Found;
		}
		
		/// <summary>
		/// DBNull gives "". Strings go through string.Format, so FormatString must contain {0};
		/// bool ignores FormatString; the listed numeric types, DateTime and Guid use
		/// ToString(format, provider); any other type gives "". A value whose runtime type differs
		/// from FormatType fails the cast and is rethrown as a "not recognized" exception.
		/// </summary>
		private string FormatCellValue(object CellValue, System.Type FormatType, string FormatString, System.IFormatProvider FormatProvider)
		{
			string lcl_Text = "";
			
			if(CellValue == DBNull.Value)
			{
				return "";
			}
			
			try
			{
				if(FormatType == typeof(string))
				{
					lcl_Text = string.Format(FormatString, CellValue.ToString());
					return lcl_Text;
				}
				if(FormatType == typeof(bool))
				{
					lcl_Text = ((bool)CellValue).ToString(FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(DateTime))
				{
					lcl_Text = ((DateTime)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(decimal))
				{
					lcl_Text = ((decimal)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(short))
				{
					lcl_Text = ((short)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(int))
				{
					lcl_Text = ((int)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(byte))
				{
					lcl_Text = ((byte)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(long))
				{
					lcl_Text = ((long)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(float))
				{
					lcl_Text = ((float)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(double))
				{
					lcl_Text = ((double)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
				if(FormatType == typeof(Guid))
				{
					lcl_Text = ((Guid)CellValue).ToString(FormatString, FormatProvider);
					return lcl_Text;
				}
			}
			catch(Exception Ex)
			{
				throw new Exception("The value was not recognized as a valid '" + FormatType.ToString() + "'. " + Ex.Message);
			}
			
			return lcl_Text;
		}

		/// <summary>
		/// For example, 45 rows with PageSize 20 gives ceil(2.25) = 3 pages, 20 rows gives 1 page,
		/// and 0 rows gives 0 pages.
		/// </summary>
		private void CalculatePageCount()
		{
			if(this._DataView == null)
			{
				this._PageCount = 0;
				return;
			}
			
			if(this.Rows.Count == 0)
			{
				this._PageCount = 0;
				return;
			}
			if(this.Rows.Count <= this.PageSize)
			{
				this._PageCount = 1;
				return;
			}
			if(this.Rows.Count > this.PageSize)
			{
				double lcl_PageCount = 0;
				lcl_PageCount = System.Math.Ceiling(((double)this.Rows.Count) / ((double)this.PageSize));
				this._PageCount = int.Parse(lcl_PageCount.ToString());
				return;
			}
		}

		/// <summary>
		/// Serializes one page for the client. Each row is written as "&lt;tr
		/// id=\"&lt;grid&gt;_rw&lt;rowhash&gt;\"&gt;{", then "[css class]{text}" for each visible
		/// column, then "}". With a key field and ClientSideOnSelect set, "$$&amp;&amp;##" plus
		/// "hash=key;" pairs follow. Page 3 with PageSize 20 and 45 rows covers indexes 40 to 44.
		/// </summary>
		private string GetPageData(int Page)
		{
			string lcl_Result		= "";
			int StartIndex	= 0;
			int LastIndex	= 0;
			StringBuilder lcl_Rows	= null;
			
			string lcl_KeyValue		= "";
			string lcl_Pattern		= "";
			
			if(this._DataView == null) 
			{
				return lcl_Result;
			}
			
			if(this.Rows.Count == 0) 
			{
				return lcl_Result;
			}
			
			if(this.Columns.Count == 0 || this.Columns.CountVisible == 0) 
			{
				return lcl_Result;
			}
		
			lcl_Rows			= new StringBuilder();

			StartIndex		= (((Page - 1) * this.PageSize));
			LastIndex		= ((Page * this.PageSize));
			if(LastIndex > this.Rows.Count)
			{
				LastIndex = this.Rows.Count;
			}
			
			string lcl_RowHash = "";
			string lcl_KeyData = "";
			for(int i = StartIndex; i < LastIndex; i++)
			{
				lcl_RowHash = this.Rows[i].RowID;
				if(this.KeyFieldName != "")
				{
					// With a key field, the row hash comes from the key value, so ids stay stable
					// across sorting; without one, RowID is used as is.
					lcl_KeyValue = this.Rows[i].Cells[this.KeyFieldName].Value.ToString();
					lcl_RowHash = HashRowId(lcl_KeyValue);
					
					if(this.ClientSideOnSelect != "")
					{
						lcl_Pattern = "\r";
						lcl_KeyValue = Regex.Replace(lcl_KeyValue, lcl_Pattern, "");
						lcl_Pattern = "\n";
						lcl_KeyValue = Regex.Replace(lcl_KeyValue, lcl_Pattern, "");
						lcl_Pattern = "\t";
						lcl_KeyValue = Regex.Replace(lcl_KeyValue, lcl_Pattern, "");
						// ";", "=", "'" and "\" in key values are replaced by %FA0, %FB0, %FC0 and
						// %FD0 so they cannot break the "hash=value;" list.
						lcl_KeyValue = lcl_KeyValue.Replace(";", "%FA0");
						lcl_KeyValue = lcl_KeyValue.Replace("=", "%FB0");
						lcl_KeyValue = lcl_KeyValue.Replace("'", "%FC0");
						lcl_KeyValue = lcl_KeyValue.Replace("\\", "%FD0");
	
						lcl_KeyData = lcl_KeyData + lcl_RowHash + "=" + lcl_KeyValue + ";";
					}
				}
				lcl_Rows.Append("<tr id=\"" + this.DataGridIDCRC + "_" + "rw" + lcl_RowHash + "\">" + "{");
				
				GridCell cell		= null;
				object value		= string.Empty;
	
				// Every column's value, visible or hidden, is stored by name so a template can
				// refer to any column as $Name$.
				System.Collections.Hashtable tbl = new System.Collections.Hashtable();
				for(int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
				{
					cell	= Rows[i].Cells[colIndex];
					value	= string.Empty;
					if(cell != null)
					{
						value = cell.Value;
					}
					tbl.Add(Columns[colIndex].ColumnName, value);
				}

				for(int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
				{
					if(this.myCharEncoder.IsCharEncoded && this.Lite)
					{
						this.Columns[colIndex].Visible = true;
					}
					
					if(this.Columns[colIndex].Visible)
					{
						if(this.Columns[colIndex].CssClass != "")
						{
							lcl_Rows.Append(this.CSSClassesPrefix);
							lcl_Rows.Append(this.Columns[colIndex].CssClass);
						}
						lcl_Rows.Append("{");

						string lcl_CellText = "";
						lcl_CellText = tbl[this.Columns[colIndex].ColumnName].ToString();
						// FormatString_Template formats the value and then applies the template.
						// Template_FormatString applies the template first, stores the text back
						// into the cell's Value, converts it to the original type with
						// Convert.ChangeType and then formats it, so the template output must
						// parse as that type.
						if(this.Columns[colIndex].FormatOrder == GridColumn.FormatOrderValues.FormatString_Template)
						{
							lcl_CellText = FormatCell(tbl[this.Columns[colIndex].ColumnName], this.Columns[colIndex]);
							if(this.Columns[colIndex].Template != "")
							{
								lcl_CellText = ApplyTemplate(lcl_CellText, lcl_RowHash, this.Columns[colIndex], tbl);
							}
						}
						if(this.Columns[colIndex].FormatOrder == GridColumn.FormatOrderValues.Template_FormatString)
						{
							if(this.Columns[colIndex].Template != "")
							{
								lcl_CellText = ApplyTemplate(lcl_CellText, lcl_RowHash, this.Columns[colIndex], tbl);
							}
							GridCell lcl_Cell = this.Rows[i].Cells[colIndex];
							System.Type lcl_CellType = lcl_Cell.Value.GetType();
							lcl_Cell.Value = lcl_CellText;
							object lcl_Converted = Convert.ChangeType(lcl_Cell.Value, lcl_CellType);
							lcl_CellText = FormatCell(lcl_Converted, this.Columns[colIndex]);
						}
						
						// "'", "\", "{" and "}" become %5a, %5b, %7b and %7d because braces
						// delimit cells and the page travels inside a single-quoted JavaScript
						// string.
						lcl_CellText = lcl_CellText.Replace("'", "%5a").Replace("\\", "%5b").Replace("{", "%7b").Replace("}", "%7d");
						// Line breaks are normalized to CRLF and then turned into <br/>, and each
						// tab becomes two &nbsp;.
						lcl_Pattern = "\r\n";
						lcl_CellText = Regex.Replace(lcl_CellText, lcl_Pattern, "\n");
						lcl_Pattern = "\n";
						lcl_CellText = Regex.Replace(lcl_CellText, lcl_Pattern, "\r\n");
						lcl_Pattern = "\r\n";
						lcl_CellText = Regex.Replace(lcl_CellText, lcl_Pattern, "<br/>");
						lcl_Pattern = "\t";
						lcl_CellText = Regex.Replace(lcl_CellText, lcl_Pattern, "&nbsp;&nbsp;");
						
						lcl_Rows.Append(lcl_CellText);
						lcl_Rows.Append("}");
					}
				}
				
				lcl_Rows.Append("}");
			}
			lcl_Result = lcl_Rows.ToString();
			if(lcl_KeyData != "")
			{
				lcl_Result = lcl_Result + "$$&&##" + lcl_KeyData;
			}
			
			return lcl_Result;
		}

		/// <summary>
		/// Without a FormatString, the raw ToString text is returned. With one, the formatted text
		/// is HTML-encoded; a formatting failure keeps the raw text and records ER:0016.
		/// </summary>
		private string FormatCell(object CellValue, GridColumn Column)
		{
			string lcl_Text = string.Empty;
			if (CellValue != null)
				lcl_Text = CellValue.ToString();

			if(Column.FormatString != "")
			{
				try
				{
					lcl_Text = FormatCellValue(CellValue, Column.FormatType, Column.FormatString, Column.FormatProvider);
					lcl_Text = System.Web.HttpContext.Current.Server.HtmlEncode(lcl_Text);
				}
				catch(Exception Ex)
				{
					this.myMessagesHeap.Add("ER:0016", Ex.Message);
				}
			}
			
			return lcl_Text;
		}
			
		/// <summary>
		/// The template file is read once per column and cached in TemplateCode after
		/// ClearTemplateCode. Every "$" in a substituted value is doubled because Regex.Replace
		/// treats "$" in replacement text as a group reference.
		/// </summary>
		private string ApplyTemplate(string CellText, string RowID, GridColumn Column, System.Collections.Hashtable myCells)
		{
			string lcl_Result	= CellText;
			
			if(Column.TemplateCode == "")
			{
				string lcl_Code = "";
				try
				{
					lcl_Code = RensaNex.GetTextFileFromURL(Column.Template);
				}
				catch(Exception Ex)
				{
					throw new Exception("Unable to open the column's template file '" + Column.Template + "'. Exception Details: " + Ex.Message);
				}
				lcl_Code = RensaNex.ClearTemplateCode(lcl_Code);
				Column.TemplateCode = lcl_Code;
			}
			
			if(Column.TemplateCode != "")
			{
				try
				{
					string lcl_TemplateCode = Column.TemplateCode;
					
					lcl_TemplateCode = Regex.Replace(lcl_TemplateCode, @"\$RowID\$", RowID);
					lcl_TemplateCode = Regex.Replace(lcl_TemplateCode, @"\$CellValue\$", CellText.Replace("$", "$$"));
					// "~" in the template becomes the application path, so "~/img/a.gif" turns
					// into "/app/img/a.gif", or "/img/a.gif" for a root application.
					lcl_TemplateCode = Regex.Replace(lcl_TemplateCode, @"\~", this._ApplicationPath);
					
					System.Collections.IDictionaryEnumerator lcl_Cells = myCells.GetEnumerator();
					while(lcl_Cells.MoveNext())
					{
						lcl_TemplateCode = Regex.Replace(lcl_TemplateCode, @"\$" + Regex.Escape(lcl_Cells.Key.ToString()) + @"\$", lcl_Cells.Value.ToString().Replace("$", "$$"));
					}
					
					// Templates containing "<xsl:template" are run as XSLT; any other template is
					// used as plain text.
					if(lcl_TemplateCode.IndexOf("<xsl:template") > -1)
					{
						lcl_Result = TransformTemplate(lcl_TemplateCode);
					}
					else
					{
						lcl_Result = lcl_TemplateCode;
					}
				}
				catch(Exception Ex)
				{
					throw new Exception("The column template code is incorrect. " + Ex.Message);
				}
			}

			return lcl_Result;
		}
		
		/// <summary>
		/// Wraps the template in a stylesheet whose root rule calls a template named "Main", so XSL
		/// column templates must define &lt;xsl:template name="Main"&gt;. The stylesheet is applied
		/// to an empty &lt;root/&gt; document, and the XML declaration is stripped from the output.
		/// </summary>
		private string TransformTemplate(string TemplateCode)
		{
			string lcl_Text = "";
			
			string Root	= "";
			
			XslTransform myXslt			= new XslTransform();
			XmlDocument myDummyXml			= new XmlDocument();
			XmlDocument myXsl				= new XmlDocument();
			myXsl.XmlResolver				= null;
			StringWriter lcl_Writer			= new StringWriter();
			
			try
			{
				myDummyXml.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><root/>");
				
				Root = "<xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\"><xsl:template match=\"/root\"><xsl:call-template name=\"Main\"/></xsl:template>" + TemplateCode + "</xsl:stylesheet>";
				
				myXsl.LoadXml(Root);
				
				myXslt.Load(myXsl, null, null);
				myXslt.Transform(myDummyXml, null, lcl_Writer, null);
				lcl_Text = lcl_Writer.ToString();
			}
			catch(Exception Ex)
			{
				throw new Exception(Ex.Message);
			}
			finally
			{
				lcl_Writer.Close();
			}
			
			lcl_Text = Regex.Replace(lcl_Text, @"<\?xml[^>]*>", "");
			
			return lcl_Text;
		}

		/// <summary>
		/// CSSSource Page emits nothing. Otherwise the embedded default CSS is used without a skin
		/// folder, or the skin folder's CSSStyle.CSS with one; the text is cleaned, prefixed and
		/// wrapped in a style tag. A read failure records a message and returns "".
		/// </summary>
		private string GetStyleBlock()
		{
			string lcl_Style = "";
			if(this.CSSSource == CSSSourceValues.Page)
			{
				return "";
			}
			
			if(this.CSSSource == CSSSourceValues.SkinFolder)
			{
				if(this.SkinFolder == "")
				{
					try
					{
						this.myResource.ResourceName = _DefaultCSSFileName;
						lcl_Style = this.myResource.GetTxtResource();
					}
					catch
					{
						this.myMessagesHeap.Add("ER:1014");
						return lcl_Style;
					}
				}

				if(this.SkinFolder != "")
				{
					string lcl_CssUrl		= this.SkinFolderComplete + "CSSStyle.CSS";
					try
					{
						lcl_Style = RensaNex.GetTextFileFromURL(lcl_CssUrl);
					}
					catch
					{
						this.myMessagesHeap.Add("ER:0005", lcl_CssUrl);
						return lcl_Style;
					}
				}
				
				try
				{
					CleanCss(ref lcl_Style);
					ApplyCssPrefix(ref lcl_Style);
				}
				catch
				{this.myMessagesHeap.Add("ER:1006");}
				
				WrapInStyleTag(ref lcl_Style);
			}
			
			return lcl_Style;
		}
		
		/// <summary>
		/// After comments, blank lines and indentation are removed, each class selector that starts
		/// a line gets the prefix: "\r\n.GridDIV{" becomes "\r\n.cp1A2B3C4DGridDIV{". Selectors on
		/// the first line or later on a line are left unprefixed.
		/// </summary>
		private void ApplyCssPrefix(ref string StyleData)
		{
			string lcl_Css = StyleData;

			lcl_Css = Regex.Replace(lcl_Css, @"(/\*)([^/]|([^\*]/))*\*/", "");
			lcl_Css = Regex.Replace(lcl_Css, @"\r" + @"[\s]*" + @"\n", "\r\n");
			lcl_Css = Regex.Replace(lcl_Css, "\t", " ");
			lcl_Css = Regex.Replace(lcl_Css, @"(\r\n[ ]*)", "\r\n");
			if(this.CSSClassesPrefix != "")
			{
				lcl_Css = Regex.Replace(lcl_Css, @"\r\n\.", "\r\n." + this.CSSClassesPrefix);
			}
			
			StyleData = lcl_Css;
		}
		
		/// <summary>
		/// Removes comments, blank lines and tabs, and turns "~" into the application path so URLs
		/// such as url(~/img/x.gif) resolve.
		/// </summary>
		private void CleanCss(ref string StyleData)
		{	
			string lcl_Css = StyleData;
			
			lcl_Css = Regex.Replace(lcl_Css, @"(/\*)([^/]|([^\*]/))*\*/", "");
			lcl_Css = Regex.Replace(lcl_Css, @"\r" + @"[\s]*" + @"\n", "\r\n");
			lcl_Css = Regex.Replace(lcl_Css, "\t", "");
			lcl_Css = Regex.Replace(lcl_Css, @"~", this._ApplicationPath);
			
			StyleData = lcl_Css;
		}
		
		private void WrapInStyleTag(ref string Style)
		{
			string lcl_Open		="\r\n<style type=\"text/css\">\r\n";
			string lcl_Close	="\r\n</style>\r\n";
			Style			= lcl_Open + Style + lcl_Close;
		}

		/// <summary>
		/// With skin-folder CSS and no prefix, one is derived as "cp" plus the CRC-32 hex of the
		/// folder URL's hash code, so each skin's classes stay separate. The embedded default CSS
		/// forces "" because its classes are unprefixed. A prefix starting with a digit gets "s" in
		/// front, since CSS class names cannot start with a digit.
		/// </summary>
		private string ResolveCssPrefix(string CSSClassesPrefix)
		{
			if(CSSClassesPrefix == null)
			{
				CSSClassesPrefix = "";
			}
			
			if(this.CSSSource == CSSSourceValues.SkinFolder && this.SkinFolder != "")
			{
				if(CSSClassesPrefix == "")
				{
					CSSClassesPrefix = ComputeHashId(this.SkinFolderComplete.GetHashCode().ToString(), CRC_PREF_CSS_CLASSES);
				}
			}
			if(this.CSSSource == CSSSourceValues.SkinFolder && this.SkinFolder == "")
			{
					CSSClassesPrefix = "";
			}
			if(CSSClassesPrefix != "" && Regex.IsMatch(CSSClassesPrefix, @"^[0-9]"))
			{
				CSSClassesPrefix = "s" + CSSClassesPrefix;
			}
			
			return CSSClassesPrefix;
		}

		private string GetInfoComment()
		{
			string lcl_Title = "";
			
			StringBuilder lcl_Comment	= new StringBuilder();
			
			try
			{
				lcl_Title = this.GetProductTitle(true) + "\r\n";
				lcl_Title = Regex.Replace(lcl_Title, @"<[^>]*>", "");
				lcl_Comment.Append(lcl_Title);
				
				lcl_Comment.Append("Copyright 2003-" + System.DateTime.Now.Year.ToString() + " SyleTo. All rights reserved.\r\n");
				lcl_Comment.Append("http://www.vendor.example\r\n");
				
				if(this.myCharEncoder.IsCharEncoded && this.Lite)
				{
					lcl_Comment.Append("Status: 0L0000");
				}
				else
				{
					lcl_Comment.Append("Status: 000000");
				}
				lcl_Comment.Append(this.myCharEncoder.Status.ToString());
				lcl_Comment.Append("\r\n");
				
				lcl_Comment.Insert(0, "\r\n<!--\r\n");
				lcl_Comment.Append("-->\r\n");
			}
			catch
			{}
			
			return lcl_Comment.ToString();
		}

		/// <summary>
		/// Each field is reset to its default and then taken from its posted hidden input only when
		/// EnableViewState is true; unparsable numbers keep the default. With view state disabled,
		/// every postback starts at page 1, unsorted, with no selection.
		/// </summary>
		private void ReadPostedState()
		{
			object lcl_PageNumber		= null;
			object lcl_SortColumn		= null;
			object lcl_SelRow			= null;
			object lcl_UpdRow			= null;
			object lcl_ColumnWidths		= null;
			object lcl_SortingCalled	= null;
			object lcl_HorScroll		= null;
			
			lcl_PageNumber = System.Web.HttpContext.Current.Request["pn_" + this.DataGridIDCRC + "_vs"];
			this.vs_PageNumber = 1;
			if(lcl_PageNumber != null)
			{
				if(this.EnableViewState)
				{
					try
					{
						this.vs_PageNumber = int.Parse(lcl_PageNumber.ToString());
					}
					catch
					{}
				}
			}
			
			lcl_SortColumn = System.Web.HttpContext.Current.Request["sci_" + this.DataGridIDCRC + "_vs"];
			this.vs_SortColumnId = "";
			if(lcl_SortColumn != null)
			{
				if(this.EnableViewState)
				{
					this.vs_SortColumnId  = lcl_SortColumn.ToString();
				}
			}
			
			lcl_SelRow = System.Web.HttpContext.Current.Request["sri_" + this.DataGridIDCRC + "_vs"];
			this.vs_SelRowId = "";
			if(lcl_SelRow != null)
			{
				if(this.EnableViewState)
				{
					this.vs_SelRowId  = lcl_SelRow.ToString();
				}
			}
			
			lcl_UpdRow = System.Web.HttpContext.Current.Request["upri_" + this.DataGridIDCRC + "_vs"];
			this.vs_UpdRowId = "";
			if(lcl_UpdRow != null)
			{
				if(this.EnableViewState)
				{
					this.vs_UpdRowId  = lcl_UpdRow.ToString();
				}
			}
			
			lcl_ColumnWidths = System.Web.HttpContext.Current.Request["cws_" + this.DataGridIDCRC + "_vs"];
			this.vs_ColumnWidths = ",";
			if(lcl_ColumnWidths != null)
			{
				if(this.EnableViewState)
				{
					try
					{
						this.vs_ColumnWidths  = lcl_ColumnWidths.ToString();
					}
					catch{}
					if(this.vs_ColumnWidths == "")
					{
						this.vs_ColumnWidths = ",";
					}
				}
			}
			
			lcl_SortingCalled = System.Web.HttpContext.Current.Request["scld_" + this.DataGridIDCRC + "_vs"];
			this.vs_SortingCalled = "0";
			if(lcl_SortingCalled != null)
			{
				if(this.EnableViewState)
				{
					try
					{
						this.vs_SortingCalled  = lcl_SortingCalled.ToString();
					}
					catch{}
					if(this.vs_SortingCalled == "")
					{
						this.vs_SortingCalled = "0";
					}
				}
			}
			
			lcl_HorScroll = System.Web.HttpContext.Current.Request["hscr_" + this.DataGridIDCRC + "_vs"];
			this.vs_HorScroll = 0;
			if(lcl_HorScroll != null)
			{
				if(this.EnableViewState)
				{
					try
					{
						this.vs_HorScroll  = int.Parse(lcl_HorScroll.ToString());
					}
					catch{}
				}
			}
		}

		/// <summary>
		/// Tries to load PageFirst.gif, PageFirstDis.gif and PageFirstOver.gif from the skin
		/// folder, over HTTP(S) or from the mapped file. Each loaded image is disposed at once
		/// because only success matters, and the three flags then apply to every bar button.
		/// </summary>
		private void DetectBarImages()
		{
			string lcl_ImageUrl = "";
			System.Drawing.Image lcl_Image	= null;
			System.IO.Stream lcl_Stream		= null;
			
			this.BarImagesMain = false;
			this.BarImagesDis = false;
			this.BarImagesOver = false;
			for(int i = 0; i < 3; i++)
			{
				lcl_Image = null;
				lcl_ImageUrl = "";
				if(i == 0)
				{
					lcl_ImageUrl	= this.SkinFolderComplete + "PageFirst.gif";
				}
				if(i == 1)
				{
					lcl_ImageUrl	= this.SkinFolderComplete + "PageFirstDis.gif";
				}
				if(i == 2)
				{
					lcl_ImageUrl	= this.SkinFolderComplete + "PageFirstOver.gif";
				}
				// Get it from URL
				try
				{
					if(lcl_ImageUrl.ToLower().IndexOf("http://") == 0 || lcl_ImageUrl.ToLower().IndexOf("https://") == 0)
					{
						lcl_Stream	= RensaNex.GetStreamFromURL(lcl_ImageUrl);
						
						lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
					}
					else
					{
						string lcl_FilePath	= System.Web.HttpContext.Current.Request.MapPath(lcl_ImageUrl);
						lcl_FilePath			= RensaNex.ResolveFilePath(lcl_FilePath);
						
						lcl_Stream = new FileStream(lcl_FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
						
						lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
						lcl_Stream.Close();
					}
				}
				catch
				{
					lcl_Image = null;
				}
				finally
				{
					if(lcl_Image != null){lcl_Image.Dispose();}
					if(lcl_Stream != null){lcl_Stream.Close();}
				}
				if(i == 0 && lcl_Image != null){this.BarImagesMain = true;}
				if(i == 1 && lcl_Image != null){this.BarImagesDis = true;}
				if(i == 2 && lcl_Image != null){this.BarImagesOver = true;}
			}
		}
		
		/// <summary>
		/// Takes the bar image size from PageFirst.gif; any failure falls back to 16 by 16.
		/// </summary>
		private void ReadBarImageSize()
		{
			string lcl_ImageUrl = "";
			System.Drawing.Image lcl_Image = null;
			System.IO.Stream lcl_Stream = null;
			
			try
			{
				lcl_ImageUrl = this.SkinFolderComplete + "PageFirst.gif";
				if(lcl_ImageUrl.ToLower().IndexOf("http://") == 0 || lcl_ImageUrl.ToLower().IndexOf("https://") == 0)
				{
					lcl_Stream	= RensaNex.GetStreamFromURL(lcl_ImageUrl);
					
					lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
				}
				else
				{
					string lcl_FilePath	= System.Web.HttpContext.Current.Request.MapPath(lcl_ImageUrl);
					lcl_FilePath			= RensaNex.ResolveFilePath(lcl_FilePath);
						
					lcl_Stream = new FileStream(lcl_FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
					
					lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
					lcl_Stream.Close();
				}
				this.BarImagesWidth = lcl_Image.Width;
				this.BarImagesHeight = lcl_Image.Height;
			}
			catch
			{
				this.BarImagesWidth = IMAGE_BAR_WIDTH;
				this.BarImagesHeight = IMAGE_BAR_HEIGHT;
			}
			finally
			{
				if(lcl_Image != null){lcl_Image.Dispose();}
				if(lcl_Stream != null){lcl_Stream.Close();}
			}
		}

		/// <summary>
		/// Takes the sort-arrow size from SortAsc.gif; any failure falls back to 13 by 11.
		/// </summary>
		private void ReadSortImageSize()
		{	
			string lcl_ImageUrl = "";
			System.Drawing.Image lcl_Image = null;
			System.IO.Stream lcl_Stream = null;
			
			try
			{
				lcl_ImageUrl = this.SkinFolderComplete + "SortAsc.gif";
				if(lcl_ImageUrl.ToLower().IndexOf("http://") == 0 || lcl_ImageUrl.ToLower().IndexOf("https://") == 0)
				{
					lcl_Stream	= RensaNex.GetStreamFromURL(lcl_ImageUrl);
					
					lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
				}
				else
				{
					string lcl_FilePath	= System.Web.HttpContext.Current.Request.MapPath(lcl_ImageUrl);
					lcl_FilePath			= RensaNex.ResolveFilePath(lcl_FilePath);
						
					lcl_Stream = new FileStream(lcl_FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
					
					lcl_Image			= System.Drawing.Image.FromStream(lcl_Stream);
					lcl_Stream.Close();
				}
				this.SortImagesWidth = lcl_Image.Width;
				this.SortImagesHeight = lcl_Image.Height;
			}
			catch
			{
				this.SortImagesWidth = IMAGE_SORT_WIDTH;
				this.SortImagesHeight = IMAGE_SORT_HEIGHT;
			}
			finally
			{
				if(lcl_Image != null){lcl_Image.Dispose();}
				if(lcl_Stream != null){lcl_Stream.Close();}
			}
		}

		/// <summary>
		/// Puts the product title with version and all collected messages in a small bordered table
		/// that replaces the grid.
		/// </summary>
		private string GetMessagesHtml()
		{
			string lcl_Html = "";
			lcl_Html = this.GetProductTitle(true);
			lcl_Html += "<br/>";
			lcl_Html += this.myMessagesHeap.GetAll();
			lcl_Html = "<table cellspacing=\"2\" style=\"FONT-FAMILY:Tahoma,Verdana; FONT-SIZE:11px; background-color:#DDDDDD; border:solid 1px; border-left-color:#efefef; border-top-color:#efefef; border-right-color:gray; border-bottom-color:gray;\"><tr><td>" + lcl_Html + "</td></tr></table>";
			return lcl_Html;
		}

		/// <summary>
		/// GetCallingAssembly resolves to this control's assembly because only this class calls the
		/// method. An empty attribute array throws on [0], and the catch then returns "".
		/// </summary>
		private string GetProductTitle(bool Version)
		{
			string lcl_Title = "";
			try
			{
				System.Reflection.Assembly lcl_Assembly	= System.Reflection.Assembly.GetCallingAssembly();
				System.Reflection.AssemblyProductAttribute[] lcl_Products = (System.Reflection.AssemblyProductAttribute[])lcl_Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), true);
				if(lcl_Products != null)
				{
					if(lcl_Products[0] != null)
					{
						lcl_Title = lcl_Title + "<b>" + lcl_Products[0].Product + "</b> ";
					}
				}
				
				if(Version)
				{
					string lcl_Version			= this.GetVersionString();
					lcl_Title = lcl_Title + "<font color=\"Gray\">" + lcl_Version + "</font>";
				}
			}
			catch{}
			
			return lcl_Title;
		}
		
		private string GetVersionString()
		{
			string lcl_Version = "";
			
			System.Reflection.Assembly lcl_Assembly	= System.Reflection.Assembly.GetCallingAssembly();
			System.Reflection.AssemblyName lcl_Name	= lcl_Assembly.GetName();
			// Formats as "Major.Minor (Build)", for example "2.1 (345)".
			lcl_Version	= "" + lcl_Name.Version.Major.ToString() + "." + lcl_Name.Version.Minor.ToString() + " (" + lcl_Name.Version.Build.ToString() + ")";
				
			return lcl_Version;
		}

		private bool IsDesignMode()
		{
			bool lcl_DesignMode = false;
			if(this.Site != null)
			{
				lcl_DesignMode = this.Site.DesignMode;
			}
			
			return lcl_DesignMode;
		}

		/// <summary>
		/// Tries the directory of the assembly's CodeBase, then the same path prefixed with "\\",
		/// then walks up from the request folder, up to 100 levels, looking for
		/// bin\&lt;assembly&gt;.dll. When no backslash is left, LastIndexOf returns -1, Substring
		/// throws, and the catch records ER:0009.
		/// </summary>
		private void LocateBinFolder()
		{
			string lcl_Dir		= "";
			byte lcl_Attempts	= 0;
			string lcl_DllName	= "";

			try
			{
				lcl_Dir = Path.GetDirectoryName( new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath );
				if(Directory.Exists(lcl_Dir))
				{
					this._BinPath = lcl_Dir;
					return;
				}
				
				lcl_Dir = "\\\\" + lcl_Dir;
				if(Directory.Exists(lcl_Dir))
				{
					this._BinPath = lcl_Dir;
					return;
				}
	
				lcl_Dir = System.Web.HttpContext.Current.Request.MapPath(".");
				lcl_DllName = Assembly.GetExecutingAssembly().GetName().Name + ".dll";
				do
				{
					if(Directory.Exists(lcl_Dir + "" + "\\" + "bin"))
					{
						if(File.Exists(lcl_Dir + "" + "\\" + "bin" + "\\" + lcl_DllName))
						{
							this._BinPath = lcl_Dir + "" + "\\" + "bin";
							return;
						}
					}
					lcl_Dir = lcl_Dir.Substring(0, lcl_Dir.LastIndexOf("\\"));
					lcl_Attempts += 1;
				}
				while(lcl_Attempts < 100);

				this.myMessagesHeap.Add("ER:0009");
			}
			catch
			{
				this.myMessagesHeap.Add("ER:0009");
			}
		}
		
		/// <summary>
		/// Ids are the prefix plus CRC-32 hex, for example "cl" plus eight hex digits for a column;
		/// a null or empty prefix becomes "z".
		/// </summary>
		private string ComputeHashId(string Data, string Prefix)
		{
			string lcl_Hash = "";
			if(Prefix == "" || Prefix == null)
			{
				Prefix = "z";
			}
			lcl_Hash = GetCrc32Hex(Data);
			lcl_Hash = Prefix + lcl_Hash;
			return lcl_Hash;
		}

		/// <summary>
		/// Table-driven CRC-16 with polynomial 0x1021 and initial value 0xFFFF; the final XOR with
		/// 0 leaves the value unchanged. K is not masked inside the loop, but only bits 8 to 15
		/// feed the table index and the last mask keeps 16 bits, so the extra high bits never reach
		/// the result. The "X" format drops leading zeros, so 0x0ABC prints as "ABC".
		/// </summary>
		private static string ComputeCrc16(string String)
		{
			string strRet  = "";
			int i, j;
			ulong l, K;
			ulong [] Data = new ulong[256];
			byte[] StrAsc = System.Text.Encoding.ASCII.GetBytes(String);
			//#### Create lookup table #####
			for (i = 0; i < 256; ++i)
			{
				K = (ulong)i;
				K <<= 8;
				for (j = 0; j < 8; ++j)
				{
					l = K & 0x8000;
					K <<= 1;
					if (l != 0)
						K ^= 0x1021;
				}
				K &= 0xFFFF;
				Data[i] = K;
			}//######## End #################

			//#### Calc CRC ############
			K= 0xFFFF;
			for( i=0; i < StrAsc.Length; i++  )
				K = ( K << 8 ) ^ Data[((K >> 8) ^ (StrAsc[i])) & 0xFF];

			K = K ^ 0x0000;
			K &= 0xFFFF;
			
			strRet = K.ToString("X");
			return strRet;
		}

		/// <summary>
		/// Input is ASCII-encoded, so every non-ASCII character becomes '?' and names differing
		/// only in such characters hash alike. Each hash byte becomes two uppercase hex digits with
		/// no separators.
		/// </summary>
		private string GetCrc32Hex(string Text)
		{
			string lcl_Result = "";
			CRC32 lcl_Crc		= new CRC32();
			byte[] lcl_Bytes	= System.Text.Encoding.ASCII.GetBytes(Text);
			byte[] lcl_Hash		= lcl_Crc.ComputeHash(lcl_Bytes);
			StringBuilder hexValues		= new StringBuilder(lcl_Hash.Length * 2 + lcl_Hash.Length / 8);
			for(int i = 0; i < lcl_Hash.Length; i++)
			{
				hexValues.Append(BitConverter.ToString(lcl_Hash, i, 1));
			}
			lcl_Result = hexValues.ToString().TrimEnd(' ');
			return lcl_Result;
		}
		
		internal static string GetTextFileFromURL(string FileURL)
		{
			string lcl_Text = "";
			Stream lcl_Stream = null;
			
			if(FileURL.ToLower().IndexOf("http://") == 0 || FileURL.ToLower().IndexOf("https://") == 0)
			{
				lcl_Stream	= RensaNex.GetStreamFromURL(FileURL);
				
				StreamReader lcl_Reader				= new StreamReader(lcl_Stream);
				lcl_Text							= lcl_Reader.ReadToEnd();
				lcl_Reader.Close();
				return lcl_Text;
			}
			
			string lcl_FilePath	= System.Web.HttpContext.Current.Request.MapPath(FileURL);
			
			lcl_FilePath = RensaNex.ResolveFilePath(lcl_FilePath);

			lcl_Text	=  RensaNex.ReadFromTextFile(lcl_FilePath);
			return lcl_Text;
		}

		/// <summary>
		/// When the path is missing, tries the path relative to the site root under each folder
		/// from the root down to the current folder. With root C:\site\, current folder C:\site\a\b
		/// and path C:\site\skin\x.css, it tries C:\site\a\skin\x.css and then
		/// C:\site\a\b\skin\x.css; if none exists, the original path is returned.
		/// </summary>
		private static string ResolveFilePath(string Path)
		{
			string lcl_BasePath					= "";
			string lcl_Result					= Path;
			
			if(File.Exists(lcl_Result))
			{
				return lcl_Result;
			}
			
			string lcl_RootPath					= System.Web.HttpContext.Current.Request.MapPath("/");
			string lcl_CurrentPath				= System.Web.HttpContext.Current.Request.MapPath(".");
			string lcl_RelativeDir				= lcl_CurrentPath.Replace(lcl_RootPath, "");
			string lcl_RelativeFile				= Path.Replace(lcl_RootPath, "");
			string[] lcl_Folders = lcl_RelativeDir.Split('\\');
			
			lcl_BasePath = lcl_RootPath;
			for(int i = 0; i < lcl_Folders.Length; i++)
			{
				lcl_BasePath = lcl_BasePath + lcl_Folders[i] + "\\";

				if(File.Exists(lcl_BasePath + lcl_RelativeFile))
				{
					lcl_Result = lcl_BasePath + lcl_RelativeFile;
					break;
				}
			}

			if(!File.Exists(lcl_Result))
			{
				lcl_Result = Path;
			}
			
			return lcl_Result;
		}
		
		/// <summary>
		/// Removes indentation, HTML comments and all CR, LF and tab characters, so a template
		/// collapses to a single line. Null and empty input are returned unchanged.
		/// </summary>
		internal static string ClearTemplateCode(string TemplateCode)
		{
			string lcl_Code = TemplateCode;
			if(lcl_Code != null && lcl_Code != string.Empty)
			{
				lcl_Code = Regex.Replace(lcl_Code, @"^\s{2,}", "", RegexOptions.Multiline);
				lcl_Code = Regex.Replace(lcl_Code, @"(<!--)([^>]|([^-]>))*-->", "");
				lcl_Code = Regex.Replace(lcl_Code, @"\r" + @"[\s]*" + @"\n", "\r\n");
				lcl_Code = Regex.Replace(lcl_Code, "\r", "");
				lcl_Code = Regex.Replace(lcl_Code, "\n", "");
				lcl_Code = Regex.Replace(lcl_Code, "\t", "");
			}
			
			return lcl_Code;
		}

		/// <summary>
		/// The caller owns the returned response stream and must close it.
		/// </summary>
		internal static System.IO.Stream GetStreamFromURL(string URL)
		{
			System.Net.WebRequest lcl_Request	= null;
			System.IO.Stream lcl_Stream			= null;
			
			lcl_Request							= System.Net.WebRequest.Create(URL);
			lcl_Request.Timeout					= URLOperationsTimeout;

			lcl_Stream						= lcl_Request.GetResponse().GetResponseStream();
			return lcl_Stream;
		}
		
		internal static string ReadFromTextFile(string FilePath)
		{
			string lcl_Text = "";
			FileStream lcl_FileStream	= new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			StreamReader lcl_Reader		= new StreamReader(lcl_FileStream);
			lcl_Text				= lcl_Reader.ReadToEnd();
			lcl_Reader.Close();
			lcl_FileStream.Close();

			return lcl_Text;
		}

		private void CleanGridData(ref string DataGridData)
		{
			string lcl_Data				= DataGridData.Trim();
			
			string lcl_Pattern			= "(<!--)([^>]|([^-]>))*-->";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, "");
			lcl_Pattern					= "\r" + @"[\s]*" + @"\n";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, "\r\n");
			lcl_Pattern					= "\r\n";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, "");
			lcl_Pattern					= "\t";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, "");
			lcl_Pattern					= @"&";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, @"&" + "amp;");
			lcl_Pattern					= @"&" + "amp;" + "amp;";
			lcl_Data					= Regex.Replace(lcl_Data, lcl_Pattern, @"&" + "amp;");
			
			DataGridData			= lcl_Data;
		}

		/// <summary>
		/// A load or transform failure returns "" and records ER:1007, so callers test for ""
		/// instead of catching.
		/// </summary>
		private string TransformXml(XmlDocument xpx_myXml, XmlDocument xpx_myXsl)
		{
			string lcl_Result			= "";
			
			XslTransform myXsl			= new XslTransform();
			StringWriter lcl_Writer		= new StringWriter();

			try
			{
				myXsl.Load(xpx_myXsl, null, null);
				myXsl.Transform(xpx_myXml, null, lcl_Writer, null);
				lcl_Result				= lcl_Writer.ToString();
			}
			catch
			{
				lcl_Result	= "";
				this.myMessagesHeap.Add("ER:1007");
			}

			lcl_Writer.Close();
			
			return lcl_Result;
		}
		#endregion
		
		#region ..	/ Properties/ .. /
		
		// App Configure
		private	string _LicenseFileName	= def_LicenseFileName;
		[Category("SyleTo DataGrid (Misc)"),
			Description(@"The name of the file that includes component License Key.
Example: " + def_LicenseFileName),
			DefaultValue("DataGrid_Lic.xml")]
		public string LicenseFileName
		{
			get{return this._LicenseFileName;}
			// Trim runs on the assigned value, so assigning null throws.
			set{this._LicenseFileName = value.Trim();}
		}
		
		// General
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled
		{
			// Always reports true; the inherited setter stays reachable but cannot change what
			// this getter returns.
			get{return true;}
		}
		
		[Browsable(false),
			Description("Gets the reference to the Base Page."),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.Page BasePage
		{
			// Falls back to Page on first read; a BasePage assigned earlier takes precedence.
			get
			{
				if(this._BasePage == null)
				{
					this._BasePage = this.Page;
				}
				return this._BasePage;
			}
			set
			{
				this._BasePage = value;
			}
		}
		
		[Category("SyleTo DataGrid (Misc)"),
			Description("Specifies the source of the client-side script."),
			DefaultValue(ClientScriptSourceValues.GeneratedByComponent)]
		public ClientScriptSourceValues ClientScriptSource
		{
			get{return this._ClientScriptSource;}
			set{this._ClientScriptSource = value;}
		}
		private ClientScriptSourceValues _ClientScriptSource = ClientScriptSourceValues.GeneratedByComponent;
		
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Indicates whether the DataGrid component operates in \"lite\" mode."),
			DefaultValue(false)]
		public bool Lite
		{
			get{return this._Lite;}
			set{this._Lite = value;}
		}
		private	bool		_Lite			= false;
		
		// Source
		[Category("SyleTo DataGrid (Data)"),
			Description("The data source that populates the rows of the DataGrid control."),
			DefaultValue(null),
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			// DataBind reads this only when it runs; a DataTable is shown through its DefaultView.
			get{return this._DataSource;}
			set{this._DataSource = value;}
		}
		
		[Bindable(false),
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridRowCollection		Rows
		{
			// Built lazily from the current view, which is the OnInit placeholder until DataBind
			// runs.
			get
			{
				if(this._Rows == null)
				{
					this._Rows = new GridRowCollection(this._DataView, this.KeyFieldName);
				}
				return this._Rows;
			}
		}

		/// <summary>
		/// Thread-static values set during a GetFrmIns or GetFrmUpd callback, so edit-form code can
		/// tell insert from update and prefill from EditFormRow.
		/// </summary>
		public static EditFormMethodValues EditFormMethod
		{
			get{return _EditFormMethod;}
		}
		
		public static GridRow EditFormRow
		{
			get{return _EditFormRow;}
		}

		// Appearance
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontInfo	Font
		{
			// The appearance overrides below return fixed values; styling comes from the CSS
			// classes instead.
			get{return null;}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get{return Color.White;}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get{return Color.Black;}
		}

		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssClass
		{
			get{return "";}
		}

		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BorderColor
		{
			get{return Color.Gray;}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override BorderStyle BorderStyle
		{
			get{return BorderStyle.None;}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit BorderWidth
		{
			get{return 0;}
		}
		
		private Unit _Height = int.Parse(def_Grid_Height);
		[Category("SyleTo DataGrid (Layout)"),
			Description(@"Specifies the height of DataGrid. Range: 60-2048.
Example: 500px"),
			DefaultValue(typeof(Unit), def_Grid_Height),
			Bindable(false)]
		public override Unit Height
		{
			get{return this._Height;}
			set
			{
				// Clamped to 60 to 2048 on the numeric Value, whatever the unit: 30 becomes 60 and
				// 5000 becomes 2048.
				this._Height = value;
				int min = 60;
				int max = 2048;
				if(this._Height.Value < min){this._Height = min;}
				if(this._Height.Value > max){this._Height = max;}
			}
		}
		
		private Unit _Width = int.Parse(def_Grid_Width);
		[Category("SyleTo DataGrid (Layout)"),
			Description(@"Specifies the width of DataGrid. Range: 100-4096.
Example: 600px"),
			DefaultValue(typeof(Unit), def_Grid_Width),
			Bindable(false)]
		public override Unit Width
		{
			get{return this._Width;}
			set
			{
				// Clamped to 100 to 4096 on the numeric Value; GetDefaultColumnWidth divides this
				// value among the visible columns.
				this._Width = value;
				int min = 100;
				int max = 4096;
				if(this._Width.Value < min){this._Width = min;}
				if(this._Width.Value > max){this._Width = max;}
			}
		}
		
		private CSSSourceValues _CSSSource = CSSSourceValues.SkinFolder;
		[Category("SyleTo DataGrid (Layout)"),
			Description(@"Specifies the location of the DataGrid CSS Style.
Use the ""Page"" value if CSS Style classes are placed in the <style> element inside the <head> section.
Also, use this value if ASPX page uses the <link> element to apply an external CSS Style file."),
			DefaultValue(CSSSourceValues.SkinFolder)]
		public CSSSourceValues		CSSSource
		{
			get{return this._CSSSource;}
			set{this._CSSSource = value;}
		}

		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override short TabIndex
		{
			get{return 0;}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string ToolTip
		{
			get{return "";}
		}
		
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string AccessKey
		{
			get{return "";}
		}
		
		// Layout
		private string _CSSClassesPrefix = "";
		[Category("SyleTo DataGrid (Layout)"),
			DefaultValue(""),
			Description("Specifies the prefix for CSS Style classes.")]
		public string	CSSClassesPrefix
		{
			get{return this._CSSClassesPrefix;}
			// Trim runs on the assigned value, so null throws; ResolveCssPrefix may replace or
			// extend the value at render time.
			set{this._CSSClassesPrefix = value.Trim();}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Bindable(false),
			Browsable(false)]
		public GridColumnCollection Columns
		{
			// Built lazily from the current view, like Rows; DataBind and OnInit replace it.
			get
			{
				if(this._Columns == null)
				{
					this._Columns = new GridColumnCollection(this._DataView);
				}
				return this._Columns;
			}
		}
		
		private GridBottomBar _BottomBar;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			Category("SyleTo DataGrid (Layout)"),
			Description("Represents the Bottom Bar."),
			Browsable(true),
			PersistenceMode(PersistenceMode.InnerProperty)]
		public GridBottomBar		BottomBar
		{
			get
			{
				if(this._BottomBar == null)
				{
					this._BottomBar = new GridBottomBar();
				}
				return this._BottomBar;
			}
		}

		private string _SkinFolder = "";
		[Category("SyleTo DataGrid (Layout)"),
			Description(@"Specifies a folder for all component skin parts (CSS Style, icons, etc.)
Examples:
~/Skins/DataGrid/ (absolute path)
./Skins/DataGrid/ (relative path)
http://localhost/RensaNex/Skins/DataGrid/ (full path)
"),
			DefaultValue("")]
		public string SkinFolder
		{
			get{return this._SkinFolder;}
			set
			{
				// A trailing "/" is added when missing: "~/Skins" becomes "~/Skins/". An empty
				// value stays empty, because LastIndexOf returns -1, which equals Length - 1.
				this._SkinFolder = value.Trim();
				if(this._SkinFolder.LastIndexOf("/") != (this._SkinFolder.Length - 1))
				{
					this._SkinFolder += "/";
				}
			}
		}

		private string _EditForm = "";
		[Bindable(false),
			Category("SyleTo DataGrid (Layout)"),
			Description(@"Specifies the virtual path to a User Control file which is used as a form for Insert/Update a row.
Example: ~/Forms/EditForm.ascx"),
			DefaultValue("")]
		public string	EditForm
		{
			// Virtual path of the user control that OnLoad loads; in Lite mode with an encoded
			// resource it is reset to "".
			get{return this._EditForm;}
			set{this._EditForm = value.Trim();}
		}

		// Behavior
		private AutoResizeValues _AutoResize = AutoResizeValues.None;
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Specifies the way for DataGrid to be resized (if necessary) when data is loaded."),
			DefaultValue(AutoResizeValues.None)]
		public AutoResizeValues		AutoResize
		{
			// BuildClientConfig sends Width as 'w', Height as 'h' and WidthAndHeight as 'wh'; None
			// sends nothing.
			get{return this._AutoResize;}
			set{this._AutoResize = value;}
		}
		
		private bool _WarningsEnabled = true;
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Indicates whether the DataGrid generates client-side JavaScript messages which allow developers to control the DataGrid status."),
			DefaultValue(true)]
		public bool WarningsEnabled
		{
			// Turns the form check, the library-version check and the client 'wen' flag on or off
			// together.
			get{return this._WarningsEnabled;}
			set{this._WarningsEnabled = value;}
		}
		
		private bool _AutoPostBackOnSelect = false;
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Specifies whether the control causes a postback to the server when a row is selected."),
			DefaultValue(false)]
		public bool		AutoPostBackOnSelect
		{
			// Sends AtPBSel to the client; the resulting postback arrives in RaisePostBackEvent.
			get{return this._AutoPostBackOnSelect;}
			set{this._AutoPostBackOnSelect = value;}
		}

		private string _ConfirmTextInsert = "";
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Specifies the text that will be shown on the confirmation dialog before a row is inserted."),
			DefaultValue("")]
		public string ConfirmTextInsert
		{
			// The confirm texts are sent only when non-empty, with single quotes escaped.
			get{return this._ConfirmTextInsert;}
			set{this._ConfirmTextInsert = value.Trim();}
		}
		
		private string _ConfirmTextUpdate = "";
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Specifies the text that will be shown on the confirmation dialog before a row is updated."),
			DefaultValue("")]
		public string ConfirmTextUpdate
		{
			get{return this._ConfirmTextUpdate;}
			set{this._ConfirmTextUpdate = value.Trim();}
		}
		
		private string _ConfirmTextDelete = "";
		[Category("SyleTo DataGrid (Behavior)"),
			Description("Specifies the text that will be shown on the confirmation dialog before a row is deleted."),
			DefaultValue("")]
		public string ConfirmTextDelete
		{
			get{return this._ConfirmTextDelete;}
			set{this._ConfirmTextDelete = value.Trim();}
		}

		// Data
		private int _PageSize = def_PageSize;
		[Category("SyleTo DataGrid (Data)"),
			Description(@"Specifies the maximum number of rows to be displayed on a single page of the DataGrid control. Range: 1-10000.
The total number of pages is calculated automatically depending on data amount.
Example: 100"),
			DefaultValue(def_PageSize)]
		public int	PageSize
		{
			get
			{
				return this._PageSize;
			}
			set
			{
				// Clamped to 1 to 10000: 0 becomes 1 and 20000 becomes 10000. In Lite mode with an
				// encoded resource, OnLoad resets any other value to 20.
				this._PageSize = value;
				if(this._PageSize < 1)	{this._PageSize = 1;}
				if(this._PageSize > 10000)	{this._PageSize = 10000;}
			}
		}
		
		[Category("SyleTo DataGrid (Data)"),
			Description("Specifies the name of column that uniquely identifies each record stored in the table."),
			DefaultValue("")]
		public string KeyFieldName
		{
			// When set, row ids are hashes of this column's value and callbacks resolve them
			// through FindRowIdByHash; BuildOutput reports ER:0017 when the column cannot be
			// found.
			get{return this._KeyFieldName;}
			set{this._KeyFieldName = value.Trim();}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Bindable(false),
			Browsable(false),
			DefaultValue(0)]
		public int PageCount
		{
			// Meaningful only after BuildOutput has called CalculatePageCount during rendering.
			get
			{
				return this._PageCount;
			}
		}
		
		// Events
		private string _ClientSideOnPage = "";
		[Category("SyleTo DataGrid (Events)"),
			Description("Specifies the name of the client-side function to be called when a new page is opened."),
			DefaultValue("")]
		public string ClientSideOnPage
		{
			// Function name copied into the client config as is; no quoting or escaping is
			// applied.
			get{return this._ClientSideOnPage;}
			set{this._ClientSideOnPage = value.Trim();}
		}
		
		private string _ClientSideOnSelect = "";
		[Category("SyleTo DataGrid (Events)"),
			Description("Specifies the name of the client-side function to be called when a row is selected."),
			DefaultValue("")]
		public string ClientSideOnSelect
		{
			// Besides naming the client function, a non-empty value makes GetPageData append the
			// key-value list that the client reads on selection.
			get{return this._ClientSideOnSelect;}
			set{this._ClientSideOnSelect = value.Trim();}
		}

		#endregion

		#region ..	/ Enumerations/ .. /

		public enum AutoResizeValues
		{
			None = 0,
			Width = 1,
			Height = 2,
			WidthAndHeight = 3
		}
		
		public enum CSSSourceValues
		{
			SkinFolder = 0,
			Page = 1
		}
		
		public enum ClientScriptSourceValues
		{
			GeneratedByComponent = 0,
			ExternalFile = 1
		}
		
		/// <summary>
		/// Undefined is 2, not 0, so default(EditFormMethodValues) is Insert, which is what a fresh
		/// thread-static field holds until OnLoad resets it.
		/// </summary>
		public enum EditFormMethodValues
		{
			Insert = 0,
			Update = 1,
			Undefined = 2
		}
		
		#endregion
	}
}
