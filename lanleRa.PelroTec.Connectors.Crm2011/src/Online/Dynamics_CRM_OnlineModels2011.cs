/*
 * Builds serializable view models for CRM mapped column-set columns, relationship columns and
 * destinations. Each column model has two constructors: one copies a saved column and fills its
 * choice lists from the map's destination, the other starts a new, empty column from a map alone.
 * Choice lists come from GetEntities, GetMappedColumnSetAttributes and GetEntityRelationships on
 * the model, and each result is sorted by ItemText before it is stored. The destination model
 * copies the destination's settings, wraps its connector instance in an instance model, and reads
 * an output path only from file destinations.
 */
using System;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "")]
    public partial class MsCrmMappedColumnSetColumnModel : MsCrmColumnBaseModel
    {

        public string SourceEntity { get; set; }

        public string TargetEntity { get; set; }

        public string Attributes { get; set; }

        public lanleRa.PelroTec.Engine.Online.GenericList MappedAttributes { get; set; }

        public lanleRa.PelroTec.Engine.Online.GenericList Entities { get; set; }

        /// <summary>
        /// The map's destination must be an MsCrm2011DestinationBase, or the explicit cast throws
        /// InvalidCastException before any list is filled.
        /// </summary>
        public MsCrmMappedColumnSetColumnModel(MsCrm2011MappedColumnSetColumn column)
            : base(column)
        {
            this.SourceEntity = column.SourceEntity;
            this.TargetEntity = column.TargetEntity;
            this.Attributes = column.Attributes;
            this.Entities = new lanleRa.PelroTec.Engine.Online.GenericList();
            // OrderBy on ItemText sorts the choices for display, so items "Contact", "Account"
            // become "Account", "Contact"; OrderBy is stable, so equal texts keep their original
            // order.
            this.Entities.Items = (this.GetEntities(((MsCrm2011DestinationBase)(column.Map.Destination))).Items.OrderBy(t => t.ItemText).ToList());
            this.MappedAttributes = new lanleRa.PelroTec.Engine.Online.GenericList();
            // The attribute choices depend on SourceEntity and TargetEntity, so those two
            // assignments must run before this call.
            this.MappedAttributes.Items = (this.GetMappedColumnSetAttributes(((MsCrm2011DestinationBase)(column.Map.Destination)), this.SourceEntity, this.TargetEntity).Items.OrderBy(t => t.ItemText).ToList());
        }

        /// <summary>
        /// Sets defaults for a column not yet saved, with an empty Guid as Id and 999 as Sequence.
        /// Only Entities is filled; MappedAttributes is created but gets no Items, since no source
        /// or target entity has been chosen.
        /// </summary>
        public MsCrmMappedColumnSetColumnModel(lanleRa.PelroTec.Engine.Map map)
        {
            this.Id = System.Guid.Empty.ToString();
            this.Name = string.Empty;
            this.MapId = string.Empty;
            this.Sequence = 999;
            this.ErrorInfo = string.Empty;
            this.SourceEntity = string.Empty;
            this.TargetEntity = string.Empty;
            this.Attributes = string.Empty;
            this.Entities = new lanleRa.PelroTec.Engine.Online.GenericList();
            this.Entities.Items = (this.GetEntities(((MsCrm2011DestinationBase)(map.Destination))).Items.OrderBy(t => t.ItemText).ToList());
            this.MappedAttributes = new lanleRa.PelroTec.Engine.Online.GenericList();
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace = "")]
    public partial class MsCrmRelationshipColumnModel : MsCrmColumnBaseModel
    {

        public string RelationshipName { get; set; }

        public string EntityName { get; set; }

        public lanleRa.PelroTec.Engine.Online.GenericList Entities { get; set; }

        public lanleRa.PelroTec.Engine.Online.GenericList Relationships { get; set; }

        /// <summary>
        /// Copies the saved relationship column and fills Entities and Relationships; the map's
        /// destination must be an MsCrm2011DestinationBase, or the cast throws.
        /// </summary>
        public MsCrmRelationshipColumnModel(MsCrm2011RelationshipColumn column)
            : base(column)
        {
            this.RelationshipName = column.RelationshipName;
            this.EntityName = column.EntityName;
            this.Entities = new lanleRa.PelroTec.Engine.Online.GenericList();
            this.Entities.Items = (this.GetEntities(((MsCrm2011DestinationBase)(column.Map.Destination))).Items.OrderBy(t => t.ItemText).ToList());
            this.Relationships = new lanleRa.PelroTec.Engine.Online.GenericList();
            // The relationships are looked up for EntityName, so EntityName must be assigned
            // before this call.
            this.Relationships.Items = (this.GetEntityRelationships(((MsCrm2011DestinationBase)(column.Map.Destination)), this.EntityName).Items.OrderBy(t => t.ItemText).ToList());
        }

        /// <summary>
        /// Sets defaults for a new relationship column. Only Entities is filled; Relationships gets
        /// no Items until an entity is picked.
        /// </summary>
        public MsCrmRelationshipColumnModel(lanleRa.PelroTec.Engine.Map map)
        {
            this.Id = System.Guid.Empty.ToString();
            this.Name = string.Empty;
            this.MapId = string.Empty;
            this.Sequence = 999;
            this.ErrorInfo = string.Empty;
            this.RelationshipName = string.Empty;
            this.EntityName = string.Empty;
            this.Entities = new lanleRa.PelroTec.Engine.Online.GenericList();
            this.Entities.Items = (this.GetEntities(((MsCrm2011DestinationBase)(map.Destination))).Items.OrderBy(t => t.ItemText).ToList());
            this.Relationships = new lanleRa.PelroTec.Engine.Online.GenericList();
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace = "")]
    public partial class MsCrmDestinationModel : lanleRa.PelroTec.Engine.Online.DestinationBaseModel
    {

        public string DestinationType { get; set; }


        public System.Collections.Generic.List<lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011Message> Messages { get; set; }

        public string OutputPath { get; set; }

        public bool SuppressDuplicateDetection { get; set; }

        public string CurrentUpdateKey { get; set; }

        public bool IncludeAdvanced { get; set; }

        public string SelectedMetaData { get; set; }

        public string SelectedEntities { get; set; }

        /// <summary>
        /// The destination's ConnectorInstance must be an MsCrm2011Instance, or the cast on the
        /// next line throws.
        /// </summary>
        public MsCrmDestinationModel(lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011DestinationBase destination) : base(destination)
        {
            this.CurrentInstance = new lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011InstanceModel(((lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011Instance)(destination.ConnectorInstance)));
            this.CurrentUpdateKey = destination.CurrentUpdateKey;
            this.IncludeAdvanced = destination.IncludeAdvanced;
            this.SelectedMetaData = destination.SelectedMetaData;
            this.SelectedEntities = destination.SelectedEntities;
            // Only file destinations carry a path; every other destination gets an empty
            // OutputPath, so this constructor never leaves it null.
            if ((destination is lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011FileDestination))
            {
                lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011FileDestination temp = ((lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011FileDestination)(destination));
                this.OutputPath = temp.Path;
            }
            else
            {
                this.OutputPath = string.Empty;
            }
        }
    }
}
