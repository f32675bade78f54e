/*
 * Edit model for an activity-party column. It holds the destination's entities, sorted by display
 * text, and one field model for each activity-party field of the column.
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
    /// Entities feeds the entity pick list, and Fields mirrors the column's ActivityPartyFields in
    /// their original order.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmActivityPartyColumnModel : MsCrmColumnBaseModel
	{
        public GenericList Entities          { get; set; }
        public List<MsCrmActivityPartyFieldModel>   Fields          { get; set; }

		/// <summary>
		/// Builds the model from a saved column, taking the destination from column.Map.
		/// </summary>
		public MsCrmActivityPartyColumnModel( MsCrm2011ActivityPartyColumn column ) : base( column )
        {
            Entities = new GenericList();
            Entities.Items = GetEntities( column.Map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            Fields   = new List<MsCrmActivityPartyFieldModel>();
            foreach(MsCrm2011ActivityPartyField field in column.ActivityPartyFields)
            {
                Fields.Add( new MsCrmActivityPartyFieldModel( field ) );
            }
        }

        /// <summary>
        /// Builds a blank model for a new column on the given map: ids and text are empty, Fields
        /// starts with no entries, and only the entity list is loaded from the CRM.
        /// </summary>
        public MsCrmActivityPartyColumnModel( Map map )
        {
            Id               = Guid.Empty.ToString();
            Name             = string.Empty;
            MapId            = string.Empty;
            // Every new-column constructor in these models starts Sequence at 999.
            Sequence         = 999;
            ErrorInfo        = string.Empty;
            Fields           = new List<MsCrmActivityPartyFieldModel>();
            Entities         = new GenericList();
            Entities.Items   = GetEntities( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
        }
    }
}
