<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_UpgrPolicy" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Upgrade Policy</h2>
<p>A licence covers the version it was issued for and its builds (the build number is the third part of the version, 1.0.<b>174</b>).
The control's script checks that it matches the server part: after an upgrade, replace both the assembly and <code>DataGrid.js</code>.</p>
