<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_RowID" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Row: Row ID</h2>
<p>With <code>KeyFieldName="CustomerID"</code> the client-side function gets the CustomerID of the selected row.</p>
<script type="text/javascript">
function ClientSideOnSelect(key){document.getElementById('lblRowID').innerHTML = 'CustomerID of the selected row: <b>' + key + '</b>';}
</script>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<p id="lblRowID">No row is selected.</p>
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
