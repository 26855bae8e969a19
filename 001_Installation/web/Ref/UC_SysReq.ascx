<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_SysReq" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>System Requirements</h2>
<ul>
<li>Server: an ASP.NET host (.NET Framework, or Mono with its ASP.NET server) with session state.</li>
<li>The page needs a server-side form and, since the grid posts back row ids, event validation switched off.</li>
<li>Browser: JavaScript and XMLHttpRequest.</li>
</ul>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
