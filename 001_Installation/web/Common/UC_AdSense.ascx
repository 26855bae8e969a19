<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Common.UC_AdSense" %>
<div class="AdSense" style="width:468px;height:60px;border:1px solid #ccc;background-color:#f4f4f4;color:#999;text-align:center;line-height:60px;">Advertisement</div>
