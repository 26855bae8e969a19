<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_CodeSamples" %>
<div style="margin-top:12px;border-top:1px solid #ccc;padding-top:4px;"><b><asp:Label id="lblTitle" runat="server" /></b>
<asp:PlaceHolder id="PH_Table" runat="server" /></div>
