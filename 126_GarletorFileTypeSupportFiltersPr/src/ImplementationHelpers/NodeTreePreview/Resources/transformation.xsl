<?xml version="1.0" encoding="utf-8"?>
<!-- The node tree preview of an XML document: each element a box with its start tag (its attributes), its content
     indented under it and its end tag; text that is not only white space, comments. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>Node tree</title>
      </head>
      <body>
        <xsl:apply-templates select="node()"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*">
    <div class="node">
      <span class="tag">
        <xsl:text>&lt;</xsl:text>
        <xsl:value-of select="name()"/>
        <xsl:for-each select="@*">
          <xsl:text> </xsl:text>
          <span class="attribute-name"><xsl:value-of select="name()"/></span>
          <xsl:text>="</xsl:text>
          <span class="attribute-value"><xsl:value-of select="."/></span>
          <xsl:text>"</xsl:text>
        </xsl:for-each>
        <xsl:text>&gt;</xsl:text>
      </span>
      <div class="children">
        <xsl:apply-templates select="node()"/>
      </div>
      <span class="tag">
        <xsl:text>&lt;/</xsl:text>
        <xsl:value-of select="name()"/>
        <xsl:text>&gt;</xsl:text>
      </span>
    </div>
  </xsl:template>

  <xsl:template match="text()">
    <xsl:if test="normalize-space(.) != ''">
      <span class="text"><xsl:value-of select="."/></span>
    </xsl:if>
  </xsl:template>

  <xsl:template match="comment()">
    <div class="comment">
      <xsl:text>&lt;!--</xsl:text>
      <xsl:value-of select="."/>
      <xsl:text>--&gt;</xsl:text>
    </div>
  </xsl:template>

  <xsl:template match="processing-instruction()"/>
</xsl:stylesheet>
