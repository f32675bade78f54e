/*
 * Edit model for an entity-lookup column. It carries the chosen entity, the destination's entities
 * sorted by display text, and one field model for each lookup field. Both constructors load the
 * entity list from the CRM. Attributes always starts empty here, so filling it is left to a later
 * call such as GetAttributes once an entity is known.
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
    /// Fields mirrors the column's lookup fields in their original order.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmEntityLookupColumnModel : MsCrmColumnBaseModel
	{
        /// <summary>
        /// Typed as object but always initialized to an empty string by both constructors.
        /// </summary>
        public object           CurrentInstance { get; set; }
        public string           Entity          { get; set; }
        public GenericList      Entities        { get; set; }
        public GenericList      Attributes      { get; set; }
        public List<MsCrmEntityLookupFieldModel>   Fields         { get; set; }

		/// <summary>
		/// Copies the saved entity and fields and reloads the entity list from the column's map
		/// destination.
		/// </summary>
		public MsCrmEntityLookupColumnModel( MsCrm2011EntityLookupColumn column ) : base( column )
        {
            CurrentInstance = string.Empty;
            Entity          = column.Entity;
            Entities        = new GenericList();
            Entities.Items =GetEntities( column.Map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            Attributes      = new GenericList();
            Fields          = new List<MsCrmEntityLookupFieldModel>();
            foreach(MsCrm2011EntityLookupField field in column.Fields)
            {
                Fields.Add( new MsCrmEntityLookupFieldModel( field ) );
            }
        }

        /// <summary>
        /// Blank model for a new column: every text value is empty, no fields are present, and only
        /// the entity list is loaded.
        /// </summary>
        public MsCrmEntityLookupColumnModel( Map map )
        {
            Id               = Guid.Empty.ToString();
            Name             = string.Empty;
            MapId            = string.Empty;
            Sequence         = 999;
            ErrorInfo        = string.Empty;
            CurrentInstance  = string.Empty;
            Entity           = string.Empty;
            Entities         = new GenericList();
            Entities.Items   = GetEntities( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            Attributes       = new GenericList();
            Fields           = new List<MsCrmEntityLookupFieldModel>();
        }
    }
}
