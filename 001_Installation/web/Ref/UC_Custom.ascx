<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_Custom" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Customization</h2>
<p>A skin is a folder with <code>CSSStyle.CSS</code> and the images of the bottom bar and of the sort order. The grid prefixes the CSS classes
with <code>CSSClassesPrefix</code> (computed from the skin folder when empty), so several skins can share a page. The classes:
GridDIV, GridRowsDIV, GridHeaderDIV, GridHeaderTD, GridRowsTABLE, GridColumnResizedDIV, GridBarDIV, GridBarTABLE, GridBarButtonTD,
GridBarSpacerTD, GridBarPagesTD, GridBarRowsTD, GridBarStatusBarTD, GridBarSeparatorTD, GridEditFormDIV, and for rows GridRowOdd,
GridRowEven, GridRowOver, GridRowSelected. Each rule must start a line of the CSS file.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
