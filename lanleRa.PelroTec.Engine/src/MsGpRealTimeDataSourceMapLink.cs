/*
 * Saves a link between a real-time data source and a map for a GP entity. It calls
 * E1_SC_UpdateSaveGpEntityMapLink with the entity's product, series and technical name, the map,
 * the company, the sequence settings and the event. All construction is left to the base class.
 */
using System;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
namespace lanleRa.PelroTec.Engine
{
    [XmlInclude(typeof(RealTimeDataSourceMapLink))]
    public class MsGpRealTimeDataSourceMapLink : RealTimeDataSourceMapLink
    {
        #region Constructors

        public MsGpRealTimeDataSourceMapLink(
            string companyID,
            string companyName,
            string mapID,
            RealTimeDataSource.EntityEvents eventType)
            : base(
            companyID,
            companyName,
            mapID,
            eventType)
        {

        }

        /// <summary>
        /// A parameterless constructor lets XmlSerializer create instances.
        /// </summary>
        public MsGpRealTimeDataSourceMapLink()
        {
        }
        #endregion

        #region Database update

        /// <summary>
        /// Datasource must be an MsGpRealTimeDataSource; otherwise the as cast yields null and the
        /// first property read throws. There is no catch here, so failures reach the caller. The
        /// three sequence values and the event are sent as integers inside quotes, so an event
        /// whose value is 2 goes as '2'.
        /// </summary>
        public override void HandleSave(RealTimeDataSource Datasource, RealTimeDataSource.EntityEvents entityEvent)
        {
            MsGpRealTimeDataSource tempDataSource = Datasource as MsGpRealTimeDataSource;
            Datasource.Connection.Execute =
                "EXECUTE [E1_SC_UpdateSaveGpEntityMapLink] " +
                  "                 @PRODID = " + tempDataSource.ProductID.ToString().Replace("'", "''") +
                  "                 ,@SERIES = " + tempDataSource.Series.ToString().Replace("'", "''") +
                  "                 ,@TABLTECH = '" + tempDataSource.EntityTechnicalName.ToString().Replace("'", "''") +
                  "'                 ,@MAPID = '" + this.Map.Replace("'", "''") +
                  "'                 ,@INTERID = '" + Company.Replace("'", "''") +
                  "'                 ,@FORCRSEQ = '" + ((Convert.ToInt32(ForCreateSeq)).ToString().Replace("'", "''")) +
                  "'                 ,@FORDELSEQ = '" + ((Convert.ToInt32(ForDeleteSeq)).ToString().Replace("'", "''")) +
                  "'                 ,@FORUPSEQ = '" + ((Convert.ToInt32(ForUpdateSeq)).ToString().Replace("'", "''")) +
                  "'                 ,@Event_Type = '" + ((Convert.ToInt32(entityEvent)).ToString().Replace("'", "''")) + "'";
            Datasource.Connection.ExecuteNonQuery();
        }
        #endregion

    }
}
