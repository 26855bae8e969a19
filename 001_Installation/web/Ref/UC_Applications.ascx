<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_Applications" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Applications</h2>
<p>SyleTo DataGrid suits pages that list many records in a fixed area: back-office lists, reports with sorting and paging, and small
master data editors built on the edit form.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
