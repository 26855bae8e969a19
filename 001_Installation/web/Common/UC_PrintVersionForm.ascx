<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_PrintVersionForm" %>
<%= DataGridJS %><%= SubmitJS %>
<div style="font-family:Tahoma,Verdana,sans-serif;font-size:12px;padding:8px;">
<asp:PlaceHolder id="ph_UC_ForPrinting" runat="server" />
</div>
