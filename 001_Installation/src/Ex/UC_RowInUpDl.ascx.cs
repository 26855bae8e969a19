/*
 * Lets the user insert, update and delete Customers rows in a RensaNex grid, with every change
 * applied only to a DataTable kept in session. On the first load in a session, Page_Load reads the
 * table from the database, adds an empty UpdateDelete string column and stores a copy under
 * SessName. Later loads bind a copy of that session table. Each of the three command handlers
 * copies the session table, changes the copy and stores a copy of the result back. Page_Load also
 * wires the handlers, sets the key field and edit form, and adds the print link and the
 * code-sample list.
 */
namespace SyleTo.DataGrid.Installation.Ex
{
	using System;
	using System.Data;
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
	///		Descripción breve de UC_RowInUpDl.
	/// </summary>
	public class UC_RowInUpDl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		public System.Web.UI.WebControls.PlaceHolder PH_ExampleCodes;
		protected SyleTo.WebControls.RensaNex dg1;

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

		public string PrintVersionLinkParameter
		{
			get{return this._PrintVersionLinkParameter;}
			set{this._PrintVersionLinkParameter = value;}
		}
		#endregion
		
		#region " Atributos Privados "
		/// <summary>
		/// Session key for the working table. Page_Load and all three handlers read and write this
		/// one entry, so it is shared by every request in the session.
		/// </summary>
		private string SessName = "cvbjer7543";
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

