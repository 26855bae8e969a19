<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ex.UC_PageEvntClnt" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Paging: Client-Side Page Event</h2>
<p>The function named by <code>ClientSideOnPage</code> runs each time a page is shown.</p>
<script type="text/javascript">
function OnPageOpened(page){document.getElementById('lblPage').innerHTML = 'Page <b>' + page + '</b> was opened.';}
</script>
<SyleTo:RensaNex id="dg1" runat="server" Width="560" Height="300" />
<p id="lblPage">&nbsp;</p>
<asp:PlaceHolder id="PH_ExampleCodes" runat="server" />
