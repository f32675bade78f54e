/*
 * Edit model for a lookup column that matches records in a CRM entity through a list of criteria.
 * It holds the base column name, whether to stop when nothing matches, the entity, a query and the
 * selected fields. A saved column copies its criteria but loads no pick lists, so both lists stay
 * empty. Only a new column loads the destination's entities, sorted by display text.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    /// <summary>
    /// Criteria mirrors the column's CriteriaFields in their original order.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmLookupColumnModel : MsCrmColumnBaseModel
    {
        public string               BaseColumnName  { get; set; }
        /// <summary>
        /// Copied from the column's StopIfNoMatch flag; a new column starts with false.
        /// </summary>
        public bool                 StopIfNoMatch   { get; set; }
        public string               Entity          { get; set; }
        public string               Query           { get; set; }
        public string               SelectedFields  { get; set; }
        public GenericList          Entities        { get; set; }
        public GenericList          Attributes      { get; set; }
        public List<MsCrmLookupFieldModel>     Criteria        { get; set; }

		/// <summary>
		/// Makes no CRM call: Entities and Attributes are created empty, unlike the other
		/// saved-column constructors.
		/// </summary>
		public MsCrmLookupColumnModel( MsCrm2011LookupColumn column ) : base( column )
        {
            BaseColumnName  = column.BaseColumnName;
            StopIfNoMatch   = column.StopIfNoMatch;
            Entity          = column.Entity;
            Query           = column.Query;
            SelectedFields  = column.SelectedFields;
            Criteria        = new List<MsCrmLookupFieldModel>();
            // Each criterion is copied into its own field model, keeping the column's order.
            foreach ( MsCrm2011LookupField field in column.CriteriaFields )
            {
                Criteria.Add( new MsCrmLookupFieldModel( field ) );
            }
            Entities        = new GenericList();
            Attributes      = new GenericList();

        }

        /// <summary>
        /// Blank model for a new column; only the entity list is loaded from the CRM.
        /// </summary>
        public MsCrmLookupColumnModel( Map map )
        {
            Id              = Guid.Empty.ToString();
            Name            = string.Empty;
            MapId           = string.Empty;
            Sequence        = 999;
            ErrorInfo       = string.Empty;
            BaseColumnName  = string.Empty;
            StopIfNoMatch   = false;
            Entity          = string.Empty;
            Query           = string.Empty;
            SelectedFields  = string.Empty;
            Criteria        = new List<MsCrmLookupFieldModel>();
            Entities        = new GenericList();
            Entities.Items  = GetEntities( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            Attributes      = new GenericList();
        }
    }
}
