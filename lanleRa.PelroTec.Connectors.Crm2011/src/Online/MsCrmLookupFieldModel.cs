/*
 * Carries one criterion of a lookup column: an attribute, a source column name and an operator
 * stored as an integer.
 */
#region Imports

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Crm.Sdk.Messages;
using System;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    /// <summary>
    /// Unlike the other field models, it has no DataContract attribute.
    /// </summary>
    public class MsCrmLookupFieldModel
    {
        public string Id { get; set; }
        public string Attribute { get; set; }
        public string ColumnName { get; set; }
        public int Operator { get; set; }

        /// <summary>
        /// The operator comes from GetOperator and is cast to int, so it is stored as the enum's
        /// numeric value.
        /// </summary>
        public MsCrmLookupFieldModel( MsCrm2011LookupField field )
        {
            Id = field.Id.ToString();
            Attribute = field.Attribute;
            ColumnName = field.ColumnName;
            Operator = (int) field.GetOperator;
        }

        /// <summary>
        /// A new criterion gets the empty Guid as its id, empty names and operator value 0.
        /// </summary>
        public MsCrmLookupFieldModel()
        {
            Id = Guid.Empty.ToString();
            Attribute = string.Empty;
            ColumnName = string.Empty;
            Operator = 0;
        }
    }
}
