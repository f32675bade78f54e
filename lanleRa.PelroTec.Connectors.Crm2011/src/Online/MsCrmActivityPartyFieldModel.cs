/*
 * Carries one activity-party field of a column: its id as text, an entity name and value, and a
 * column name, for serialization with the column model.
 */
#region Imports

using System;
using System.Runtime.Serialization;

using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    /// <summary>
    /// The empty DataContract namespace keeps serialized element names free of a namespace.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MsCrmActivityPartyFieldModel
    {
        public string Id { get; set; }
        public string EntityName { get; set; }
        public string EntityValue { get; set; }
        public string ColumnName { get; set; }
        public string ColumnValue { get; set; }

        /// <summary>
        /// Copies the entity and column settings from the engine field and turns its Id into a
        /// string.
        /// </summary>
        public MsCrmActivityPartyFieldModel( MsCrm2011ActivityPartyField field )
        {
            Id = field.Id.ToString();
            EntityName = field.EntityName;
            EntityValue = field.EntityValue;
            ColumnName = field.ColumnName;
        }

        /// <summary>
        /// A blank field gets the empty Guid as its id and empty strings in place of nulls.
        /// </summary>
        public MsCrmActivityPartyFieldModel()
        {
            Id = Guid.Empty.ToString();
            EntityName = string.Empty;
            EntityValue = string.Empty;
            ColumnName = string.Empty;
        }
    }
}
