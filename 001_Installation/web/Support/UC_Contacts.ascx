<%@ Control Language="c#" %>
<h2>Contacts</h2>
<p>SyleTo Corporation<br/>Web: http://www.vendor.example<br/>Questions about licences and support go through the vendor's web site.</p>
