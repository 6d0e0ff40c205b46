<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/results">
    <div>
      <h2><xsl:value-of select="site_name" /></h2>
      <p>Records <xsl:value-of select="first_record + 1" /> to <xsl:value-of select="last_record + 1" /> of <xsl:value-of select="total_records" /></p>
      <table>
        <tr><th>Uid</th><th>Name</th><th>Monument type</th></tr>
        <xsl:for-each select="result">
          <tr><td><xsl:value-of select="uid" /></td><td><xsl:value-of select="name" /></td><td><xsl:value-of select="monument_type" /></td></tr>
        </xsl:for-each>
      </table>
    </div>
  </xsl:template>
</xsl:stylesheet>
