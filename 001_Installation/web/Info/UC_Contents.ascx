<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_Contents" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Contents</h2>
<h3>Product Information</h3>
<asp:Label id="lblProductInfo" runat="server" />
<h3>Live Demos</h3>
<asp:Label id="lblLiveDemos" runat="server" />
