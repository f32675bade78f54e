/*
 * Snapshots a real-time data source into a model: the connector instance as a model, organization
 * id and name, FetchXml and query-expression text, callback URL, web credentials, filter
 * attributes and the option-set flag, all copied once by the constructor.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract(Namespace = "")]
    public class MsCrm2011RealTimeDataSourceModel : RealTimeDataSourceBaseModel
    {
        /// <summary>
        /// Organization and OrganizationName are copied from the source as separate values; the
        /// constructor does not derive one from the other.
        /// </summary>
        public String Organization { get; set; }

        public String OrganizationName { get; set; }

        public String FetchXml { get; set; }

        public String RealTimeCallBackUrl { get; set; }

        public String Username { get; set; }

        public String Password { get; set; }

        public String Domain { get; set; }

        public Boolean ReturnOptionSetsAsStrings { get; set; }

        public String QueryExpressionString { get; set; }

        public string FilterAttributes { get; set; }

        public String SerializedDataSource { get; set; }

        public MsCrm2011RealTimeDataSourceModel(MsCrm2011RealTimeDataSource source)
            : base(source)
        {
            this.CurrentInstance = new MsCrm2011InstanceModel((MsCrm2011Instance)source.ConnectorInstance);
            this.Organization = source.Organization;
            this.OrganizationName = source.OrganizationName;
            this.FetchXml = source.FetchXml;
            this.RealTimeCallBackUrl = source.RealTimeCallBackUrl;
            // Username, Password and Domain come from the source's WebUser, WebPass and WebDomain,
            // not from the connector instance's credentials.
            this.Username = source.WebUser;
            this.Password = source.WebPass;
            this.Domain = source.WebDomain;
            this.ReturnOptionSetsAsStrings = source.ReturnOptionSetsAsStrings;
            this.QueryExpressionString = source.QueryExpressionString;
            this.FilterAttributes = source.FilterAttributes;
        }
    }
}
