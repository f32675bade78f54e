/*
 * Snapshots a change data source into a model, copying its connector instance as a model plus the
 * option-set, manage-change and filter settings, the entity names and the organization display
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract(Namespace = "")]
    public class MsCrm2011ChangeDataSourceModel : ChangeDataSourceBaseModel
    {
        public String OrganizationName { get; set; }

        public bool ReturnOptionSetsAsStrings { get; set; }

        public bool IsManageChange { get; set; }

        public string FilterFields { get; set; }

        /// <summary>
        /// Splits FilterFields on commas without trimming, so "a, b" gives "a" and " b"; an empty
        /// string gives one empty entry, and a null FilterFields throws.
        /// </summary>
        public IList<string> GetFilterFields => FilterFields.Split(',').ToList();

        public MsCrm2011ChangeDataSourceModel(MsCrm2011ChangeDataSource source)
            : base(source)
        {
            this.CurrentInstance = new MsCrm2011InstanceModel((MsCrm2011Instance)source.ConnectorInstance);
            this.ReturnOptionSetsAsStrings = source.ReturnOptionSetsAsStrings;
            this.IsManageChange = source.IsManageChange;
            this.FilterFields = source.FilterFields;
            this.EntityTechnicalName = source.EntityTechnicalName;
            this.EntityDescription = source.EntityDescription;
            // Filled from the source's display name, not from a technical name.
            this.OrganizationName = source.OrganizatonDisplayName;
        }
    }
}
