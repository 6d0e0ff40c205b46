<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/record">
    <div>
      <h2><xsl:value-of select="name" /></h2>
      <dl>
        <xsl:for-each select="*">
          <dt><xsl:value-of select="local-name()" /></dt><dd><xsl:value-of select="." /></dd>
        </xsl:for-each>
      </dl>
    </div>
  </xsl:template>
</xsl:stylesheet>
