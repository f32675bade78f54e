/*
 * Holds the forms for a Salesforce connection and its data sources. The change and real-time
 * models inherit connection, object and query fields and add their own flags and FilterFields.
 */
using System.Web;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class SalesForceConnectionModel
    {
        public string ConnectionId;
        public string ServiceUrl;
        public string ServiceUsername;
        public string ServicePassword;
        public string ServiceToken;
    }

    public class SalesForceDataSourceModel
    {
        public SalesForceConnectionModel Connection;
        public string SfObject;
        public string QueryText;
        public string ParsedSfQuery;
    }

    public class SalesForceChangeDataSourceModel : SalesForceDataSourceModel
    {
        public bool Enabled;
        public bool ForCreate;
        public bool ForUpdate;
        public bool ForDelete;
        public string FilterFields;
    }

    public class SalesForceRealTimeDataSourceModel : SalesForceDataSourceModel
    {
        public bool Registered;
        public string FilterFields;
    }
}
