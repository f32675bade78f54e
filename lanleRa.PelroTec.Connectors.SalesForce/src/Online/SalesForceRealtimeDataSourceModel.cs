/*
 * Builds a serializable view of a real-time data source. It copies the object name, the
 * comma-separated filter fields and the parsed query beside the connector's instance details, with
 * no label lookup and no splitting of FilterFields.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Connectors.SalesForce.Online.Models;

namespace lanleRa.PelroTec.Connectors.SalesForce.Online
{
    [DataContract(Namespace = "")]
    public class SalesForceRealtimeDataSourceModel : RealTimeDataSourceBaseModel
    {
        public string FilterFields { get; set; }
        public string ParsedSFQuery { get; set; }
        public string SObject { get; set; }

        public SalesForceRealtimeDataSourceModel(SalesForceRealTimeDataSource source) : base(source)
        {
            CurrentInstance = new SalesForceInstanceModel(source.Connector as SalesForceConnector);
            FilterFields = source.FilterFields;
            ParsedSFQuery = source.ParsedSFQuery;
            SObject = source.SObject;
        }
    }
}
