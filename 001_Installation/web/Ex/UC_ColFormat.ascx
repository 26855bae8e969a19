<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_ColFormat" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Column: Formatting</h2>
<p>DateTime, Currency and Number are formatted by the culture chosen below (<code>FormatString</code>, <code>FormatProvider</code>).</p>
Culture: <asp:DropDownList id="ddlCulture" runat="server" AutoPostBack="true" /><br/><br/>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
