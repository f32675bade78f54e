/*
 * Builds a serializable view of a change data source. It copies the filter fields, object name and
 * parsed query, and attaches the connector's instance details. It then looks up the object's label
 * through the connector's helper to fill EntityDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online;
using lanleRa.PelroTec.Connectors.SalesForce.Online.Models;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce.Online
{
    [DataContract(Namespace = "")]
    public class SalesForceChangeDataSourceModel : ChangeDataSourceBaseModel
    {
        public string FilterFields { get; set; }
        public string ParsedSfQuery { get; set; }
        /// <summary>
        /// Splits on commas without trimming, so "Name, Email" yields "Name" and " Email". A null
        /// FilterFields makes this getter throw.
        /// </summary>
        public List<string> FilterFieldList
        {
            get
            {
                return this.FilterFields.Split(',').ToList();
            }
        }

        /// <summary>
        /// The connector must be a SalesForceConnector, because its Help is dereferenced below.
        /// </summary>
        public SalesForceChangeDataSourceModel(SalesForceChangeDataSource dataSource) : base(dataSource)
        {
            CurrentInstance = new SalesForceInstanceModel(dataSource.Connector as SalesForceConnector);
            FilterFields = dataSource.FilterFields;
            EntityTechnicalName = dataSource.SObject;
            ParsedSfQuery = dataSource.ParsedSFQuery;

            var connector = dataSource.Connector as SalesForceConnector;
            string labelResultMessage;
            var descriptionResult = connector.Help.GetSFObjectByName(dataSource.SObject, out labelResultMessage);
            
            // The label is used only when the lookup leaves no message; any message leaves the
            // description empty.
            EntityDescription = String.IsNullOrEmpty(labelResultMessage) ? descriptionResult.label : String.Empty;
        }
    }
}
