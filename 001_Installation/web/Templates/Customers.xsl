<!-- Column template of the ColTemplXSL example: the Main template that the grid calls, with the row's $Column$ values -->
<xsl:template name="Main">
	<xsl:variable name="company">$CompanyName$</xsl:variable>
	<b><xsl:value-of select="translate($company, 'abcdefghijklmnopqrstuvwxyz', 'ABCDEFGHIJKLMNOPQRSTUVWXYZ')" /></b> ($CustomerID$)<br/>
	<xsl:value-of select="concat('Contact: ', '$ContactName$')" /><br/>
	$Address$, $PostalCode$
</xsl:template>
