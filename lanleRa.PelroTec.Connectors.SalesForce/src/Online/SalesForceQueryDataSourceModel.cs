/*
 * Builds a serializable view of a query-based bulk data source, adding the connector's instance
 * details, the parsed query text and the owning map's Id to what the base model copies.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Connectors.SalesForce.Online.Models;

namespace lanleRa.PelroTec.Connectors.SalesForce.Online
{
    [DataContract(Namespace = "")]
    public class SalesForceQueryDataSourceModel : BulkDataSourceBaseModel
    {
        public string ParsedSfQuery { get; set; }

        public SalesForceQueryDataSourceModel(SalesForceQueryDataSource source) :base(source)
        {
            // The as-cast gives null when the connector is not a SalesForceConnector.
            CurrentInstance = new SalesForceInstanceModel(source.Connector as SalesForceConnector);
            ParsedSfQuery = source.ParsedSFQuery;
            MapId = source.Map.Id;
        }
    }
}
