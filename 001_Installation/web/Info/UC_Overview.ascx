<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_Overview" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Overview</h2>
<p>SyleTo DataGrid is an ASP.NET server control (<code>SyleTo.WebControls.RensaNex</code>) that shows tabular data
in a fixed-size grid with a header, a scrolling rows area and a bottom bar. The server binds the data and writes the
current page; the grid's client script shows it, pages through the rows, sorts, resizes columns and selects rows
without reloading the page, asking the server only for what it has not got.</p>
<ul>
<li>Data: any <code>DataTable</code> or <code>DataView</code>; paging by <code>PageSize</code>; rows identified by <code>KeyFieldName</code>.</li>
<li>Columns: header texts, widths, resizing and sorting, visibility, CSS classes, format strings by culture, HTML and XSL templates.</li>
<li>Rows: selection on the client (<code>ClientSideOnSelect</code>) or on the server (<code>SelectCommand</code>); insert, update and delete through an edit form.</li>
<li>Look: skins (a folder with a CSS file and images), bottom bar templates, automatic resizing.</li>
</ul>
<p>The examples in the menu on the left show each feature with its source code.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
