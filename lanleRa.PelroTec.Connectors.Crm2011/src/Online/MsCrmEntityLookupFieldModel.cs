/*
 * Carries one condition of an entity lookup: a source column name, an operator kept as text, and
 * the entity attribute to compare against.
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
    /// Serialized with an empty namespace, like the other models.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MsCrmEntityLookupFieldModel
    {
        public string Id { get; set; }
        public string ColumnName { get; set; }
        public string Operator { get; set; }
        public string EntityAttribute { get; set; }

        /// <summary>
        /// Copies the field's settings and turns its Id into a string; the operator stays in its
        /// string form.
        /// </summary>
        public MsCrmEntityLookupFieldModel( MsCrm2011EntityLookupField field )
        {
            Id = field.Id.ToString();
            ColumnName = field.ColumnName;
            Operator = field.Operator;
            EntityAttribute = field.EntityAttribute;
        }

        /// <summary>
        /// A new condition gets the empty Guid as its id and empty strings for every setting.
        /// </summary>
        public MsCrmEntityLookupFieldModel()
        {
            Id = Guid.Empty.ToString();
            ColumnName = string.Empty;
            Operator = string.Empty;
            EntityAttribute = string.Empty;
        }
    }
}
