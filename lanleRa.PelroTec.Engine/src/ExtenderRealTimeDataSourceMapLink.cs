/*
 * Saves an Extender data source's map link by building an EXECUTE statement for a stored procedure
 * and running it on the data source's connection. The Extender type and ID come from the data
 * source. The map, company and three sequence numbers come from the link.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace lanleRa.PelroTec.Engine
{
  /// <summary>
  /// Real Time DataSource map link for the Extender document
  /// </summary>
  [XmlInclude(typeof(RealTimeDataSourceMapLink))]
  public class ExtenderRealTimeDataSourceMapLink : RealTimeDataSourceMapLink
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ExtenderRealTimeDataSourceMapLink(string companyID, string companyName, string mapID, RealTimeDataSource.EntityEvents eventType)
      : base(companyID, companyName, mapID, eventType) { }
 
    /// <summary>
    /// Defualt Constructor
    /// </summary>
    public ExtenderRealTimeDataSourceMapLink() : base() { }

    public override void HandleSave(RealTimeDataSource Datasource, RealTimeDataSource.EntityEvents entityEvent)
    {
      // The data source must be an ExtenderRealTimeDataSource, because reading ExtenderType
      // through a null cast result would throw.
      ExtenderRealTimeDataSource extenderDatasource = Datasource as ExtenderRealTimeDataSource;
      // Single quotes are doubled in each value before it is embedded. Extender_Type is written
      // without quotes, and the event and sequences are sent as their integer values.
      Datasource.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveExtenderEntityMapLink] " +
                  "                  @Extender_Type = " + extenderDatasource.ExtenderType.ToString().Replace("'", "''") +
                  "                  ,@Extender_ID = '" + extenderDatasource.ExtenderID.ToString().Trim().Replace("'", "''") + "'" +
                  "                  ,@MAPID = '" + this.Map.Trim().Replace("'", "''") + "'" +
                  "                  ,@INTERID = '" + this.Company.Replace("'", "''") + "'" +
                  "                  ,@Event_Type = '" + Convert.ToInt32(entityEvent).ToString().Replace("'", "''") + "'" +
                  "                  ,@FORCRSEQ = '" + Convert.ToInt32(this.ForCreateSeq).ToString().Replace("'", "''") + "'" +
                  "                  ,@FORDELSEQ = '" + Convert.ToInt32(this.ForDeleteSeq).ToString().Replace("'", "''") + "'" +
                  "                  ,@FORUPSEQ = '" + Convert.ToInt32(this.ForUpdateSeq).ToString().Replace("'", "''") + "'";
      // Runs the statement set just above.
      Datasource.Connection.ExecuteNonQuery();
    }
  }
}
