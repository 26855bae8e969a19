<%@ Page Language="C#" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<html><body><form runat="server"><SyleTo:RensaNex id="dg1" runat="server" Lite="true" PageSize="10" /></form></body></html>