				// Copied from Main on every load, overriding any value a host set through these
				// setters.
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
					// The full control path is URL-encoded before it is handed to the print link.
					UCPL_PrintVersionLinkControl.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + this.PrintVersionLinkParameter);
					UCPL_PrintVersionLinkControl.PrintASPXPath = this.HTMLPath + "/Ex/Print.aspx";

					this.PH_Print_Version_Link.Controls.Add(UCPL_PrintVersionLinkControl);
				}
				//- - - - - - - - - -
				//DataGrid
				//- - - - - - - - - -
				#region " DataGrid "
				//- - - - - - - - - -
				//SkinFolder
				//- - - - - - - - - -
				dg1.SkinFolder = "~/Skins/SyleTo/";
				//- - - - - - - - - -
				//Primary Key
				//- - - - - - - - - -
				dg1.KeyFieldName = "CustomerID";
				//- - - - - - - - - -
				//EditForm
				//- - - - - - - - - -
				dg1.EditForm = "~/Templates/EditForm.ascx";
				//- - - - - - - - - -
				//Events
				//- - - - - - - - - -
				dg1.InsertCommand += new DataGridEventHandler(this.dg1_InsertCommand);
				dg1.UpdateCommand += new DataGridEventHandler(this.dg1_UpdateCommand);
				dg1.DeleteCommand += new DataGridEventHandler(this.dg1_DeleteCommand);
				//- - - - - - - - - -
				//DataBind DataGrid
				//- - - - - - - - - -
				string sSQL ;
				// Unlike the other examples there is no PostalCode here, so the table holds four
				// data columns plus UpdateDelete. The four-value row built in dg1_InsertCommand
				// depends on this column order.
				sSQL	= @"SELECT CustomerID, CompanyName, ContactName, 
				Address FROM Customers ORDER BY CustomerID";

				System.Data.DataTable oTable = null ;
				System.Data.DataTable oTable_Original = null ;

				// A null entry means nothing is stored yet for this session; only then is the
				// database queried.
				if(this.Session[this.SessName] == null)
				{
					//Crear tabla desde la BD
					oTable_Original =  new DataTable();
					oTable_Original =  Main.GetDataTableOle(sSQL);

					//Permitir actualizar o eliminar
					DataColumn oColumn = new DataColumn();
					oColumn.ColumnName = "UpdateDelete";
					oColumn.DataType = System.Type.GetType("System.String");
					// The empty-string default fills this column for existing rows and for rows
					// added later with only four values.
					oColumn.DefaultValue = "";
					oTable_Original.Columns.Add(oColumn);

					// The session keeps a copy and the grid binds the original, so the grid never
					// holds the stored object itself.
					this.Session[this.SessName] = oTable_Original.Copy();
					oTable = oTable_Original;
				}
				else
				{
					oTable_Original = (System.Data.DataTable)this.Session[this.SessName];
					// A copy is bound so the grid's data stays separate from the session table
					// that the handlers replace.
					oTable = oTable_Original.Copy();
				}

				//Ligar
				this.dg1.DataSource =   oTable;
				// Column settings below come after binding and include the UpdateDelete column
				// added above.
				this.dg1.DataBind();

				//- - - - - - - - - -
				//Columns
				//- - - - - - - - - -
                //Permitir actualizar o eliminar
				dg1.Columns["UpdateDelete"].HeaderText = "";
				// The UpdateDelete column has a blank header, and its cells render from the
				// UpdateDelete.htm template.
				dg1.Columns["UpdateDelete"].Template = this.ApplicationPath + "/Templates/UpdateDelete.htm";
				//Pregunta para eliminar
				this.dg1.ConfirmTextDelete = "Are you sure?";

				this.dg1.Columns["CustomerID"].Width = Unit.Pixel(80);
				this.dg1.Columns["CompanyName"].Width = Unit.Pixel(150);
				this.dg1.Columns["UpdateDelete"].Width = Unit.Pixel(85);
				//- - - - - - - - - -
				#endregion
				//- - - - - - - - - -
				//CodeSamples
				//- - - - - - - - - -
				#region " CodeSamples "
				string FN = "RowInUpDl";
				UC_CodeSamples UCPL_CodeSampleControl;
				UCPL_CodeSampleControl = (UC_CodeSamples) this.LoadControl( this.ApplicationPath  + "/Common/UC_CodeSamples.ascx");
				UCPL_CodeSampleControl.ID = "EC";
				// Besides the WebForm1 sources, the list covers UpdateDelete.htm and the EditForm
				// control with its code files, because the grid set-up above refers to both.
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
				UCPL_CodeSampleControl.Add(
					"UpdateDelete.htm" ,
					this.ApplicationPath + "/Templates/UpdateDelete.htm" ,
					CodeSampleLink.TypeValues.HTML);
				UCPL_CodeSampleControl.Add(
					"EditForm.ascx" ,
					this.ApplicationPath + "/Templates/EditForm.ascx" ,
					CodeSampleLink.TypeValues.ASCX);
				UCPL_CodeSampleControl.Add(
					"EditForm.ascx.cs" ,
					this.ApplicationPath + "/Ex/Codes/EditForm.ascx.cs" ,
					CodeSampleLink.TypeValues.CS);
				UCPL_CodeSampleControl.Add(
					"EditForm.ascx.vb" ,
					this.ApplicationPath + "/Ex/Codes/EditForm.ascx.vb" ,
					CodeSampleLink.TypeValues.VB);
				//Files used
				UCPL_CodeSampleControl.Add(
					"Skin Style" ,
					this.dg1.SkinFolder.Replace("~",this.ApplicationPath) + @"CSSStyle.CSS" ,
					CodeSampleLink.TypeValues.CSS);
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
				// Off a production server the exception propagates. On a production server it is
				// reported and the page still renders.
				if(Main.IsProductionServer)
				{
					try
					{SyleTo.DataGrid.Installation.Error.RaiseError(new Exception(), SyleTo.DataGrid.Installation.Error.GetParentMethod(), "Error detected! Description: " + e1.Message, this);}
					catch(Exception e2)
					{
						// Newlines become commas, and quotes and backslashes become placeholder
						// tokens, so the text fits inside the single-quoted SendError argument.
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
		
		//- - - - - - - - - -
		//Insert
		//- - - - - - - - - -
		private void dg1_InsertCommand(object sender, DataGridEventArgs e)  
		{
			//Gets table
			System.Data.DataTable oTable = null ;
			// Requires the session table that Page_Load stores; if the entry is null, the Copy
			// call below throws.
			oTable = (System.Data.DataTable)this.Session[this.SessName];

			// All work happens on a copy, so the exceptions below leave the session table as it
			// was.
			System.Data.DataTable oTableNew = oTable.Copy();

			//Gets primary key value
			string CustomerID = e.EditFormFields["txtCustomerID"].ToString();

			//Primary Key value empty
			if(CustomerID == "")
			{throw new Exception("Index or primary key cannot contain a Null value.");}

			//Validate primary key
			string Filter = "CustomerID = '" + CustomerID.Replace("'", "''") + "'";
			// Quotes in the key are doubled for the Select expression, so O'Neil is filtered as
			// CustomerID = 'O''Neil'. Any match rejects the insert as a duplicate.
			DataRow[] drows = oTableNew.Select(Filter);
			if(drows.Length > 0)
			{throw new Exception("Cannot insert duplicate key in object 'Customers'.");}
			
			//Fill row
			//>>>>>>>> IMPORTANTE: Control HTML Server!
			object[] RowValues = new object[4];
			// Each value is HTML-encoded and placed in column order: CustomerID, CompanyName,
			// ContactName, Address. UpdateDelete gets its empty default.
			RowValues[0] = Server.HtmlEncode(e.EditFormFields["txtCustomerID"].ToString());
			RowValues[1] = Server.HtmlEncode(e.EditFormFields["txtCompanyName"].ToString());
			RowValues[2] = Server.HtmlEncode(e.EditFormFields["txtContactName"].ToString());
			RowValues[3] = Server.HtmlEncode(e.EditFormFields["txtAddress"].ToString());

			//Add row
			oTableNew.Rows.Add(RowValues);
			
			//>>>>>>>> IMPORTANTE: El np. de registro es vital.
			e.GridRowKeyValue = e.EditFormFields["txtCustomerID"].ToString();

			//Returns table
			this.Session[this.SessName] = oTableNew.Copy() ;
		}
		//- - - - - - - - - -


		//- - - - - - - - - -
		//Update
		//- - - - - - - - - -
		private void dg1_UpdateCommand(object sender, DataGridEventArgs e)
		{
			//GridRow: Selected Row
			GridRow gr = e.GridRow;

			//Debug
			if(gr == null) {return;}

			//Gets table
			System.Data.DataTable oTable = null ;
			// A null GridRow has already returned above without touching the session.
			oTable = (System.Data.DataTable)this.Session[this.SessName];

			// Edits go to a copy, which replaces the session entry only after the lookup succeeds.
			System.Data.DataTable oTableNew = oTable.Copy();

			//Search selected row
			DataRow[] drows = oTableNew.Select("CustomerID='" + Convert.ToString(gr.RowID).Replace("'", "''") + "'");

			// Exactly one matching row is required. Zero matches, or several rows sharing the key,
			// raise InvalidOperationException and leave the session table unchanged.
			if (drows.Length != 1)
			{
				throw new System.InvalidOperationException(
					"A row with the primary key of " + gr.RowID + " could not be found.");
			}

			// CustomerID is not edited, so the row keeps its key. Only the other three fields are
			// replaced with encoded form values.
			drows[0].BeginEdit();
			//>>>>>>>> IMPORTANTE: Control HTML Server!
			drows[0]["CompanyName"] = Server.HtmlEncode(e.EditFormFields["txtCompanyName"].ToString());
			drows[0]["ContactName"] = Server.HtmlEncode(e.EditFormFields["txtContactName"].ToString());
			drows[0]["Address"] = Server.HtmlEncode(e.EditFormFields["txtAddress"].ToString());

			// AcceptChanges ends the edit begun above and marks the rows unchanged before the copy
			// is stored.
			oTableNew.AcceptChanges();

			//Returns table
			this.Session[this.SessName] = oTableNew.Copy() ;
		}
		//- - - - - - - - - -



		//- - - - - - - - - -
		//Delete
		//- - - - - - - - - -
		private void dg1_DeleteCommand(object sender, DataGridEventArgs e)
		{
			//GridRow: Selected Row
			GridRow gr = e.GridRow;

			//Debug
			if(gr == null) {return;}

			//Gets table
			System.Data.DataTable oTable = null ;
			// Reached only when a GridRow was supplied; it reads the same session entry as the
			// other handlers.
			oTable = (System.Data.DataTable)this.Session[this.SessName];

			System.Data.DataTable oTableNew = oTable.Copy();

			//Search selected row
			DataRow[] drows = oTableNew.Select("CustomerID='" + Convert.ToString(gr.RowID).Replace("'", "''") + "'");

			// The same single-match rule as in dg1_UpdateCommand applies before anything is
			// removed.
			if (drows.Length != 1)
			{
				throw new System.InvalidOperationException(
					"A row with the primary key of " + gr.RowID + " could not be found.");
			}

			// Remove takes the row out of the table entirely instead of marking it Deleted, so the
			// stored copy no longer contains it.
			oTableNew.Rows.Remove(drows[0]);

			//Returns table
			this.Session[this.SessName] = oTableNew.Copy() ;
		}
		//- - - - - - - - - -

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
