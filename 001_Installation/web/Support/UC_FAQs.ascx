<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.UC_FAQs" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>FAQs</h2>
<dl>
<dt><b>The grid shows a grey box with a message instead of the rows.</b></dt>
<dd>That is the control's message box: it names the setting that is wrong (for example a <code>KeyFieldName</code> that is no column, or a template file that cannot be found).</dd>
<dt><b>An alert says that the DataGrid has not started properly.</b></dt>
<dd>The page needs a server-side form (<code>&lt;form runat="server"&gt;</code>), and with <code>ClientScriptSource="ExternalFile"</code> the page must link <code>DataGrid.js</code> of the same version.</dd>
<dt><b>The selected row, the page and the sort order are lost after a postback.</b></dt>
<dd>They are kept in hidden fields only when <code>EnableViewState</code> is true.</dd>
<dt><b>Why does a notice replace the grid?</b></dt>
<dd>No licence key file was found: see <a href="../Info/Types.aspx">Licence Types</a>.</dd>
</dl>
