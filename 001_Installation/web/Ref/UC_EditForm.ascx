<%@ Control Language="c#" AutoEventWireup="false" Inherits="SyleTo.DataGrid.Installation.Ref.UC_EditForm" %>
<asp:PlaceHolder id="PH_Print_Version_Link" runat="server" />
<h2>Edit Form</h2>
<p>The edit form is a user control named by <code>EditForm</code>. Its fields are HTML server controls (<code>&lt;input runat="server"&gt;</code>);
the grid posts each field by its element id and hands them to the InsertCommand and UpdateCommand handlers in <code>EditFormFields</code>, by control ID.
For an update, <code>RensaNex.EditFormMethod</code> is Update and <code>RensaNex.EditFormRow</code> holds the row: fill the fields in PreRender.
The form's buttons call <code>dg.SaveForm(this)</code> and <code>dg.CloseForm(this)</code>; a row template can call <code>dg.OpenFormForUpdate('$RowID$')</code>
and <code>dg.DeleteRow('$RowID$')</code>.</p>
<asp:PlaceHolder id="PH_AdSense" runat="server" />
