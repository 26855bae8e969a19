<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_Types" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Licence Types</h2>
<ul>
<li><b>Trial</b>: with no licence key file the grid works with every feature, but on the first view of a session, and again from time to time, it shows a notice that the copy is unlicensed in place of the grid.</li>
<li><b>Lite</b>: with <code>Lite="true"</code> there is no notice; the grid keeps its defaults for the page size, resizing, edit form, column settings and bottom bar (see <a href="Lite.aspx">Lite Version</a>).</li>
<li><b>Licensed</b>: a licence key file (see <a href="Key.aspx">Licence Key</a>) removes the notice and the limits.</li>
</ul>
