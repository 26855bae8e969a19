<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_BhvRsz" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Behavior: Auto Resize</h2>
<p><code>AutoResize="WidthAndHeight"</code>: the grid takes the size of its columns and of the rows of the page.</p>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
