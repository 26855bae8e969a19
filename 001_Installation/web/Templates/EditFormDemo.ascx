<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Templates.EditFormDemo" %>
<table border="0" cellpadding="2" cellspacing="0">
<tr><td>CustomerID:</td><td><input id="txtCustomerID" type="text" runat="server" maxlength="5" style="width:60px;" /></td></tr>
<tr><td>CompanyName:</td><td><input id="txtCompanyName" type="text" runat="server" style="width:200px;" /></td></tr>
<tr><td>ContactName:</td><td><input id="txtContactName" type="text" runat="server" style="width:200px;" /></td></tr>
<tr><td>Address:</td><td><input id="txtAddress" type="text" runat="server" style="width:200px;" /></td></tr>
<tr><td colspan="2" align="right"><input type="button" value="Save" onclick="dg.SaveForm(this);" /> <input type="button" value="Cancel" onclick="dg.CloseForm(this);" /></td></tr>
</table>
