<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_Main" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.DataGrid.Installation" %>
<%= DataGridJS %><%= SubmitJS %><%= ErrorNotif %><%= NavJS %>
<style type="text/css">
body {margin:0; font-family:Tahoma,Verdana,sans-serif; font-size:12px;}
.Frame {width:100%; border-collapse:collapse;}
.Top {background-color:#3a5f8f; color:#fff; padding:8px 12px;}
.Top a {color:#fff; margin-left:12px;}
.Title {font-size:18px; font-weight:bold;}
.Side {width:210px; vertical-align:top; background-color:#eef2f7; padding:8px;}
.Content {vertical-align:top; padding:12px 16px;}
</style>
<table class="Frame" cellpadding="0" cellspacing="0">
<tr>
<td class="Top" colspan="2"><span class="Title">SyleTo DataGrid</span>
<asp:PlaceHolder id="PH_TopMenu" runat="server" />
<asp:PlaceHolder id="PH_LoggedInfo" runat="server" /></td>
</tr>
<tr>
<td class="Side">
<SyleTo:SyleToNav id="nv1" runat="server" />
<SyleTo:SyleToNav id="nv2" runat="server" />
</td>
<td class="Content"><asp:PlaceHolder id="PH_MainData" runat="server" /></td>
</tr>
</table>
