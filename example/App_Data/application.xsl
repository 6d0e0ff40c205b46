<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/results">
    <ul>
      <xsl:for-each select="result">
        <li><xsl:value-of select="name" /> (<xsl:value-of select="uid" />)</li>
      </xsl:for-each>
    </ul>
  </xsl:template>
</xsl:stylesheet>
