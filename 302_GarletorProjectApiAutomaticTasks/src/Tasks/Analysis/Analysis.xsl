<?xml version="1.0" encoding="utf-8"?>
<!-- The analysis report (AnalysisTaskReport) as an HTML page: the project and language it ran on, one table of counts
     for each file and one for the batch total, by category (the fuzzy bands from the highest down), and the settings. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes"/>

  <xsl:variable name="settings" select="/task/taskInfo/settings"/>

  <xsl:template match="/task">
    <html>
      <head>
        <title>Analyze Files Report</title>
      </head>
      <body>
        <h1>Analyze Files Report</h1>
        <xsl:apply-templates select="taskInfo"/>
        <xsl:for-each select="file">
          <h2><xsl:value-of select="@name"/></h2>
          <xsl:apply-templates select="analyse"/>
          <xsl:for-each select="mergedFiles/mergedFile">
            <h3><xsl:value-of select="@name"/></h3>
            <xsl:apply-templates select="analyse"/>
          </xsl:for-each>
        </xsl:for-each>
        <h2>Total</h2>
        <xsl:apply-templates select="batchTotal/analyse"/>
        <xsl:apply-templates select="taskInfo/settings"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="taskInfo">
    <table>
      <tr><th>Project</th><td><xsl:value-of select="project/@name"/></td></tr>
      <tr><th>Language</th><td><xsl:value-of select="language/@name"/></td></tr>
      <xsl:if test="customer">
        <tr><th>Customer</th><td><xsl:value-of select="customer/@name"/></td></tr>
      </xsl:if>
      <xsl:for-each select="tm">
        <tr><th>Translation provider</th><td><xsl:value-of select="@name"/></td></tr>
      </xsl:for-each>
      <tr><th>Run at</th><td><xsl:value-of select="@runAt"/></td></tr>
      <xsl:if test="@runTime">
        <tr><th>Run time</th><td><xsl:value-of select="@runTime"/></td></tr>
      </xsl:if>
    </table>
  </xsl:template>

  <!-- The counts of a file or of the total. Cross-file repetitions, locked segments and internal fuzzy matches have
       rows where the settings report them. -->
  <xsl:template match="analyse">
    <table border="1">
      <tr><th>Type</th><th>Segments</th><th>Words</th><th>Characters</th><th>Placeables</th><th>Tags</th></tr>
      <xsl:apply-templates select="perfect" mode="row"><xsl:with-param name="label" select="'Perfect Match'"/></xsl:apply-templates>
      <xsl:apply-templates select="inContextExact" mode="row"><xsl:with-param name="label" select="'Context Match'"/></xsl:apply-templates>
      <xsl:apply-templates select="repeated" mode="row"><xsl:with-param name="label" select="'Repetitions'"/></xsl:apply-templates>
      <xsl:if test="not($settings/@reportCrossFileRepetitions = 'no')">
        <xsl:apply-templates select="crossFileRepeated" mode="row"><xsl:with-param name="label" select="'Cross-file Repetitions'"/></xsl:apply-templates>
      </xsl:if>
      <xsl:apply-templates select="exact" mode="row"><xsl:with-param name="label" select="'100%'"/></xsl:apply-templates>
      <xsl:if test="not($settings/@reportLockedSegments = 'no')">
        <xsl:apply-templates select="locked" mode="row"><xsl:with-param name="label" select="'Locked'"/></xsl:apply-templates>
      </xsl:if>
      <xsl:for-each select="fuzzy">
        <xsl:sort select="@min" data-type="number" order="descending"/>
        <xsl:apply-templates select="." mode="row"><xsl:with-param name="label" select="concat(@min, '% - ', @max, '%')"/></xsl:apply-templates>
      </xsl:for-each>
      <xsl:if test="not($settings/@reportInternalFuzzyMatchLeverage = 'no')">
        <xsl:for-each select="internalFuzzy">
          <xsl:sort select="@min" data-type="number" order="descending"/>
          <xsl:apply-templates select="." mode="row"><xsl:with-param name="label" select="concat('Internal ', @min, '% - ', @max, '%')"/></xsl:apply-templates>
        </xsl:for-each>
      </xsl:if>
      <xsl:apply-templates select="new" mode="row"><xsl:with-param name="label" select="'New'"/></xsl:apply-templates>
      <xsl:apply-templates select="total" mode="row"><xsl:with-param name="label" select="'Total'"/></xsl:apply-templates>
    </table>
  </xsl:template>

  <xsl:template match="*" mode="row">
    <xsl:param name="label"/>
    <tr>
      <td><xsl:value-of select="$label"/></td>
      <td><xsl:value-of select="@segments"/></td>
      <td><xsl:value-of select="@words"/></td>
      <td><xsl:value-of select="@characters"/></td>
      <td><xsl:value-of select="@placeables"/></td>
      <td><xsl:value-of select="@tags"/></td>
    </tr>
  </xsl:template>

  <xsl:template match="settings">
    <h2>Settings</h2>
    <table>
      <xsl:for-each select="@*">
        <tr><th><xsl:value-of select="name()"/></th><td><xsl:value-of select="."/></td></tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
