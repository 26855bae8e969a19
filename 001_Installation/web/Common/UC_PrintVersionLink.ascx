<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_PrintVersionLink" %>
<div style="text-align:right;"><asp:HyperLink id="hlPrint" runat="server" Target="_blank">Print version</asp:HyperLink></div>
