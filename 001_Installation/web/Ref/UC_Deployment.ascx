<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_Deployment" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Deployment</h2>
<ol>
<li>Copy <code>SyleTo.WebControls.DataGrid.dll</code> to the application's <code>bin</code> folder (and the licence key file beside it, if any).</li>
<li>Register the control on the page: <code>&lt;%@ Register TagPrefix="SyleTo" Namespace="SyleTo.WebControls" Assembly="SyleTo.WebControls.DataGrid" %&gt;</code>.</li>
<li>Copy the skin folders and templates the pages use.</li>
<li>With <code>ClientScriptSource="ExternalFile"</code>, copy <code>DataGrid.js</code> and link it from the pages.</li>
</ol>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
