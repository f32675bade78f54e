/*
 * Sends one mapped message at a time to a CRM organisation named by the tenant, and checks the
 * connection settings before a run. HandleSend takes one of two paths. With an empty TechnicalName
 * it may strip blank attributes, query for records matching the message filter, and then update,
 * delete, create or report duplicates. With a TechnicalName it builds that named
 * OrganizationRequest, fills its properties by reflection from the attribute keys and executes it.
 * Both paths gather failures into one error string, serialise the message into args.Document,
 * append notes to args.Error and return false only when an error was recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Web.Services.Protocols;
using System.Xml;
using lanleRa.PelroTec.Connectors.Crm2011.Online;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract, Destination("Microsoft Dynamics CRM", true, true, false, "crm_service_destination.png")]
    public class MsCrm2011Destination : MsCrm2011DestinationBase
    {
        #region Constructors

        /// <summary>
        ///     Default constructor
        /// </summary>
        /// <param name="map">The map this destination belongs to</param>
        public MsCrm2011Destination(Map map) : base(map) { }

        public MsCrm2011Destination() : base()
        {
        }

        #endregion
        #region Methods

        //********************************************************************
        /// <summary>
        ///     Checks if the required fields for this destination has been 
        ///     entered.
        /// </summary>
        /// <returns>A boolean indicating the result of the check</returns>
        //********************************************************************
        public override bool CheckRequired()
        {
            
            // Nothing is checked here; the destination always reports its required fields as
            // present.
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override string GetDestinationJson()
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            // The JSON comes from MsCrmDestinationModel; UpdateDestinationJson below takes no
            // action on what it receives.
            return js.Serialize(new MsCrmDestinationModel(this));
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../MsCrm/MsCrmDestination";
        }

        public override void UpdateDestinationJson(string json)
        {
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns true when the CRM call succeeded or nothing needed sending, false when an error
        /// was recorded. args.Error receives success notes as well as error text, so callers must
        /// go by the return value rather than by whether args.Error is empty.
        /// </summary>
        public override bool HandleSend(MsCrm2011Message message, SendEventArgs args, long current, Map map, string tenantName)
        {
            // Set the organisation name
            Instance.CrmHelper.OrganizationName = args.Tenant.TechnicalName;
            // Both helper settings are set on every call, so each send uses this tenant's
            // organisation and this destination's duplicate setting.
            Instance.CrmHelper.SuppressDuplicateDetection = SuppressDuplicateDetection;

            // Check for error
            bool error = false;
            string errorMessage = string.Empty;
            string orgName = args.Tenant.TechnicalName;

            // Attempt to create the message
            args.RunPostTasks = true;
            // Appended to every success note and error message so the log shows the entity, key
            // and organisation involved.
            string entityInfo;

            // If technical name is empty, this is a create/update message
            if (message.TechnicalName == string.Empty)
            {
                // formatted entity info
                entityInfo = string.Format(
                    "{0}For entity '{1}' where '{2}' in organization '{3}'{0}{0}", Environment.NewLine,
                    message.Entity.LogicalName, message.UpdateKey, orgName);

                // Failures thrown in this block become error text, so the method returns false.
                try
                {
                    // Remove empty attributes
                    EntityCollection cols;

                    // When blanks are not wanted, attributes whose value prints as empty are
                    // removed so an update does not overwrite stored values with blanks. Keys are
                    // collected first because removing from Attributes while enumerating it would
                    // break the loop. A null value counts as empty and is removed as well.
                    if (!message.UpdateBlanks)
                    {
                        List<string> emptysToRemove = new List<string>();
                        foreach (KeyValuePair<string, object> entityAttribute in message.Entity.Attributes)
                        {
                            if (Convert.ToString(entityAttribute.Value) == "")
                            {
                                emptysToRemove.Add(entityAttribute.Key);
                            }
                        }

                        foreach (var s in emptysToRemove)
                        {
                            message.Entity.Attributes.Remove(s);
                        }
                    }

                    // Check for existing entities
                    if (map.LogDebug)
                    {
                        map.Log.AddDocumentDetail(current,
                           "Getting entities from CRM", string.Empty,
                           true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                    }

                    // Every record the filter returns counts as a match, so one message can update
                    // or delete several records.
                    cols = Instance.CrmHelper.GetCurrentRecords(
                        orgName, message.Entity.LogicalName, message.Filter);

                    // With matches the branches are tried in order: update, delete, forced create,
                    // and otherwise a duplicates error. For example, two matches with
                    // UpdateIfExists false and ForDelete true deletes both records.
                    if (cols.Entities.Count > 0)
                    {
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current,
                           "Duplicate entity(s) detected in CRM 2011", string.Empty,
                           true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                        }

                        if (message.UpdateIfExists)
                        {
                            // Update the entity
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document set to update if exists, attempting to update", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            // All matched records receive the values from this one message.
                            Instance.CrmHelper.UpdateEntities(orgName, cols, message);

                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document update successful", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            args.Error += "Update Successful. " + entityInfo;
                        }
                        else if (message.ForDelete)
                        {
                            // Delete the entity
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document set to 'for delete' attempting to delete", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            Instance.CrmHelper.DeleteEntities(orgName, cols);

                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document delete successful", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            args.Error += "Delete Successful. " + entityInfo;
                        }
                        else if (SuppressDuplicateDetection)
                        {
                            // Create the entity despite duplicates detected
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document set to create, duplicate detected but over-ridden", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            // This branch adds no success note to args.Error, unlike the update,
                            // delete and plain create branches.
                            Instance.CrmHelper.CreateEntity(orgName, message);

                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Document create successful", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }
                        }
                        else
                        {
                            // Return Error
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    string.Format("{0} duplicates found. {1}", cols.Entities.Count, entityInfo),
                                    string.Empty, false, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            // For example, three matches give "3 duplicates found." followed by
                            // the entity info.
                            errorMessage += string.Format("{0} duplicates found. {1}", cols.Entities.Count, entityInfo);
                            error = true;
                        }
                    }
                    else
                    {
                        // With no match and ForDelete set, nothing is sent and the method returns
                        // true with no note.
                        if (!message.ForDelete)
                        {
                            // Create The Entity
                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "Creating entity within CRM", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            Instance.CrmHelper.CreateEntity(orgName, message);

                            if (map.LogDebug)
                            {
                                map.Log.AddDocumentDetail(current,
                                    "CRM entity create successful", string.Empty,
                                    true, LogDocumentDetailType.FileProcess, tenantName, string.Empty);
                            }

                            args.Error += "Create Successful. " + entityInfo;
                        }
                    }
                }
                catch (InvalidCastException castEx)
                {
                    errorMessage += castEx.Message + entityInfo;
                    error = true;
                }
                catch (SoapException soapEx)
                {
                    try
                    {
                        // If the detail cannot be read, the SOAP message is used instead; a null
                        // result from GetCrmErrorString adds nothing before the entity info.
                        errorMessage += GetCrmErrorString(soapEx) + entityInfo;
                    }
                    catch
                    {
                        errorMessage += soapEx.Message + entityInfo;
                    }

                    error = true;
                }
                catch (Exception e)
                {
                    // Add the error
                    errorMessage += e.Message + entityInfo;
                    error = true;
                }

                // The document is serialised after any blank attributes were removed, so it shows
                // what was actually sent.
                args.Document = message.Serialise();

                if (error)
                {
                    args.Error += errorMessage;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // formatted entity info
                entityInfo = string.Format(
                    "{0}For entity '{1}', process '{2}' in organization '{3}'{0}{0}", Environment.NewLine,
                    message.Entity.LogicalName, message.TechnicalName, orgName);

                try
                {
                    // Get the Current Message Process from the CRM library method
                    OrganizationRequest procMessage = 
                        (OrganizationRequest)
                        Instance.CrmHelper.GetMessageProcessAssembly(message.TechnicalName);

                    // The helper's result is cast to OrganizationRequest; a result of another type
                    // throws here and is reported as an error below. Once all attributes are
                    // applied, the request is executed against the tenant's organisation.
                    if (procMessage == null)
                    {
                        throw new Exception("Failed to invoke the specified object");
                    }

                    // A key such as "Target___name" sets "name" on the request's Target property,
                    // while a key without "___" sets a property of the request itself.
                    foreach (KeyValuePair<string, object> entityAttribute in message.Entity.Attributes)
                    {
                        if (entityAttribute.Key.Contains("___"))
                        {
                            // IndexOf finds the first "___", so "A___B___C" gives the property "A"
                            // and the key "B___C".
                            string objName = entityAttribute.Key.Substring(0, entityAttribute.Key.IndexOf("___"));
                            PropertyInfo prop = procMessage.GetType().GetProperty(objName);
                            if (prop != null)
                            {

                                // An existing value is reused, so several keys with the same
                                // prefix fill the same object; a new instance is made only when
                                // the property is still null.
                                object propValue = prop.GetValue(procMessage, null);
                                if (propValue == null)
                                {
                                    // The instance is created by the property type's full name
                                    // from that type's own assembly.
                                    propValue = prop.PropertyType.Assembly.CreateInstance(prop.PropertyType.FullName);

                                    // Find the logical name
                                    if (prop.PropertyType.FullName == "Microsoft.Xrm.Sdk.Entity")
                                    {
                                        RetrieveEntityResponse response;
                                        try
                                        {
                                            // For Entity-typed properties the logical name comes
                                            // from entity metadata looked up by the property name,
                                            // first as written and then in lower case; if both
                                            // lookups fail, the send fails with an error naming
                                            // the prefix.
                                            response = Instance.CrmHelper.GetEntity(orgName, prop.Name, false);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                response = Instance.CrmHelper.GetEntity(orgName, prop.Name.ToLower(), false);
                                            }
                                            catch
                                            {
                                                throw new Exception("Could not find entity related to " + objName);
                                            }
                                        }

                                        // A null response leaves the prefix itself as the logical
                                        // name.
                                        propValue.GetType().GetProperty("LogicalName").SetValue(propValue,
                                               response != null ? response.EntityMetadata.LogicalName : objName, null);
                                    }


                                    prop.SetValue(procMessage, propValue, null);
                                }

                                // Everything after the first "___" names the field to set on the
                                // created or existing object.
                                string entityAttributeKey = entityAttribute.Key.Substring(entityAttribute.Key.IndexOf("___") + 3);
                                // Correct the types from sql server (camelCase) to C# (PascalCase) - otherwise they will not match
                                if (entityAttributeKey == "state")
                                {
                                    entityAttributeKey = "State";
                                }

                                if (entityAttributeKey == "status")
                                {
                                    entityAttributeKey = "Status";
                                }

                                PropertyInfo attributeProp = propValue.GetType().GetProperty(entityAttributeKey);
                                // A real property of the same name is used first; otherwise an
                                // Entity gets the value in its Attributes collection, and any
                                // other type silently drops the key.
                                if (attributeProp != null)
                                {
                                    attributeProp.SetValue(propValue, entityAttribute.Value, null);
                                }
                                else if (prop.PropertyType.FullName == "Microsoft.Xrm.Sdk.Entity")
                                {
                                    PropertyInfo attributes = propValue.GetType().GetProperty("Attributes");
                                    if (attributes != null)
                                    {
                                        // The collection is created when missing and written back,
                                        // so the first attribute added to a new Entity is not
                                        // lost.
                                        AttributeCollection col =
                                                (AttributeCollection)attributes.GetValue(propValue, null) ??
                                                (AttributeCollection)
                                                    attributes.PropertyType.Assembly.CreateInstance(
                                                        attributes.PropertyType.FullName);
                                        col.Add(new KeyValuePair<string, object>(entityAttributeKey, entityAttribute.Value));
                                        attributes.SetValue(propValue, col, null);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Correct the types from sql server (camelCase) to C# (PascalCase) - otherwise they will not match
                            string entityAttributeKey = entityAttribute.Key;
                            if (entityAttributeKey == "state")
                            {
                                entityAttributeKey = "State";
                            }

                            if (entityAttributeKey == "status")
                            {
                                entityAttributeKey = "Status";
                            }

                            // Keys that match no request property are ignored; a value of the
                            // wrong type makes SetValue throw, which is reported as an error
                            // below.
                            PropertyInfo prop = procMessage.GetType().GetProperty(entityAttributeKey);
                            if (prop != null)
                            {
                                prop.SetValue(procMessage, entityAttribute.Value, null);
                            }
                        }
                    }

                    // Execute the Request
                    Instance.CrmHelper.InvokeOrganizationRequest(args.Tenant.TechnicalName, procMessage);
                }
                catch (SoapException soapEx)
                {
                    try
                    {
                        errorMessage = errorMessage + GetCrmErrorString(soapEx) + entityInfo;
                    }
                    catch
                    {
                        errorMessage = errorMessage + soapEx.Message + entityInfo;
                    }

                    error = true;
                }
                catch (Exception e)
                {
                    error = true;
                    // Add the error
                    errorMessage = errorMessage + e.Message + entityInfo;
                }

                // As on the record path, the document and the error notes are written whether or
                // not the request succeeded.
                args.Document = message.Serialise();

                if (error)
                {
                    args.Error += errorMessage;
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public override IList<string> OutXmlStrings
        {
            get
            {
                List<string> result = new List<string>();
                // Always a new empty list, in line with AllowExportXml being false.
                return result;
            }
        }

        /// <summary>
        /// Runs before a run to fill in defaults and to check that the CRM connection settings
        /// work.
        /// </summary>
        public override void ValidateImportDestination()
        {
            // Validate the export documents
            if (string.IsNullOrEmpty(SelectedEntities))
            {
                SelectedEntities = string.Empty; // Set later on
                foreach (MapLine line in Map.Lines)
                {
                    if (line.Mapped)
                    {
                        // Mapped line names are trimmed and joined with commas, for example "
                        // account" and "contact " give "account,contact".
                        SelectedEntities += string.Format("{0}{1}", SelectedEntities.Length == 0 ? "" : ",", line.TechnicalName.Trim());
                    }
                }
            }

            // Entity Meta Data
            if (SelectedMetaData == null)
            {
                // Only null is replaced; an existing value, even an empty one, is left as it is.
                SelectedMetaData = string.Empty;
            }

            // Check the CRM Settings (Make sure they are right)
            // These are in real time, the user MUST have permissions to the CRM Instance
            try
            {
                // A live call: it throws when the organisation cannot be reached with the current
                // settings.
                Instance.CrmHelper.GetOrganizationName(Organization);
            }
            catch (Exception crmEx)
            {
                // When the default settings were overridden, the check is retried once with
                // DefaultOverridden cleared; the flag stays false afterwards even if the retry
                // also fails.
                if (DefaultOverridden)
                {
                    try
                    {
                        DefaultOverridden = false;
                        Instance.CrmHelper.GetOrganizationName(Organization);
                    }
                    catch (Exception crmEx2)
                    {
                        // Either failure is reported with the same prefix, carrying the message of
                        // the last attempt.
                        throw new Exception("CRM Connector settings are invalid : " + crmEx2.Message);
                    }
                }
                else
                {
                    throw new Exception("CRM Connector settings are invalid : " + crmEx.Message);
                }
            }
        }

        public override bool AllowExportXml { get { return false; } }

        #endregion

        #region Private Methods

        // Get the error string out of the SOAP exception
        private string GetCrmErrorString(SoapException e)
        {
            // The error text is read from a fixed path in the SOAP detail: the first child three
            // levels down, then its next sibling.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(e.Detail.OuterXml);
            XmlNode node =
                xml.FirstChild.FirstChild.FirstChild.NextSibling;
            if (node != null)
            {
                // A null is returned when that sibling is missing; a missing node higher up throws
                // instead, which both callers catch and replace with the SOAP message.
                return node.InnerText;
            }
            return null;
        }

        #endregion
    }
}
