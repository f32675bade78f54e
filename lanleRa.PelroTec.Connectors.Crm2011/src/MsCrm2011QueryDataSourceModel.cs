/*
 * Snapshots a query data source into a model: its id as text, a model of its connector instance,
 * its runtime type and friendly name, query text, preview count, map id, the option-set flag and
 * organization name, all read once in the constructor.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract(Namespace = "")]
    public class MsCrm2011QueryDataSourceModel : BulkDataSourceBaseModel
    {
        public Boolean ReturnOptionSetsAsStrings { get; set; }

        public String OrganizationName { get; set; }

        public MsCrm2011QueryDataSourceModel(MsCrm2011QueryDataSource source)
            : base(source)
        {
            this.Id = source.Id.ToString();

            // The cast throws InvalidCastException unless the source's connector instance is a
            // MsCrm2011Instance.
            this.CurrentInstance = new MsCrm2011InstanceModel((MsCrm2011Instance)source.ConnectorInstance);

            this.SourceType = source.GetType().FullName;
            this.SourceName = source.GetEntityFriendlyName();
            
            this.QueryText = source.QueryText;

            this.PreviewCount = source.PreviewCount;

            this.MapId = source.Map.Id;

            this.ReturnOptionSetsAsStrings = source.ReturnOptionSetsAsStrings;

            this.OrganizationName = source.OrganizationName;
        }
    }
}
