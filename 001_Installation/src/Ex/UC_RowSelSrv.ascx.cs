/*
 * Shows the Customers table in a RensaNex grid that posts back when a row is selected, then writes
 * the selected row's index and cell values into lblSelRow. Page_Load runs on every request: it
 * resets the label to its not-selected text, wires dg1_SelectCommand, and rebinds the grid from
 * the database. It also adds the print-version link and the code-sample list. Text written by
 * dg1_SelectCommand shows only when that handler runs after Page_Load, because Page_Load resets
 * the label.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SyleTo.DataGrid.Installation.Common;

	//- - - - - - - - - - -
	using SyleTo.WebControls;
	//- - - - - - - - - - -


	/// <summary>
	///		Descripción breve de UC_RowSelSrv.
	/// </summary>
	public class UC_RowSelSrv : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		/// <summary>
		/// Reset on every load and filled by dg1_SelectCommand with text that contains br and b
		/// tags.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblSelRow;
		protected SyleTo.WebControls.RensaNex dg1;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
	
		#region " Métodos Pública "

		public string HTMLPath
		{
			get{return this._HTMLPath;}
			set{this._HTMLPath = value;}
		}


		public string ApplicationPath
		{
			get{return this._ApplicationPath;}
			set{this._ApplicationPath = value;}
		}

		/// <summary>
		/// Left empty unless a host sets it before Load; empty means no print-version link.
		/// </summary>
		public string PrintVersionLinkParameter
		{
			get{return this._PrintVersionLinkParameter;}
			set{this._PrintVersionLinkParameter = value;}
		}
		#endregion

		#region " Atributos Privados "
		private string _HTMLPath = "";
		private string _ApplicationPath = "";
		private string _PrintVersionLinkParameter = "";
		#endregion
		
		#region " Código generado por el Diseñador de Web Forms "
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(Main.ApplicationPath == "")
				{Main.Init();}

				// Copied from Main on every load, overriding any value set through these setters.
				this.ApplicationPath = Main.ApplicationPath;
				this.HTMLPath = Main.HTMLPath;
				
				//- - - - - - - - - -
				//PrintVersionLink
				//- - - - - - - - - -
				if(this.PrintVersionLinkParameter != "")
				{
					UC_PrintVersionLink UCPL_PrintVersionLinkControl;
					UCPL_PrintVersionLinkControl = (UC_PrintVersionLink) this.LoadControl( this.ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UCPL_PrintVersionLinkControl.ID = "PL";
					// The full control path is URL-encoded for the print link, and the print page
					// is addressed under HTMLPath.
					UCPL_PrintVersionLinkControl.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + this.PrintVersionLinkParameter);
					UCPL_PrintVersionLinkControl.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";

					this.PH_Print_Version_Link.Controls.Add(UCPL_PrintVersionLinkControl);
				}
				//- - - - - - - - - -
				//Label
				//- - - - - - - - - -
				#region "Label"
				this.lblSelRow.Text = "The row is not selected.";
				#endregion

				//- - - - - - - - - -
				//DataGrid
				//- - - - - - - - - -
				#region " DataGrid "
				//- - - - - - - - - -
				//SkinFolder
				//- - - - - - - - - -
				dg1.SkinFolder = "~/Skins/SyleTo/";
				//- - - - - - - - - -
				//BottomBar
				//- - - - - - - - - -
				dg1.BottomBar.Template = this.ApplicationPath + "/Templates/BottomBarNoInsert.xml";
				//- - - - - - - - - -
				//AutoPostBackOnSelect
				//- - - - - - - - - -
				dg1.AutoPostBackOnSelect = true; 
				//- - - - - - - - - -
				//Events
				//- - - - - - - - - -
				dg1.SelectCommand += new DataGridEventHandler(this.dg1_SelectCommand);
				//- - - - - - - - - -
				//DataBind DataGrid
				//- - - - - - - - - -
				string sSQL ;
				// The column names used for widths below refer to fields selected here.
				sSQL	= @"SELECT CustomerID, CompanyName, ContactName, 
				Address, PostalCode FROM Customers ORDER BY CustomerID";
				// The query runs on every request, including each select postback, and the result
				// is bound directly without being stored.
				this.dg1.DataSource =   Main.GetDataTableOle(sSQL);
				this.dg1.DataBind();
				//- - - - - - - - - -
				//Column
				//- - - - - - - - - -
				this.dg1.Columns["CustomerID"].Width = Unit.Pixel(80);
				this.dg1.Columns["CompanyName"].Width = Unit.Pixel(160);
				this.dg1.Columns["PostalCode"].Width = Unit.Pixel(75);
				//- - - - - - - - - -
				#endregion
				//- - - - - - - - - -
				//CodeSamples
				//- - - - - - - - - -
				#region " CodeSamples "
				string FN = "RowSelSrv";
				UC_CodeSamples UCPL_CodeSampleControl;
				UCPL_CodeSampleControl = (UC_CodeSamples) this.LoadControl( this.ApplicationPath  + "/Common/UC_CodeSamples.ascx");
				UCPL_CodeSampleControl.ID = "EC";
				// The three WebForm1 entries map onto Ex/Codes/RowSelSrv with the .aspx, .cs and
				// .vb extensions.
				UCPL_CodeSampleControl.Add(
					"WebForm1.aspx" ,
					this.ApplicationPath + "/Ex/Codes/" + FN + ".aspx" ,
					CodeSampleLink.TypeValues.ASPX);
				UCPL_CodeSampleControl.Add(
					"WebForm1.aspx.cs" ,
					this.ApplicationPath + "/Ex/Codes/" + FN + ".cs" ,
					CodeSampleLink.TypeValues.CS);
				UCPL_CodeSampleControl.Add(
					"WebForm1.aspx.vb" ,
					this.ApplicationPath + "/Ex/Codes/" + FN + ".vb" ,
					CodeSampleLink.TypeValues.VB);
				//Files used
				UCPL_CodeSampleControl.Add(
					"Skin Style" ,
					this.dg1.SkinFolder.Replace("~",this.ApplicationPath) + @"CSSStyle.CSS" ,
					CodeSampleLink.TypeValues.CSS);
				// Every ~ in the skin folder becomes the application path, and *.* names all files
				// in that folder.
				UCPL_CodeSampleControl.Add(
					"Skin Images" ,
					this.dg1.SkinFolder.Replace("~",this.ApplicationPath) + @"*.*" ,
					CodeSampleLink.TypeValues.IMG);
				UCPL_CodeSampleControl.Add(
					"Nwind.mdb" ,
					this.ApplicationPath + "/Ex/DataBases/Nwind.mdb" ,
					CodeSampleLink.TypeValues.MDB);
				this.PH_ExampleCodes.Controls.Add(UCPL_CodeSampleControl);
				#endregion
			}
			catch (Exception e1)
			{
				// Off a production server the exception is rethrown. On a production server it is
				// reported and rendering continues.
				if(Main.IsProductionServer)
				{
					try
					{SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + e1.Message, this);}
					catch(Exception e2)
					{
						// Newlines become commas, and quotes and backslashes become placeholder
						// tokens, so the message fits inside the single-quoted SendError call.
						string msg = e2.Message.Replace("\r\n",",");
						msg = msg.Replace("'", "##99");
						msg = msg.Replace(@"\", "$$78");
						if(!Page.IsStartupScriptRegistered("Err_Script"))
						{
							string html = @"<script type=""text/javascript"">" 
								+ "\r\n"
								+ @"<!--" 
								+ "\r\n"
								+ @"try{"
								+ "\r\n"
								+ @"SendError('" + msg + "');" 
								+ "\r\n"
								+ @"}catch(e){}"
								+ "\r\n"
								+ @"-->" 
								+ "\r\n"
								+ @"</script>";
							Page.RegisterStartupScript( "Err_Script" , html  );
						}
					}
				}
				else
				{
					throw;
				}
			}
		}
		
		/// <summary>
		/// Runs on a select postback, which AutoPostBackOnSelect turns on, and a null GridRow
		/// leaves the default text. For a row at index 2 with five cells, the label gets two line
		/// breaks, one Row index: 2 line, and one ColumnName: value line for each cell.
		/// </summary>
		private void dg1_SelectCommand(object sender, DataGridEventArgs e) 
		{
			//Get GridRow Object. GridRow = The selected row
			GridRow gr = e.GridRow;

			//Debug
			if(gr == null) {return;}

			//Show the values of the selected row
			
			this.lblSelRow.Text = "<br><br>";
			this.lblSelRow.Text += "Row index: <b>" + gr.RowIndex  + "</b>" + "<br>";
			// One line is written per cell, in the order of gr.Cells.
			for (int i=0; i<gr.Cells.Count; i++)
			{
				this.lblSelRow.Text += gr.Cells[i].ColumnName  + ": <b>" + gr.Cells[i].Value.ToString() + "</b>" + "<br>" ;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: esta llamada es requerida por el Diseñador de Web Forms.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Método necesario para admitir el Diseñador. No se puede modificar
		///		el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
