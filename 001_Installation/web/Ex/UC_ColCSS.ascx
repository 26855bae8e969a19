<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_ColCSS" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Column: CSS Classes</h2>
<p>Each column has a CSS class (<code>CssClass</code>) of the skin.</p>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
