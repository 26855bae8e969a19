<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_Features" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Features</h2>
<ul>
<li>Binds a <code>DataTable</code> or <code>DataView</code> and shows it page by page (<code>PageSize</code>, 20 rows by default).</li>
<li>Pages, sorts (ascending, then descending) and resizes columns in the browser; only the rows of another page or another order are asked from the server.</li>
<li>Columns: <code>HeaderText</code>, <code>Width</code>, <code>Visible</code>, <code>Sortable</code>, <code>Resizable</code>, <code>CssClass</code>, <code>FormatString</code> with a culture, HTML or XSL <code>Template</code>.</li>
<li>Rows: <code>KeyFieldName</code>; selection handled on the client (<code>ClientSideOnSelect</code>) or on the server (<code>AutoPostBackOnSelect</code>, <code>SelectCommand</code>).</li>
<li>Insert, update and delete through an edit form (<code>EditForm</code>, a user control) and the <code>InsertCommand</code>, <code>UpdateCommand</code> and <code>DeleteCommand</code> events.</li>
<li>Skins (<code>SkinFolder</code>: a CSS file and images), a bottom bar template, <code>AutoResize</code>, several grids on a page.</li>
<li>Page state (page, sort, selection, column widths) survives a postback.</li>
</ul>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
