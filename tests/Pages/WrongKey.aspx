<%@ Page Language="C#" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<script runat="server">
void Page_Load(object sender, EventArgs e) { dg1.KeyFieldName = "NoSuchColumn"; }
</script>
<html><body><form runat="server"><SyleTo:RensaNex id="dg1" runat="server" /></form></body></html>
