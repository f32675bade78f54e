/*
 * Captures the connector's service URL and the key and value of its organization detail. Each
 * SalesForce data source and destination model attaches it as CurrentInstance.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.SalesForce.Online.Models
{
	[DataContract(Namespace="")]
	public class SalesForceInstanceModel
	{
        public string ServiceUrl { get; set; }
        public string Organization { get; set; }
        public string OrganizationType { get; set; }

        public SalesForceInstanceModel(SalesForceConnector connector)
        {
            ServiceUrl = connector.ServiceUrl;
            string exceptionMessage;
            // GetOrganizationDetail runs once for the key and again for the value; neither out
            // message is read.
            Organization = connector.Help.GetOrganizationDetail(out exceptionMessage).Key;
            OrganizationType = connector.Help.GetOrganizationDetail(out exceptionMessage).Value;
        }
    }
}
