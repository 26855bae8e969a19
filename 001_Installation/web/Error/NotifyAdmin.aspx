<%@ Page Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Info.ASPX_NotifyAdmin" %>
