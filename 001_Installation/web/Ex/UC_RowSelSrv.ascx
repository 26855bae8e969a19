<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_RowSelSrv" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Row: Server-Side Selection</h2>
<p>Click a row: the page posts back and the <code>SelectCommand</code> handler lists the row's cells.</p>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<p><asp:Label id="lblSelRow" runat="server" /></p>
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
