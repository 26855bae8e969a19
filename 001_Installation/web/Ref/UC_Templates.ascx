<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_Templates" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Templates</h2>
<h3>Bottom bar (BottomBar.Template)</h3>
<p>An XML file with the root <code>BottomBar</code> and, in order of display: <code>Button</code> (Action PageFirst, PagePrev, PageNext, PageLast, RowNew; Title),
<code>Info</code> (Data Pages with $PageNumber$ and $PagesInTotal$, or Rows with $ItemFirst$, $ItemLast$ and $ItemsInTotal$), <code>StatusBar</code>
(MsgReady, MsgLoading, MsgInserting, MsgUpdating, MsgDeleting, MsgNoRecords), <code>Spacer</code> (Width) and <code>Separator</code>.</p>
<h3>Columns (GridColumn.Template)</h3>
<p>An HTML file in which $RowID$, $CellValue$ and $ColumnName$ (any column of the row) are replaced, and ~ by the application path.
A template that holds an <code>xsl:template</code> named <code>Main</code> is transformed as XSL after the replacement.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
