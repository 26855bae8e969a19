<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.ASPX_Viewer" %>
<!DOCTYPE html>
<html>
<head><title>SyleTo DataGrid - Viewer</title>
<style type="text/css">
body {font-family:Tahoma,Verdana,sans-serif; font-size:12px;}
pre.code {font-family:Consolas,Courier New,monospace; font-size:12px;}
.imglbl {font-size:11px;}
</style>
<%= SyleTo.DataGrid.Installation.Main.IsProductionServer ? SyleTo.DataGrid.Installation.Main.GetErrorNotifJS() : "" %></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
