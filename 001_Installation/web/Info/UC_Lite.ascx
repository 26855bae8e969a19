<%@ Control Language="c#" %>
<%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %>
<h2>Lite Version</h2>
<p>With <code>Lite="true"</code> the grid shows no trial notice, and keeps these settings at their defaults (a message says so when a page changes one):</p>
<ul>
<li><code>PageSize</code> stays 20, <code>AutoResize</code> stays None, <code>EditForm</code> is not used, and the bottom bar has no New Row button;</li>
<li>every column is visible, with its column name as header, no <code>FormatString</code>, <code>CssClass</code> or <code>Template</code>;</li>
<li>no bottom bar template: the default bottom bar is used.</li>
</ul>
<p>A Lite grid with nothing bound shows the control's default data:</p>
<SyleTo:RensaNex id="dgLite" runat="server" Lite="true" Width="300" Height="120" />
