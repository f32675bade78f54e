/*
 * Turns an EDMX metadata document into EdmxEntity descriptions, one per EntitySet element, and
 * builds empty DataTables shaped like them. The XML is parsed on first use, and the parsed
 * document is cached and shared by every query method. GetServices drives the main path. For each
 * entity set it reads boolean annotation flags, then AddServiceExtras collects keys, fields and
 * navigation names from the EntityType of the same name, and finally, once every set is listed,
 * the child flag is worked out against all the other sets. AddServiceKeys and AddServiceProperties
 * repeat parts of that lookup for callers that fill an entity themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class NavEdmxHelper
    {
        private readonly string _edmxXml;
        private XDocument _xDoc;

        /// <summary>
        /// Parsed once on first access, so malformed XML throws from the first method that reads
        /// the document rather than from the constructor.
        /// </summary>
        private XDocument XmlDoc
        {
            get { return _xDoc ?? (_xDoc = XDocument.Parse(_edmxXml));}
        }

        public NavEdmxHelper(string edmxXml)
        {
            _edmxXml = edmxXml;
        }

        public IList<EdmxEntity> GetServices()
        {
            IList<EdmxEntity> entityList = new List<EdmxEntity>();
            // Matches on local name only, so EntitySet elements from any XML namespace are taken,
            // in document order.
            var schemaElements = XmlDoc.Descendants().Where(x => x.Name.LocalName == "EntitySet");
            foreach (var schemaElement in schemaElements)
            {
                // Name and EntityType must both be present, because a missing attribute makes
                // .Value throw NullReferenceException. The lists start empty so the later steps
                // can append to them.
                var entity = new EdmxEntity()
                {
                    Name = schemaElement.Attribute("Name").Value,
                    EntityType = schemaElement.Attribute("EntityType").Value,
                    Keys = new List<string>(),
                    Fields = new List<EdmxField>(),
                    NavigationProperties = new List<string>()
                };
                var propertyType = entity.GetType();
                foreach (var element in schemaElement.Descendants())
                {
                    // PropertyValue elements are searched below each descendant. One nested
                    // several levels deep is found again from each element in between and set
                    // again to the same value, while one that is a direct child of the EntitySet
                    // is never reached.
                    var propertyValues = element.Descendants().Where(x=> x.Name.LocalName == "PropertyValue");
                    foreach (var propertyValue in propertyValues)
                    {
                        // The Property attribute must name a public property of EdmxEntity that
                        // takes a bool, otherwise GetProperty returns null and SetValue throws.
                        // Bool is parsed by Convert.ToBoolean, so "true" or "False" work and any
                        // other text throws FormatException.
                        propertyType.GetProperty(propertyValue.Attribute("Property").Value).SetValue(entity, Convert.ToBoolean(propertyValue.Attribute("Bool").Value));
                    }
                }
                AddServiceExtras(entity);
                entityList.Add(entity);
            }
            // Every other set is checked once all are listed, so document order does not matter.
            // A set naming only itself is not flagged.
            foreach (var entity in entityList)
            {
                entity.IsChild = IsChildEntity(entityList.Where(other => !ReferenceEquals(other, entity)).ToList(), entity.Name);
            }
            return entityList;
        }

        private void AddServiceExtras(EdmxEntity entity)
        {
            // Looks up EntityType elements whose Name equals the entity set's Name, not its
            // EntityType attribute. Every match adds to the lists, so two schemas defining the
            // same name give duplicate keys and fields.
            var entityElements =XmlDoc.Descendants().Where(x => (string)x.Attribute("Name") == entity.Name && x.Name.LocalName == "EntityType");
            foreach (var entityElement in entityElements)
            {
                if (entityElement.Name.LocalName == "EntityType")
                {
                    // Descendants walks the whole subtree, so PropertyRef under Key fills Keys,
                    // and Property and NavigationProperty elements at any depth become fields and
                    // navigation names.
                    foreach (var element in entityElement.Descendants())
                    {
                        if (element.Name.LocalName == "Key")
                        {
                            var keyPropRef = element.Descendants().Where(x => x.Name.LocalName == "PropertyRef");
                            foreach (var propRef in keyPropRef)
                            {
                                entity.Keys.Add(propRef.Attribute("Name").Value);
                            }
                        }
                        if (element.Name.LocalName == "Property")
                        {
                            // FieldType keeps the raw EDM type string, for example Edm.String.
                            entity.Fields.Add(new EdmxField
                            {
                                Name = element.Attribute("Name").Value,
                                FieldType = element.Attribute("Type").Value
                            });
                        }
                        if (element.Name.LocalName == "NavigationProperty")
                        {
                            entity.NavigationProperties.Add(element.Attribute("Name").Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares entity set names against navigation property names exactly and
        /// case-sensitively.
        /// </summary>
        private bool IsChildEntity(IList<EdmxEntity> entities, string entityName)
        {
            return entities.Any(entity => entity.NavigationProperties.Contains(entityName));
        }

        /// <summary>
        /// Appends key names without clearing Keys, which must already be non-null. Calling this on
        /// an entity already filled by GetServices lists each key twice.
        /// </summary>
        public void AddServiceKeys(EdmxEntity entity)
        {
            var entityElements = XmlDoc.Descendants().Where(x => (string)x.Attribute("Name") == entity.Name && x.Name.LocalName == "EntityType");
            foreach (var entityElement in entityElements)
            {
                if (entityElement.Name.LocalName == "EntityType")
                {
                    var keyPropRef = entityElement.Descendants().Where(x => x.Name.LocalName == "Key");
                    foreach (var keyProperty in keyPropRef)
                    {
                        var propRefs = keyProperty.Descendants().Where(x => x.Name.LocalName == "PropertyRef");
                        foreach (var propRef in propRefs)
                        {
                            entity.Keys.Add(propRef.Attribute("Name").Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same matching as AddServiceExtras but takes only Property elements. It also
        /// appends, so Fields must be non-null, and repeated calls add the same fields again.
        /// </summary>
        public void AddServiceProperties(EdmxEntity entity)
        {
            var entityElements = XmlDoc.Descendants().Where(x => (string)x.Attribute("Name") == entity.Name && x.Name.LocalName == "EntityType");
            foreach (var entityElement in entityElements)
            {
                if (entityElement.Name.LocalName == "EntityType")
                {
                    foreach (var element in entityElement.Descendants())
                    {
                        if (element.Name.LocalName == "Property")
                        {
                            entity.Fields.Add(new EdmxField
                            {
                                Name = element.Attribute("Name").Value,
                                FieldType = element.Attribute("Type").Value
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives one column per field in a table named after the entity set. Every column gets the
        /// default string type because FieldType is not used, and two fields with the same name
        /// make Columns.Add throw DuplicateNameException.
        /// </summary>
        public static DataTable BuildEmptyTable(EdmxEntity entity)
        {
            var newTable = new DataTable(entity.Name);
            foreach (var field in entity.Fields)
            {
                newTable.Columns.Add(field.Name);
            }
            return newTable;
        }
    }
}
