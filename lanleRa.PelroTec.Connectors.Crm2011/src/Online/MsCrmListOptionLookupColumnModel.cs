/*
 * Edit model for an option-set (picklist) lookup column. It holds the chosen entity, attribute,
 * default value and source column, plus the pick lists for entities and attributes. A saved column
 * loads both lists, and the attribute list holds only the Picklist attributes of its stored
 * entity. A new column loads only the entities, behind a placeholder item, because no entity has
 * been chosen yet.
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
    /// Entities and Attributes are cascading lists: the attribute choices depend on the selected
    /// Entity.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmListOptionLookupColumnModel : MsCrmColumnBaseModel
    {
        /// <summary>
        /// Holds the column's option enum as its integer value; a new column starts at 0.
        /// </summary>
        public int          ColumnOption    { get; set; }
        public string       DefaultValue    { get; set; }
        public string       Entity          { get; set; }
        public string       EntityName      { get; set; }
        public string       Attribute       { get; set; }
        public string       AttributeType   { get; set; }
        public string       SourceColumn    { get; set; }
        public GenericList  Entities        { get; set; }
        public GenericList  Attributes      { get; set; }

        /// <summary>
        /// Copies the saved settings and loads both pick lists from the column's map destination.
        /// </summary>
        public MsCrmListOptionLookupColumnModel( MsCrm2011ListOptionLookupColumn column ) : base( column )
        {
            ColumnOption    = (int) column.MsCrm2011ListOptionLookupColumnOption;
            DefaultValue    = column.DefaultValue;
            Entity          = column.Entity;
            EntityName      = column.EntityName;
            Attribute       = column.Attribute;
            AttributeType   = column.AttributeType;
            // The source column name is taken from the base column's ColumnName.
            SourceColumn    = column.ColumnName;
            Entities        = new GenericList();
            Entities.Items  = GetEntities( column.Map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            Attributes      = new GenericList();
            // Only Picklist attributes of the stored entity are listed; an empty Entity
            // short-circuits in GetAttributes and gives an empty list.
            Attributes.Items= GetAttributes( column.Map.Destination as MsCrm2011DestinationBase, Entity, AttributeTypeCode.Picklist ).Items.OrderBy( t => t.ItemText ).ToList();
        }

        /// <summary>
        /// Blank model for a new column: all settings empty, entities loaded, attributes left
        /// empty.
        /// </summary>
        public MsCrmListOptionLookupColumnModel( Map map )
        {
            Id              = Guid.Empty.ToString();
            Name            = string.Empty;
            MapId           = string.Empty;
            Sequence        = 999;
            ErrorInfo       = string.Empty;
            ColumnOption    = 0;
            DefaultValue    = string.Empty;
            Entity          = string.Empty;
            EntityName      = string.Empty;
            Attribute       = string.Empty;
            AttributeType   = string.Empty;
            SourceColumn    = string.Empty;
            Entities        = new GenericList();
            Entities.Items  = GetEntities( map.Destination as MsCrm2011DestinationBase ).Items.OrderBy( t => t.ItemText ).ToList();
            // Inserted after sorting so the placeholder stays first; its empty value means no
            // entity is selected, and passing it to GetAttributes yields an empty list.
            Entities.Items.Insert( 0, new GenericListItem( "Please select an entity", "" ) );
            Attributes      = new GenericList();
        }
    }
}
