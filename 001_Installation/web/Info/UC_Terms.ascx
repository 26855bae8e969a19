<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_Terms" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Terms</h2>
<p>The trial copy may be used to evaluate SyleTo DataGrid. Using it in a product requires a licence key file, or the Lite mode with its limits.
The licence key file is issued for one licensee and may not be passed on. The full terms are in the <a href="Agreement.aspx">Licence Agreement</a>.</p>
