/*
 * Turns each prepared CRM message into an XML document whose elements always come in one fixed
 * order: the entity with its properties, the filter, key names, the delete flag, late-bound
 * lookups, the number, reference lookups, technical names and the update options. HandleSend takes
 * one of two paths for each message. When IsOutputToXml is false it streams the XML straight to a
 * file under Path. Otherwise it builds an XmlDocument and adds its text to a list that
 * OutXmlStrings exposes. Before a run, validation fills in the entity and metadata selections and
 * probes the organization. Any failure during a send is added to the SendEventArgs error text
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk.Query;
using System.Xml;
using lanleRa.PelroTec.Engine;
using System.Text;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// Path and FtpName are data members and so survive DataContract serialization. IsFTP carries
    /// no DataMember attribute, so it is not serialized. AllowExportXml is always true for this
    /// destination, so the in-memory XML path is always available.
    /// </summary>
    [DataContract]
    [Destination("Microsoft Dynamics CRM - File", true, true, false, "crm_file_destination.png")]
    public class MsCrm2011FileDestination : MsCrm2011DestinationBase
    {
        #region Private memebers

        /// <summary>
        /// Folder the XML files are written into. CheckRequired passes only when it is non-empty,
        /// and HandleDerivedSetup resets it to empty.
        /// </summary>
        private string _path;

        #endregion Private memebers

        #region Public properties

        /// <summary>
        /// Stores the destination output data path
        /// </summary>
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Determine whether the destination path is ftp
        /// </summary>
        public bool IsFTP { get; set; }

        /// <summary>
        /// Stores the ftp destination name
        /// </summary>
        [DataMember]
        public string FtpName
        {
            get { return _ftpName; }
            set { _ftpName = value; }
        }

        #endregion Public properties

        /// <summary>
        /// Starts as an empty string rather than null, so FtpName returns null only if null is
        /// assigned to it.
        /// </summary>
        private string _ftpName = string.Empty;

        /// <summary>
        /// Holds one XML string per message sent while IsOutputToXml is true. Only HandleSend adds
        /// to it and nothing here removes entries, so it grows across every send made by this
        /// instance. OutXmlStrings returns this same list object.
        /// </summary>
        private readonly IList<string> _outputStrings = new List<string>();

        /// <summary>
        /// Constructor for a new CRM destination that specifies the output map
        /// </summary>
        /// <param name="map">Map this destination is part of</param>
        public MsCrm2011FileDestination(Map map) : base(map)
        {}

        /// <summary>
        /// Constructor for a new CRM destination
        /// </summary>
        public MsCrm2011FileDestination()
        {}

        /// <summary>
        /// Override to determine whether all the necessary information is captured in order to successfully run the connector
        /// </summary>
        /// <returns>True if all properties are specified, otherwise false</returns>
        public override bool CheckRequired()
        {
            // Only the folder is checked here; organization and entity settings are checked by
            // ValidateImportDestination.
            return !string.IsNullOrEmpty(_path);
        }

        /// <summary>
        /// Override to allow connector specific initialization
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Clears the folder before the base setup runs, so a freshly set-up destination fails
            // CheckRequired until a Path is assigned.
            _path = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Return string when user chooses to send all documents to local disk
        /// </summary>
		public override IList<string> OutXmlStrings
        {
            get { return _outputStrings; }
        }

        /// <summary>
        /// Builds a string containing information about the destination that is specifc to the destination type
        /// </summary>
        /// <returns>String containing information about the destination that is specific to the destination type</returns>
        public override string GetDestinationDetails()
        {
            // Puts the folder on its own line after the base details; an unset Path leaves an
            // empty last line.
            return base.GetDestinationDetails() + Environment.NewLine + Path;
        }

        /// <summary>
        /// Handles anything that needs to be done at the beginning of the destination execution
        /// </summary>
        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Handles validation specifically for import destinations
        /// </summary>
        public override void ValidateImportDestination()
        {
            // When no entities were chosen, they are derived from the map. Every mapped line adds
            // its trimmed technical name, separated by commas. For example, mapped lines 'account
            // ' and 'contact' give 'account,contact'. Unmapped lines are skipped, and a map with
            // nothing mapped leaves an empty string.
            if (string.IsNullOrEmpty(SelectedEntities))
            {
                SelectedEntities = string.Empty;
                foreach (MapLine line in Map.Lines)
                {
                    if (line.Mapped)
                        SelectedEntities += string.Format("{0}{1}", SelectedEntities.Length == 0 ? "" : ",", line.TechnicalName.Trim());
                }
            }
            
            // A null metadata selection becomes an empty string; an existing value is kept as is.
            if (SelectedMetaData == null) SelectedMetaData = string.Empty;

            // Probes the connection settings by asking for the organization name. The result is
            // thrown away; only whether the call succeeds matters.
            try
            {
                Instance.CrmHelper.GetOrganizationName(Organization);
            }
            catch (Exception oEx)
            {
                // When the defaults were overridden, the override is switched off and the lookup
                // is tried once more with the defaults. DefaultOverridden stays false afterwards
                // whether or not the retry works. If the retry also fails, its message is reported
                // and the first one is dropped.
                if (DefaultOverridden)
                {
                    try
                    {
                        DefaultOverridden = false;
                        Instance.CrmHelper.GetOrganizationName(Organization);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("CRM Connector settings are invalid : " + ex.Message);
                    }
                }
                else throw new Exception("CRM Connector settings are invalid : " + oEx.Message);
            }
        }

        /// <summary>
        /// Determind if destination allows exporting the sending documents to xml
        /// </summary>
        public override bool AllowExportXml
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the destination data in json format
        /// </summary>
        /// <returns>The destination data</returns>
        public override string GetDestinationJson()
        {
            // Serializes a MsCrmDestinationModel built from this destination rather than the
            // destination itself, so the JSON holds only what that model takes from it.
            var jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
		    return jsSerializer.Serialize(new Online.MsCrmDestinationModel(this));
        }

        /// <summary>
        /// Gets the url for the destination detail
        /// </summary>
        /// <returns>Destination detail url</returns>
        public override string GetDestinationDetailUrl()
        {
            return "../../MsCrm/MsCrmDestination";
        }

        /// <summary>
        /// Update data for the destination
        /// </summary>
        /// <param name="json">Json string of the column</param>
        public override void UpdateDestinationJson(string json)
        {
        }

        /// <summary>
        /// Executes any specific destination code
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// The HandleSend handles the sending of entity messages to destination
        /// </summary>
        /// <param name="message">Message to be imported</param>
        /// <param name="args">Return description of the import</param>
        /// <param name="current">the current count</param>
        /// <param name="map">map</param>
        /// <param name="tenantName">tenantName</param>
        public override bool HandleSend(MsCrm2011Message message, SendEventArgs args, long current, Map map, string tenantName)
        {
            // Exceptions are caught below rather than passed to the caller. Failure is reported
            // through the false return value and args.Error.
            var error = false;
            var errorMessage = string.Empty;
            
            // The tenant's technical name names the organization both in the error context and on
            // the shared CRM helper, which is set to it before any attribute value is converted.
            var currentOrganization = args.Tenant.TechnicalName;
            Instance.CrmHelper.OrganizationName = args.Tenant.TechnicalName;
            // Context appended to any error message: a newline, then text such as For entity
            // 'account' where 'accountnumber' in organization 'org1', then two newlines.
            var guilty = string.Format("{0}For entity '{1}' where '{2}' in organization '{3}'{0}{0}", Environment.NewLine,
                             message.Entity.LogicalName, message.UpdateKey, currentOrganization);
            // The name is built from the destination's own Map and Count plus the message number.
            // For example, map 7, organization org1, entity account, count 3 and number 12 give
            // SC-7-org1-account-3-12. The map parameter is used only for logging.
            var fileName = string.Format("SC-{0}-{1}-{2}-{3}-{4}", Map.Id, currentOrganization,
                                         message.Entity.LogicalName, Count, message.Number);
            try
            {
                if (map.LogDebug)
                    map.Log.AddDocumentDetail(current, "Serializing document", string.Empty, true, LogDocumentDetailType.Debug, tenantName, "");


                // Never changes from empty here; it is passed as the detail text of the final
                // debug log entry.
                var utf8WithoutBom = string.Empty;   

                // Only the file path opens the file (FileMode.Create creates or truncates it) and
                // writes XML into it; the in-memory path touches no file.
                if (!IsOutputToXml)
                {
                    //write serializable object to file
                    var stream = new FileStream(_path + "/" + fileName + ".xml", FileMode.Create);
                    // A UTF8Encoding built with no arguments writes no byte order mark. Closing
                    // the writer at the end of the using block also closes the file stream.
                    using (var writer = new XmlTextWriter(stream, new UTF8Encoding()))
                    {
                        if (map.LogDebug)
                            map.Log.AddDocumentDetail(current, "Writing the document to file", string.Empty, true, LogDocumentDetailType.Debug, tenantName, "");

                        // A forward-only writer cannot go back, so elements appear exactly in the
                        // order of these calls. The in-memory path below uses the same element
                        // names.
                        writer.WriteStartDocument();
                        writer.WriteStartElement("Crm2011Message");
                        // Entity holds Name, the Id as a Guid string, and a Properties list with
                        // one Name/Value pair per attribute.
                        writer.WriteStartElement("Entity");
                        writer.WriteElementString("Name", message.Entity.LogicalName);
                        writer.WriteElementString("Id", message.Entity.Id.ToString());
                        writer.WriteStartElement("Properties");
                        foreach (var property in message.Entity.Attributes)
                        {
                            writer.WriteStartElement("Property");
                            writer.WriteElementString("Name", property.Key);
                            // Each attribute value is first converted by the CRM helper and then
                            // turned into text. A null result makes ToString throw, and the catch
                            // turns that into a send error.
                            writer.WriteElementString("Value", Instance.CrmHelper.GetCrmValue(property.Value).ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // With a filter, its operator and each condition are written; each
                        // condition has an attribute, an operator and all of its values as text.
                        // Without a filter, an empty FilterExpression element is still written, so
                        // the element is always present.
                        if (message.Filter != null)
                        {
                            writer.WriteStartElement("FilterExpression");
                            writer.WriteElementString("FilterOperator", message.Filter.FilterOperator.ToString());
                            writer.WriteStartElement("Conditions");
                            foreach (ConditionExpression conditionExpression in message.Filter.Conditions)
                            {
                                writer.WriteStartElement("Condition");
                                writer.WriteElementString("Attribute", conditionExpression.AttributeName);
                                writer.WriteElementString("Operator", conditionExpression.Operator.ToString());
                                writer.WriteStartElement("Values");
                                foreach (object value in conditionExpression.Values)
                                    writer.WriteElementString("Value", value.ToString());
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }
                        else
                        {
                            writer.WriteStartElement("FilterExpression");
                            writer.WriteEndElement();
                        }

                        // One KeyName element per key, carrying the key's name and type.
                        writer.WriteStartElement("KeyNames");
                        foreach (MsCrm2011MessageKeyName keyName in message.KeyNames)
                        {
                            writer.WriteStartElement("KeyName");
                            writer.WriteElementString("Name", keyName.KeyName);
                            writer.WriteElementString("Type", keyName.KeyType);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();

                        // Booleans are written as lowercase true/false literals instead of
                        // bool.ToString(), which would give True/False.
                        writer.WriteElementString("ForDelete", message.ForDelete ? "true" : "false");

                        // Each late-bound lookup records its attribute, attribute type, entity and
                        // entity name. It also records the fields used to match it (column, entity
                        // attribute, operator and row value) and its organisation.
                        writer.WriteStartElement("LateBoundLookups");
                        foreach (MsCrm2011EntityLookupColumn lookupColumn in message.LateBoundLookups)
                        {
                            writer.WriteStartElement("LateBoundLookup");
                            writer.WriteElementString("Attribute", lookupColumn.Attribute);
                            writer.WriteElementString("AttributeType", lookupColumn.AttributeType);
                            writer.WriteElementString("Entity", lookupColumn.Entity);
                            writer.WriteElementString("EntityName", lookupColumn.EntityName);
                            writer.WriteStartElement("Fields");
                            foreach (MsCrm2011EntityLookupField field in lookupColumn.Fields)
                            {
                                writer.WriteStartElement("Field");
                                writer.WriteElementString("ColumnName", field.ColumnName);
                                writer.WriteElementString("EntityAttribute", field.EntityAttribute);
                                writer.WriteElementString("Operator", field.Operator);
                                // The row value is turned into text with ToString, so a null row
                                // value throws and becomes a send error.
                                writer.WriteElementString("RowValue", field.RowValue.ToString());
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                            writer.WriteElementString("Organization", lookupColumn.Organisation);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();

                        writer.WriteElementString("Number", message.Number.ToString());

                        // Each reference lookup carries only an entity name and a reference.
                        writer.WriteStartElement("ReferenceLookups");
                        foreach (MsCrm2011EntityReferenceColumn referenceColumn in message.ReferenceLookups)
                        {
                            writer.WriteStartElement("ReferenceLookup");
                            writer.WriteElementString("EntityName", referenceColumn.EntityName);
                            writer.WriteElementString("Reference", referenceColumn.Reference);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();

                        writer.WriteElementString("TechnicalEntity", message.TechnicalEntity);
                        writer.WriteElementString("TechnicalName", message.TechnicalName);
                        writer.WriteElementString("UpdateIfExists", message.UpdateIfExists ? "true" : "false");
                        writer.WriteElementString("UpdateBlanks", message.UpdateBlanks ? "true" : "false");
                        // A null UpdateKey is written as an empty element, so UpdateKey is always
                        // present.
                        writer.WriteElementString("UpdateKey", message.UpdateKey ?? string.Empty);

                        writer.WriteEndElement();

                        writer.Close();
                    }
                }
                else
                {
                    // In-memory path: the same message is built as an XmlDocument, and its full
                    // text is added to _outputStrings instead of being written to the file.
                    var doc = new XmlDocument();
                    var dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    // DocumentElement is still null at this point. InsertBefore with a null
                    // reference node appends, so the declaration becomes the first child, ahead of
                    // the root added next.
                    doc.InsertBefore(dec, doc.DocumentElement);
                    XmlNode topNode = doc.CreateNode(XmlNodeType.Element, "Crm2011Message", String.Empty);
                    doc.AppendChild(topNode);

                    XmlNode entityNode = doc.CreateNode(XmlNodeType.Element, "Entity", String.Empty);
                    topNode.AppendChild(entityNode);
                    XmlNode nameNode = doc.CreateNode(XmlNodeType.Element, "Name", String.Empty);
                    nameNode.InnerText = message.Entity.LogicalName;
                    XmlNode idNode = doc.CreateNode(XmlNodeType.Element, "Id", String.Empty);
                    idNode.InnerXml = message.Entity.Id.ToString();
                    entityNode.AppendChild(nameNode);
                    entityNode.AppendChild(idNode);

                    XmlNode xmlNodePropertie = doc.CreateNode(XmlNodeType.Element, "Properties", String.Empty);
                    entityNode.AppendChild(xmlNodePropertie);
                    foreach (var property in message.Entity.Attributes)
                    {
                        XmlNode xmlNodeProperty = doc.CreateNode(XmlNodeType.Element, "Property", String.Empty);
                        XmlNode xmlNodePropertyName = doc.CreateNode(XmlNodeType.Element, "Name", String.Empty);
                        xmlNodePropertyName.InnerText = property.Key;
                        XmlNode xmlNodePropertyValue = doc.CreateNode(XmlNodeType.Element, "Value", String.Empty);
                        xmlNodePropertyValue.InnerText = Instance.CrmHelper.GetCrmValue(property.Value).ToString();

                        xmlNodeProperty.AppendChild(xmlNodePropertyName);
                        xmlNodeProperty.AppendChild(xmlNodePropertyValue);

                        xmlNodePropertie.AppendChild(xmlNodeProperty);
                    }

                    if (message.Filter != null)
                    {
                        // FilterExpression holds the operator and a Conditions list. Each
                        // condition has an attribute, an operator and a Values list of text
                        // values, the same shape as on the writer path.
                        XmlNode xmlNodeFilterExpression = doc.CreateNode(XmlNodeType.Element, "FilterExpression", String.Empty);
                        XmlNode xmlNodeFilterOperator = doc.CreateNode(XmlNodeType.Element, "FilterOperator", String.Empty);
                        xmlNodeFilterOperator.InnerText = message.Filter.FilterOperator.ToString();
                        xmlNodeFilterExpression.AppendChild(xmlNodeFilterOperator);
                        XmlNode xmlNodeFilterConditions = doc.CreateNode(XmlNodeType.Element, "Conditions", String.Empty);
                        foreach (ConditionExpression conditionExpression in message.Filter.Conditions)
                        {
                            XmlNode xmlNodeFilterCondition = doc.CreateNode(XmlNodeType.Element, "Condition", String.Empty);
                            XmlNode xmlNodeFilterConditionAttribute = doc.CreateNode(XmlNodeType.Element, "Attribute", String.Empty);
                            xmlNodeFilterConditionAttribute.InnerText = conditionExpression.AttributeName;
                            XmlNode xmlNodeFilterConditionOperator = doc.CreateNode(XmlNodeType.Element, "Operator", String.Empty);
                            xmlNodeFilterConditionOperator.InnerText = conditionExpression.Operator.ToString();
                            xmlNodeFilterCondition.AppendChild(xmlNodeFilterConditionAttribute);
                            xmlNodeFilterCondition.AppendChild(xmlNodeFilterConditionOperator);
                            XmlNode xmlNodeFilterConditionValues = doc.CreateNode(XmlNodeType.Element, "Values", String.Empty);
                            foreach (object value in conditionExpression.Values)
                            {
                                XmlNode xmlNodeFilterConditionValue = doc.CreateNode(XmlNodeType.Element, "Value", String.Empty);
                                xmlNodeFilterConditionValue.InnerText = value.ToString();
                                xmlNodeFilterConditionValues.AppendChild(xmlNodeFilterConditionValue);
                            }
                            xmlNodeFilterCondition.AppendChild(xmlNodeFilterConditionValues);
                            xmlNodeFilterConditions.AppendChild(xmlNodeFilterCondition);
                        }
                        xmlNodeFilterExpression.AppendChild(xmlNodeFilterConditions);
                        topNode.AppendChild(xmlNodeFilterExpression);
                    }
                    else
                    {
                        // Without a filter, an empty FilterExpression element is still added under
                        // the root.
                        XmlNode xmlNodeFilterExpression = doc.CreateNode(XmlNodeType.Element, "FilterExpression", String.Empty);
                        topNode.AppendChild(xmlNodeFilterExpression);
                    }

                    // From here on, each top-level element is appended to the root in the same
                    // order as on the writer path.
                    XmlNode xmlNodeKeyNames = doc.CreateNode(XmlNodeType.Element, "KeyNames", String.Empty);

                    foreach (MsCrm2011MessageKeyName keyName in message.KeyNames)
                    {
                        XmlNode xmlNodeKeyName = doc.CreateNode(XmlNodeType.Element, "KeyName", String.Empty);
                        XmlNode xmlNodeKeyNameName = doc.CreateNode(XmlNodeType.Element, "Name", String.Empty);
                        xmlNodeKeyNameName.InnerText = keyName.KeyName;
                        XmlNode xmlNodeKeyNameType = doc.CreateNode(XmlNodeType.Element, "Type", String.Empty);
                        xmlNodeKeyNameType.InnerText = keyName.KeyType;
                        xmlNodeKeyName.AppendChild(xmlNodeKeyNameName);
                        xmlNodeKeyName.AppendChild(xmlNodeKeyNameType);

                        xmlNodeKeyNames.AppendChild(xmlNodeKeyName);
                    }
                    topNode.AppendChild(xmlNodeKeyNames);

                    XmlNode xmlNodeForDelete = doc.CreateNode(XmlNodeType.Element, "ForDelete", String.Empty);
                    // Uses the same lowercase boolean literals as the writer path.
                    xmlNodeForDelete.InnerText = message.ForDelete ? "true" : "false";
                    topNode.AppendChild(xmlNodeForDelete);

                    XmlNode xmlNodeLateBoundLookups = doc.CreateNode(XmlNodeType.Element, "LateBoundLookups", String.Empty);
                    foreach (MsCrm2011EntityLookupColumn lookupColumn in message.LateBoundLookups)
                    {
                        XmlNode xmlNodeLateBoundLookup = doc.CreateNode(XmlNodeType.Element, "LateBoundLookup", String.Empty);
                        XmlNode xmlNodeLateBoundLookupAttribute = doc.CreateNode(XmlNodeType.Element, "Attribute", String.Empty);
                        xmlNodeLateBoundLookupAttribute.InnerText = lookupColumn.Attribute;

                        XmlNode xmlNodeLateBoundLookupAttributeType = doc.CreateNode(XmlNodeType.Element, "AttributeType", String.Empty);
                        xmlNodeLateBoundLookupAttributeType.InnerText = lookupColumn.AttributeType;

                        XmlNode xmlNodeLateBoundLookupEntity = doc.CreateNode(XmlNodeType.Element, "Entity", String.Empty);
                        xmlNodeLateBoundLookupEntity.InnerText = lookupColumn.Entity;

                        XmlNode xmlNodeLateBoundLookupEntityName = doc.CreateNode(XmlNodeType.Element, "EntityName", String.Empty);
                        xmlNodeLateBoundLookupEntityName.InnerText = lookupColumn.EntityName;

                        XmlNode xmlNodeLateBoundLookupFields = doc.CreateNode(XmlNodeType.Element, "Fields", String.Empty);
                        
                        foreach (MsCrm2011EntityLookupField field in lookupColumn.Fields)
                        {
                            XmlNode xmlNodeLateBoundLookupField = doc.CreateNode(XmlNodeType.Element, "Field", String.Empty);
                            XmlNode xmlNodeLateBoundLookupFieldColumnName = doc.CreateNode(XmlNodeType.Element, "ColumnName", String.Empty);
                            xmlNodeLateBoundLookupFieldColumnName.InnerText = field.ColumnName;
                            XmlNode xmlNodeLateBoundLookupFieldEntityAttribute = doc.CreateNode(XmlNodeType.Element, "EntityAttribute", String.Empty);
                            xmlNodeLateBoundLookupFieldEntityAttribute.InnerText = field.EntityAttribute;
                            XmlNode xmlNodeLateBoundLookupFieldOperator = doc.CreateNode(XmlNodeType.Element, "Operator", String.Empty);
                            xmlNodeLateBoundLookupFieldOperator.InnerText = field.Operator;
                            XmlNode xmlNodeLateBoundLookupFieldRowValue = doc.CreateNode(XmlNodeType.Element, "RowValue", String.Empty);
                            xmlNodeLateBoundLookupFieldRowValue.InnerText = field.RowValue.ToString();

                            xmlNodeLateBoundLookupField.AppendChild(xmlNodeLateBoundLookupFieldColumnName);
                            xmlNodeLateBoundLookupField.AppendChild(xmlNodeLateBoundLookupFieldEntityAttribute);
                            xmlNodeLateBoundLookupField.AppendChild(xmlNodeLateBoundLookupFieldOperator);
                            xmlNodeLateBoundLookupField.AppendChild(xmlNodeLateBoundLookupFieldRowValue);
                            xmlNodeLateBoundLookupFields.AppendChild(xmlNodeLateBoundLookupField);
                        }

                        // Organization is appended after Fields, which keeps the child order of
                        // the writer path.
                        XmlNode xmlNodeLateBoundLookupOrganization = doc.CreateNode(XmlNodeType.Element, "Organization", String.Empty);
                        xmlNodeLateBoundLookupOrganization.InnerText = lookupColumn.Organisation;

                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupAttribute);
                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupAttributeType);
                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupEntity);
                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupEntityName);
                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupFields);
                        xmlNodeLateBoundLookup.AppendChild(xmlNodeLateBoundLookupOrganization);

                        xmlNodeLateBoundLookups.AppendChild(xmlNodeLateBoundLookup);
                    }
                    topNode.AppendChild(xmlNodeLateBoundLookups);

                    XmlNode xmlNodeNumber = doc.CreateNode(XmlNodeType.Element, "Number", String.Empty);
                    xmlNodeNumber.InnerText = message.Number.ToString();
                    topNode.AppendChild(xmlNodeNumber);

                    XmlNode xmlNodeReferenceLookups = doc.CreateNode(XmlNodeType.Element, "ReferenceLookups", String.Empty);
                    foreach (MsCrm2011EntityReferenceColumn referenceColumn in message.ReferenceLookups)
                    {
                        XmlNode xmlNodeReferenceLookup = doc.CreateNode(XmlNodeType.Element, "ReferenceLookup", String.Empty);
                        XmlNode xmlNodeReferenceLookupEntityName = doc.CreateNode(XmlNodeType.Element, "EntityName", String.Empty);
                        xmlNodeReferenceLookupEntityName.InnerText = referenceColumn.EntityName;
                        XmlNode xmlNodeReferenceLookupReference = doc.CreateNode(XmlNodeType.Element, "Reference", String.Empty);
                        xmlNodeReferenceLookupReference.InnerText = referenceColumn.Reference;
                        xmlNodeReferenceLookup.AppendChild(xmlNodeReferenceLookupEntityName);
                        xmlNodeReferenceLookup.AppendChild(xmlNodeReferenceLookupReference);
                        xmlNodeReferenceLookups.AppendChild(xmlNodeReferenceLookup);
                    }
                    topNode.AppendChild(xmlNodeReferenceLookups);

                    XmlNode xmlNodeTechnicalEntity = doc.CreateNode(XmlNodeType.Element, "TechnicalEntity", String.Empty);
                    xmlNodeTechnicalEntity.InnerText = message.TechnicalEntity;
                    topNode.AppendChild(xmlNodeTechnicalEntity);

                    XmlNode xmlNodeTechnicalName = doc.CreateNode(XmlNodeType.Element, "TechnicalName", String.Empty);
                    xmlNodeTechnicalName.InnerText = message.TechnicalName;
                    topNode.AppendChild(xmlNodeTechnicalName);

                    XmlNode xmlNodeUpdateIfExists = doc.CreateNode(XmlNodeType.Element, "UpdateIfExists", String.Empty);
                    xmlNodeUpdateIfExists.InnerText = message.UpdateIfExists ? "true" : "false";
                    topNode.AppendChild(xmlNodeUpdateIfExists);

                    XmlNode xmlNodeUpdateBlanks = doc.CreateNode(XmlNodeType.Element, "UpdateBlanks", String.Empty);
                    xmlNodeUpdateBlanks.InnerText = message.UpdateBlanks ? "true" : "false";
                    topNode.AppendChild(xmlNodeUpdateBlanks);

                    XmlNode xmlNodeUpdateKey = doc.CreateNode(XmlNodeType.Element, "UpdateKey", String.Empty);
                    // A null key becomes an empty element, as on the writer path.
                    xmlNodeUpdateKey.InnerText = message.UpdateKey ?? string.Empty;
                    topNode.AppendChild(xmlNodeUpdateKey);

                    // InnerXml includes the declaration, so every queued string starts with the
                    // UTF-8 declaration even though it is held as a .NET string.
                    _outputStrings.Add(doc.InnerXml);
                }

                // Logged on both paths, including the in-memory one, where no XML is written to
                // the file.
                if (map.LogDebug)
                    map.Log.AddDocumentDetail(current, "Document write to file completed", utf8WithoutBom, true, LogDocumentDetailType.Debug, tenantName, "");
            }
            catch (Exception oEx)
            {
                // The exception text is followed by the entity, key and organization context.
                // errorMessage is always empty before this line, so each call reports one failure
                // at most.
                errorMessage = errorMessage + oEx.Message + guilty;
                error = true;
            }

            if (error)
            {
                // The message is appended rather than assigned, so errors from several messages
                // build up in the same args.
                args.Error += errorMessage;
                return false;
            }
            return true;
        }
    }
}
