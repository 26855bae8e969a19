<%@ Control Language="c#" %>
<h2>Licence Key</h2>
<p>The licence key is an XML file named <code>DataGrid_Lic.xml</code> (the <code>LicenseFileName</code> property), with an element
<code>&lt;license key="..."/&gt;</code>. The control looks for it in the folder of its own assembly, the application's <code>bin</code> folder.
Without it the grid runs as a trial and shows the unlicensed notice; no key is shipped with this site.</p>
