<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_BhvWH" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Behavior: Width and Height</h2>
<p>Choose a size: the page posts back and the grid is drawn in the new <code>Width</code> and <code>Height</code>.</p>
Size: <asp:DropDownList id="ddlWidthHeight" runat="server">
<asp:ListItem Value="1">550 x 250</asp:ListItem>
<asp:ListItem Value="2">400 x 200</asp:ListItem>
<asp:ListItem Value="3">250 x 150</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="tbWidthHeight" runat="server" style="display:none;" /><br/><br/>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
