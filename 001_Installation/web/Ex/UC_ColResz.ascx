<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_ColResz" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Column: Resizing</h2>
<p>Drag the right edge of a header cell to resize its column. CompanyName cannot be resized.</p>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
