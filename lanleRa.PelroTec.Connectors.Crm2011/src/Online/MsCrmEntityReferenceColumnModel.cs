/*
 * Edit model for an entity-reference column. It copies three name-and-value pairs from the saved
 * column: entity, reference and technical. It also loads the destination's entities, sorted by
 * display text, for the entity pick list. A blank model for a new column loads the same entity
 * list and leaves every pair empty.
 */
#region Imports

using System;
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
    /// Base fields come from ColumnBaseModel through the column constructor, or are set directly in
    /// the map constructor.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmEntityReferenceColumnModel : MsCrmColumnBaseModel
	{
		/// <summary>
		/// Each setting is kept as a Name and Value pair, probably a display text and a stored
		/// value, matching the item text and value of a GenericList.
		/// </summary>
		public string EntityName                 { get; set; }
		public string EntityValue                { get; set; }
        public string Reference                  { get; set; }
        public string ReferenceValue             { get; set; }
        public string TechnicalName              { get; set; }
        public string TechnicalValue             { get; set; }
        public GenericList Entities              { get; set; }

		/// <summary>
		/// All six settings come straight from the saved column; only Entities needs a CRM call,
		/// through column.Map.Destination.
		/// </summary>
		public MsCrmEntityReferenceColumnModel( MsCrm2011EntityReferenceColumn column ) : base( column )
        {
            EntityName              = column.EntityName;
            EntityValue             = column.EntityValue;
            Reference               = column.Reference;
            ReferenceValue          = column.ReferenceValue;
            TechnicalName           = column.TechnicalName;
            TechnicalValue          = column.TechnicalValue;
            Entities                = new GenericList();
            Entities.Items          = GetEntities( column.Map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
        }

        /// <summary>
        /// Blank model for a new column; the entity list is still loaded from the CRM.
        /// </summary>
        public MsCrmEntityReferenceColumnModel( Map map )
        {
            Id              = Guid.Empty.ToString();
            Name            = string.Empty;
            MapId           = string.Empty;
            Sequence        = 999;
            ErrorInfo       = string.Empty;
            EntityName      = string.Empty;
            EntityValue     = string.Empty;
            Reference       = string.Empty;
            ReferenceValue  = string.Empty;
            TechnicalName   = string.Empty;
            TechnicalValue  = string.Empty;
            Entities        = new GenericList();
            Entities.Items  = GetEntities( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
        }
    }
}
