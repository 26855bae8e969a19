<%@ Control Language="c#" %>
<h2>Source Code</h2>
<p>The site's examples show their code under "Code Samples". The control's server part is <code>SyleTo.WebControls.RensaNex</code>
(DataGrid.cs and its columns, rows and cells); its client part is <code>DataGrid.js</code>, embedded in the assembly.</p>
