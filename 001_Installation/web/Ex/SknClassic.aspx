<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.ASPX_SknClassic" %>
<!DOCTYPE html>
<html>
<head><title>SyleTo DataGrid</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:PlaceHolder id="PH_Main" runat="server" />
</form>
</body>
</html>
