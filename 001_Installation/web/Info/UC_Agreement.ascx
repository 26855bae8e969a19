<%@ Control Language="c#" %>
<h2>Licence Agreement</h2>
<p>SyleTo DataGrid is licensed, not sold. The licensee may use the control in its applications and deploy the assembly with them.
It may not pass on the licence key file, remove the licence check, or sell the control as a component of its own.
The control is provided as it is, without warranty.</p>
