<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_Members" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Members</h2>
<h3>Properties of RensaNex</h3>
<table border="1" cellpadding="3" cellspacing="0" style="border-collapse:collapse;font-size:11px;">
<tr><td>AutoPostBackOnSelect</td><td>Post back when a row is selected (raises SelectCommand).</td></tr>
<tr><td>AutoResize</td><td>None, Width, Height, WidthAndHeight: size the grid to its data.</td></tr>
<tr><td>BottomBar.Template</td><td>Path of the bottom bar template (XML).</td></tr>
<tr><td>ClientScriptSource</td><td>GeneratedByComponent (the script is written into the page) or ExternalFile (the page links DataGrid.js).</td></tr>
<tr><td>ClientSideOnPage, ClientSideOnSelect</td><td>Names of client-side functions called when a page is shown / a row is selected (with the row's key).</td></tr>
<tr><td>Columns</td><td>The columns (after DataBind): HeaderText, Width, Visible, Sortable, Resizable, CssClass, FormatString, FormatType, FormatProvider, FormatOrder, Template.</td></tr>
<tr><td>ConfirmTextInsert, ConfirmTextUpdate, ConfirmTextDelete</td><td>Texts of the confirmation before a row is inserted, updated, deleted.</td></tr>
<tr><td>CSSSource, CSSClassesPrefix</td><td>Where the CSS Style comes from (SkinFolder or Page) and the prefix of its classes.</td></tr>
<tr><td>DataSource</td><td>A DataTable or DataView.</td></tr>
<tr><td>EditForm</td><td>Virtual path of the user control used to insert and update rows.</td></tr>
<tr><td>EditFormMethod, EditFormRow (static)</td><td>For the edit form: Insert or Update, and the row being updated.</td></tr>
<tr><td>Width, Height</td><td>Size of the grid (100-4096 and 60-2048 pixels).</td></tr>
<tr><td>KeyFieldName</td><td>The column that identifies a row.</td></tr>
<tr><td>LicenseFileName</td><td>Name of the licence key file (DataGrid_Lic.xml).</td></tr>
<tr><td>Lite</td><td>Lite mode.</td></tr>
<tr><td>PageSize, PageCount</td><td>Rows per page (1-10000) and the number of pages.</td></tr>
<tr><td>Rows</td><td>The rows: RowID, RowIndex, Cells.</td></tr>
<tr><td>SkinFolder</td><td>Folder of the skin: CSSStyle.CSS and the bar and sort images.</td></tr>
<tr><td>WarningsEnabled</td><td>Client-side warnings when the grid has not started properly.</td></tr>
</table>
<h3>Events</h3>
<p>InsertCommand, UpdateCommand, DeleteCommand, SelectCommand (DataGridEventHandler; DataGridEventArgs: GridRow, GridRowKeyValue, EditFormFields). An exception thrown by a handler is shown to the user and the grid stays as it was.</p>
<h3>Methods</h3>
<p>DataBind(): builds the columns and rows from DataSource.</p>
