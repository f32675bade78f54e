<?xml version="1.0" encoding="utf-8"?>
<!-- Turns a CRM 4 fetch result (resultset/result/attribute) into DataSet XML: one Table row per result, one column per attribute. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no" />
  <xsl:template match="/">
    <NewDataSet>
      <xsl:for-each select="resultset/result">
        <Table>
          <xsl:for-each select="*">
            <xsl:element name="{local-name()}">
              <xsl:value-of select="." />
            </xsl:element>
          </xsl:for-each>
        </Table>
      </xsl:for-each>
    </NewDataSet>
  </xsl:template>
</xsl:stylesheet>
