<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_RowSelClnt" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Row: Client-Side Selection</h2>
<p>Click a row: the client-side function named by <code>ClientSideOnSelect</code> gets the row's key.</p>
<script type="text/javascript">
function OnRowSelect(key){document.getElementById('lblKey').innerHTML = 'Selected row: <b>' + key + '</b>';}
</script>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" ClientSideOnSelect="OnRowSelect" />
<p id="lblKey">No row is selected.</p>
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
