/*
 * Sends one mapped record per call to a CRM SOAP service. HandleSend looks up existing matches for
 * the record's filter through CrmHelper, then, depending on how many it finds and on the message
 * flags, updates, deletes, reports duplicates or creates the entity. Outcome texts build up in
 * args.Error, and the entity's XML goes into args.Document whether or not the send failed.
 * ValidateImportDestination checks the connection settings by fetching the organization display
 * name. When DefaultOverridden is set, it retries that lookup once after clearing the flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using System.Web.Services.Protocols;
using System.Xml;
using FluentNHibernate.Data;
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    [DataContract]
    [Destination("Microsoft Dynamics CRM 4", true, false, false, "crm_service_destination.gif")]
    public class MsCrmDestination : MsCrmDestinationBase
    {
        /// <summary>
        /// Backing field for ServiceUrl, reset to an empty string in HandleDerivedSetup.
        /// </summary>
        private string _serviceUrl;

        [DataMember]
        public virtual string ServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        public override bool AllowTasks
        {
            get { return true; }
        }

        /// <summary>
        /// A new empty list is built on every read, so anything a caller adds to it is not kept.
        /// </summary>
        public override IList<string> OutXmlStrings
        {
            get { return new List<string>(); }
        }

        public MsCrmDestination(Map map) : base(map)
        {

        }

        public MsCrmDestination()
        {

        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override string GetDestinationDetails()
        {
            // Adds MetaDataUrl on its own line after the base class details.
            return base.GetDestinationDetails() + Environment.NewLine + MetaDataUrl;
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        public override void ValidateImportDestination()
        {
            // The settings count as valid only if the organization display name lookup succeeds.
            try
            {
                CrmHelper.GetOrganizationDisplayName(Orginisation);
            }
            catch (Exception ex)
            {
                if (DefaultOverridden)
                {
                    // DefaultOverridden stays false after this retry even when the retry succeeds,
                    // so later calls use the non-overridden settings.
                    try
                    {
                        DefaultOverridden = false;
                        CrmHelper.GetOrganizationDisplayName(Orginisation);
                    }
                    catch (Exception retryEx)
                    {
                        // On the retry path the message comes from the second failure, and the
                        // first exception is dropped.
                        throw new Exception("CRM Connector settings are invalid : " + retryEx.Message);
                    }

                }
                else
                {
                    throw new Exception("CRM Connector settings are invalid : " + ex.Message);
                }
            }
        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override void HandleDerivedSetup()
        {
            // Cleared before the base setup runs.
            _serviceUrl = string.Empty;
            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Returns false only when duplicates are found or an exception is caught. args.Error also
        /// collects success texts, so a true result can still carry text in it. When nothing
        /// matches and ForDelete is set, nothing is sent, no text is added and the method returns
        /// true.
        /// </summary>
        public override bool HandleSend(MsCrmMessage message, SendEventArgs args, long current, Map map, string tenantName)
        {
            var hasError = false;
            var errors = string.Empty;
            // The tenant's technical name is used as the organization for every CrmHelper call and
            // fills one slot of the error suffix.
            var orgName = args.Tenant.TechnicalName;

            //Post task always to be done even if crm incurs no exception (EG duplicate crm entities found and updated instead)
            args.RunPostTasks = true;
            // Record appropriate error prefix and suffix for update/create/delete and dulicate record errors
            var crmErrorSuffix = string.Format(ErrorSuffixTemplate + Environment.NewLine + Environment.NewLine,
                                               Environment.NewLine, message.Entity.Name, message.UpdateKey, orgName);
            // The suffix built above is passed to ErrorSuffixTemplate as arguments 0 to 3: a
            // newline, the entity name, UpdateKey and the organization name. It is added after
            // every success or error text.
            try
            {
                if (map.LogDebug)
                {
                    map.Log.AddDocumentDetail(current, "Getting entities from CRM", "", true,
                                              LogDocumentDetailType.CrmDebug, tenantName, "");
                }
                RetrieveMultipleResponse retrieveMultipleResponse = CrmHelper.GetMultiple(orgName, message.Entity,
                                                                                          message.Filter);
                // Zero matches leads to the create path, and any positive count leads to update,
                // delete or a duplicate report. For example, a filter matching 3 records with
                // neither flag set gives a duplicate error that reports 3.
                var crmEntityCount = retrieveMultipleResponse.BusinessEntityCollection.BusinessEntities.Length;
                if (crmEntityCount > 0)
                {
                    if (map.LogDebug)
                    {
                        map.Log.AddDocumentDetail(current, "Duplicate entities from CRM", "", true,
                                                  LogDocumentDetailType.CrmDebug, tenantName, "");
                    }
                    // Update CRM entities if update flag is set
                    if (message.UpdateIfExists)
                    {
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "Document set to update if exists, attempting to update",
                                                "", true,
                                                LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        // The whole retrieve response is passed along with the mapped entity, so
                        // the helper sees every match found.
                        CrmHelper.UpdateEntities(orgName, retrieveMultipleResponse, message.Entity);
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "Document update successful", "", true,
                                                LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        // This success text is written to args.Error, and because hasError stays
                        // false the method still returns true.
                        args.Error += ("Update Successful. " + crmErrorSuffix);
                    }
                    else if (message.ForDelete)// We need all matches to be deleted
                    {
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "Document set to 'for delete' attempting to delete", "", true,
                                                              LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        // This branch is reached only when UpdateIfExists is false, because update
                        // is checked first and wins when both flags are set.
                        CrmHelper.DeleteEntities(orgName, retrieveMultipleResponse, message.Entity);
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "Document delete successful", "", true,
                                                              LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        args.Error += "Delete Successful. " + crmErrorSuffix;
                    }
                    else
                    {
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, String.Format(DuplicateErrorTemplate, crmEntityCount, crmErrorSuffix), "", false,
                                                              LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        // DuplicateErrorTemplate receives the match count as argument 0 and the
                        // suffix as argument 1.
                        errors += String.Format(DuplicateErrorTemplate, crmEntityCount, crmErrorSuffix);
                        hasError = true;
                    }
                }
                else
                {
                    // With no matches there is nothing to delete, so a ForDelete record is skipped
                    // silently.
                    if (!message.ForDelete)
                    {
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "Creating entity within CRM", "", true, LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        CrmHelper.CreateEntity(orgName, message.Entity);
                        if (map.LogDebug)
                        {
                            map.Log.AddDocumentDetail(current, "CRM entity create successful", "", true, LogDocumentDetailType.CrmDebug, tenantName, "");
                        }
                        args.Error += "Create Successful. " + crmErrorSuffix;
                    }
                }
            }
            catch (SoapException soapException)
            {
                //get message
                try
                {
                    // If GetCrmErrorString throws, the plain SOAP message is used instead. If it
                    // returns null, only the suffix is added.
                    errors += (GetCrmErrorString(soapException) + crmErrorSuffix);
                }
                catch
                {
                    errors += soapException.Message + crmErrorSuffix;
                }
                hasError = true;
                
            }
            catch (Exception err)
            {
                errors += (err.Message + crmErrorSuffix);
                hasError = true;
            }
            // This runs after both catch blocks, so the XML is stored on success and on failure. A
            // serialization exception here is not caught by this method.
            args.Document = SerializeCrmEntity(message);
            if (hasError)
            {
                // Error texts go after any success text that was already added.
                args.Error = args.Error + errors;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks from the detail document's root to its first child, then to that child's first
        /// child, and takes the next sibling of that node. A missing sibling returns null. A
        /// missing node earlier in the path throws, and the caller then falls back to the exception
        /// message.
        /// </summary>
        private string GetCrmErrorString(SoapException e)
        {
            var doc = new XmlDocument();
            doc.LoadXml(e.Detail.OuterXml);

            var node = doc.FirstChild.FirstChild.FirstChild.NextSibling;

            if (node != null)
            {
                return node.InnerText;
            }

            return null;
        }

        private string SerializeCrmEntity(MsCrmMessage message)
        {
            // Serialize Crm entity object to send xml as message
            var stringWriter = new StringWriter();
            // The serializer is built from the runtime type, so a derived entity type is written
            // with its own members.
            var serializer = new XmlSerializer(message.Entity.GetType());
            serializer.Serialize(stringWriter, message.Entity);
            // StringWriter keeps its buffer after Close, so ToString still returns the whole XML.
            stringWriter.Close();
            return stringWriter.ToString();
        }

        #region Editor Methods

        /// <summary>
        /// The editor methods in this region return empty strings or do nothing.
        /// </summary>
        public override string GetDestinationJson()
        {
            return string.Empty;
        }

        public override string GetDestinationDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDestinationJson(string json)
        {
            
        }

        #endregion

    }
}
