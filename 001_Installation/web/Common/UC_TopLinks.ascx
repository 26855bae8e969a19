<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_TopLinks" %>
<a href="<%= HTMLPath %>/Default.aspx">Home</a>
<a href="<%= HTMLPath %>/Info/Contents.aspx">Contents</a>
<a href="<%= HTMLPath %>/Support/Contacts.aspx">Contacts</a>
