/*
 * Builds the pick lists that column editors bind to, each as a GenericList of display text and
 * value read from the CRM metadata of a map's destination. Every method reaches the CRM helper
 * through the destination's connector instance, cast to MsCrm2011Instance. The organization-scoped
 * calls pass dest.Organization along. Methods that need an entity or a source and target name
 * return an empty list for a null or empty argument before any CRM call is made. Items keep the
 * order the helper returns them in, so the column models sort them by ItemText afterwards.
 */
#region Imports

using System.Runtime.Serialization;

using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011.Online
{
    /// <summary>
    /// Base for the CRM column models; it adds only the metadata lookups on top of ColumnBaseModel.
    /// </summary>
    [DataContract(Namespace = "")]
	public class MsCrmColumnBaseModel : ColumnBaseModel
	{
		/// <summary>
		/// Lists every entity the helper returns, one item per entity, with the entity's logical
		/// name as the item value.
		/// </summary>
		public GenericList GetEntities( MsCrm2011DestinationBase dest )
        {
            var response = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetEntities( dest.Organization );

            var genericList = new GenericList();

            foreach ( var entity in response.EntityMetadata )
            {
                string entityName;
                // Any exception while reading the user-localized display label, such as a missing
                // DisplayName or label, is swallowed, and the logical name is shown instead.
                try
                {
                    entityName = entity.DisplayName.UserLocalizedLabel.Label;
                }
                catch
                {
                    entityName = entity.LogicalName;
                }

                genericList.Items.Add(
                    new GenericListItem( entityName, entity.LogicalName ) );
            }

            return genericList;
        }

        public GenericList GetAttributes( MsCrm2011DestinationBase dest, string entity )
        {
            // An entity must be chosen first; no entity means an empty list and no request to the
            // CRM.
            if ( string.IsNullOrEmpty( entity ) )
                return new GenericList();

			var response = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetEntityAttributes( dest.Organization, entity );

            var genericList = new GenericList();

            foreach ( var attr in response )
            {
                string attrName;
                try
                {
                    attrName = attr.DisplayName.UserLocalizedLabel.Label;
                }
                catch
                {
                    attrName = attr.LogicalName;
                }

                genericList.Items.Add(
                    new GenericListItem( attrName, attr.LogicalName ) );
            }

            return genericList;
        }

        /// <summary>
        /// Same listing as the overload above, but it keeps only attributes whose AttributeType
        /// equals the given type, for example only Picklist attributes for option-set columns.
        /// </summary>
        public GenericList GetAttributes( MsCrm2011DestinationBase dest, string entity, AttributeTypeCode type )
        {
            if ( string.IsNullOrEmpty( entity ) )
                return new GenericList();

			var response = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetEntityAttributes( dest.Organization, entity );

            var genericList = new GenericList();

            foreach ( var attr in response )
            {
                if ( attr.AttributeType == type )
                {
                    string attrName;
                    try
                    {
                        attrName = attr.DisplayName.UserLocalizedLabel.Label;
                    }
                    catch
                    {
                        attrName = attr.LogicalName;
                    }

                    genericList.Items.Add(
                        new GenericListItem( attrName, attr.LogicalName ) );
                }
            }

            return genericList;
        }

        /// <summary>
        /// Each language entry's Key becomes the item text and its Value becomes the item value,
        /// with no localized-label fallback.
        /// </summary>
        public GenericList GetLanguages( MsCrm2011DestinationBase dest )
        {
            var languages = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetAvailableLanguages( dest.Organization );

            var genericList = new GenericList();

            foreach ( var language in languages )
                genericList.Items.Add(
                    new GenericListItem( language.Key, language.Value ) );

            return genericList;
        }

        /// <summary>
        /// Unlike the other lookups, the helper is called with only the source and target names,
        /// not the organization.
        /// </summary>
        public GenericList GetMappedColumnSetAttributes( MsCrm2011DestinationBase dest, string source, string target )
        {
            if ( string.IsNullOrEmpty( source ) || string.IsNullOrEmpty( target ) )
                return new GenericList();

            var filters = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetMappedColumnSetAttributes( source, target );

            var genericList = new GenericList();
            foreach ( var filter in filters )
            {
                // For source "a", key "k", target "t" and value "v" the text is "a..k  &raquo;
                // tv": the value is appended right after the target with no separator, "&raquo;"
                // is the HTML entity for a right double angle quote, and the item value is the key
                // alone.
                genericList.Items.Add(
                    new GenericListItem( source + ".." + filter.Key + "  &raquo;  " + target + filter.Value, filter.Key ) );
            }

            return genericList;
        }

        /// <summary>
        /// Each relationship string serves as both the display text and the value.
        /// </summary>
        public GenericList GetEntityRelationships( MsCrm2011DestinationBase dest, string entity )
        {
            if ( string.IsNullOrEmpty( entity ) )
                return new GenericList();

            var relationships = (dest.ConnectorInstance as MsCrm2011Instance).CrmHelper.GetRelationships( dest.Organization, entity );

            var genericList = new GenericList();
            foreach ( var relationship in relationships )
                genericList.Items.Add(
                    new GenericListItem( relationship, relationship ) );

            return genericList;
        }

        /// <summary>
        /// The parameterless constructor is also used by the new-column constructors of derived
        /// models, which then set the base fields themselves.
        /// </summary>
        public MsCrmColumnBaseModel( ColumnBase column ) : base( column ) { }
		public MsCrmColumnBaseModel() : base() { }
	}
}
