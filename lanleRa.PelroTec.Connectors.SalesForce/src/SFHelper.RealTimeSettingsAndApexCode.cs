/*
 * Provisions the Salesforce side of real-time data sources through the metadata and enterprise
 * SOAP services, and produces the Apex source that runs there. The settings object is built first:
 * it gets an auto-number name, a service URL field and three encrypted credential fields, and the
 * selected profiles are granted read and edit rights on those fields. Registering an entity writes
 * one data source record and then creates or overwrites the single shared settings record.
 * De-registering deletes every data source record whose Name matches the entity. The trigger
 * generator and the class generator emit code that must agree on the class name, the Process
 * signature and the action strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService;

using SforceService = lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.SforceService;
using LoginResult = lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.LoginResult;
using MetadataService = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.MetadataService;

using System.Web.Services.Protocols;

using lanleRa.PelroTec.Common;

using DevExpress.XtraEditors;

using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class SFHelper : IDisposable
    {
        /// <summary>
        /// Does nothing more when the settings object already exists, so fields and profile
        /// permissions are applied only on the run that creates the object. Otherwise it writes the
        /// object, adds each missing field in turn and stops with a message box and false at the
        /// first failed write, leaving earlier parts in place. Profile updates come last, and their
        /// failures do not change the result.
        /// </summary>
        public bool CreateRealTimeDataSourceSettingsTable(IList<SalesForceSecurityProfile> profiles)
        {
            if (GetSFObjectByName(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, out this._serviceError) != null)
            {
                return true;
            }

            // Deployed status makes the object usable at once; activities, divisions, history and
            // reports stay off.
            CustomObject co = new CustomObject();

            co.deploymentStatus = DeploymentStatus.Deployed;
            co.deploymentStatusSpecified = true;
            co.description = "Settings table for PelroTec Real Time Data Sources";
            co.enableActivities = false;
            co.enableDivisions = false;
            co.enableHistory = false;
            co.enableReports = false;
            co.fullName = LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE;
            co.label = "lanleRa Realtime Data Source Settings";

            // The record name is an auto-number shown with format {0}, so Name holds the bare
            // number, which is what the settings queries filter on.
            CustomField nf = new CustomField();
            nf.fullName = "Name__c";
            nf.label = "Source Entity";
            nf.type = FieldType.AutoNumber;
            nf.typeSpecified = true;
            nf.displayFormat = "{0}";
            co.nameField = nf;
            co.nameField.isNameFieldSpecified = true;
            co.nameField.description = "Id of base settings record";
            co.pluralLabel = "SC Id";
            // ReadWrite sharing lets every user read and edit the settings record, which the
            // generated class reads inside a trigger context.
            co.sharingModel = SharingModel.ReadWrite;
            co.sharingModelSpecified = true;

            if (!this.WriteMetaDataCustomObject(co, out this._metaError))
            {
                XtraMessageBox.Show("Failed to create the real time data source master table : " + this._metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            GetSFObjectByName(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, out _serviceError);

            // Each field is created only if GetField finds none, so a rerun after a partial
            // failure adds just the fields that are missing.
            if (GetField(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_URL) == null)
            {
                CustomField cf = new CustomField();
                cf.description = "The url of the PelroTec REST web service";
                // Metadata field names must be qualified with the object name, as in Object.Field.
                cf.fullName = this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE + "." + this.LANLERA_REALTIME_DATASOURCE_SETTINGS_URL;
                cf.label = "Service Url";
                cf.type = FieldType.Text;
                cf.typeSpecified = true;
                cf.length = 255;
                cf.lengthSpecified = true;

                if (!this.WriteMetaDataCustomField(cf, out this._metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source settings url field : " + this._metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            if (GetField(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN) == null)
            {
                CustomField cf = new CustomField();
                cf.description = "The domain required to connect to PelroTec REST web service";
                cf.fullName = this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE + "." + this.LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN;
                cf.label = "Service Domain";
                // The domain, username and password are encrypted text, fully masked with
                // asterisks, at most 175 characters each; the URL is plain text of up to 255.
                cf.type = FieldType.EncryptedText;
                cf.typeSpecified = true;
                cf.length = 175;
                cf.lengthSpecified = true;
                cf.maskChar = EncryptedFieldMaskChar.asterisk;
                cf.maskCharSpecified = true;
                cf.maskType = EncryptedFieldMaskType.all;
                cf.maskTypeSpecified = true;

                if (!this.WriteMetaDataCustomField(cf, out this._metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source settings domain field : " + this._metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            if (GetField(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME) == null)
            {
                CustomField cf = new CustomField();
                cf.description = "The username required to connect to PelroTec REST web service";
                cf.fullName = this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE + "." + this.LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME;
                cf.label = "Service Username";
                cf.type = FieldType.EncryptedText;
                cf.typeSpecified = true;
                cf.length = 175;
                cf.lengthSpecified = true;
                cf.maskChar = EncryptedFieldMaskChar.asterisk;
                cf.maskCharSpecified = true;
                cf.maskType = EncryptedFieldMaskType.all;
                cf.maskTypeSpecified = true;

                if (!this.WriteMetaDataCustomField(cf, out this._metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source settings user field : " + this._metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            if (GetField(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD) == null)
            {
                CustomField cf = new CustomField();
                cf.description = "The password required to connect to PelroTec REST web service";
                cf.fullName = this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE + "." + this.LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD;
                cf.label = "Service Password";
                cf.type = FieldType.EncryptedText;
                cf.typeSpecified = true;
                cf.length = 175;
                cf.lengthSpecified = true;
                cf.maskChar = EncryptedFieldMaskChar.asterisk;
                cf.maskCharSpecified = true;
                cf.maskType = EncryptedFieldMaskType.all;
                cf.maskTypeSpecified = true;

                if (!this.WriteMetaDataCustomField(cf, out this._metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source settings password field : " + this._metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // Field-level security entries give read and edit access to the four custom fields;
            // the auto-number name field is not listed.
            List<ProfileFieldLevelSecurity> profileFieldLevelSecurity = new List<ProfileFieldLevelSecurity>() {
                new ProfileFieldLevelSecurity() {field=string.Format("{0}.{1}",this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE,this.LANLERA_REALTIME_DATASOURCE_SETTINGS_URL),editable=true,readable=true,readableSpecified=true },
                new ProfileFieldLevelSecurity() {field=string.Format("{0}.{1}",this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE,this.LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN),editable=true,readable=true,readableSpecified=true },
                new ProfileFieldLevelSecurity() {field=string.Format("{0}.{1}",this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE,this.LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME),editable=true,readable=true,readableSpecified=true },
                new ProfileFieldLevelSecurity() {field=string.Format("{0}.{1}",this.LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE,this.LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD),editable=true,readable=true,readableSpecified=true }
            };


            ListMetadataQuery profileQuery = new ListMetadataQuery()
            {
                type = "Profile"
            };
            // Metadata API version passed to listMetadata for the profile listing.
            double asOfVersion = 39d;

            // List metadata
            FileProperties[] profileProperties = this._metaService.listMetadata(new ListMetadataQuery[] { profileQuery }, asOfVersion);

            // Every profile in the org is listed, and a profile is updated only when its id
            // matches an entry in profiles whose Selected flag is set.
            foreach (FileProperties profile in profileProperties)
            {
                if (profiles.Any(t => t.IdString == profile.id.ToString() && t.Selected))
                {
                    // Each profile update runs on its own, so an exception on one profile does not
                    // stop the rest or change the returned value.
                    try
                    {
                        // Only fullName and fieldPermissions are sent, so the update touches just
                        // these field permissions on the profile.
                        Profile test = new Profile()
                        {
                            fullName = profile.fullName,
                            fieldPermissions = profileFieldLevelSecurity.ToArray()
                        };

                        var saveResults = this._metaService.updateMetadata(new Metadata[] { test });
                        var saveResult = saveResults[0];
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Stores the entity name, data source id, the three action flags and the query on a new
        /// data source record. It then hands the connection details to CreateUpdateSettingsRecord,
        /// because all entities share one settings record. Login or save failures are reported in a
        /// message box and give false.
        /// </summary>
        public bool CreateRealTimeDataSourceRecord(string entity, string dataSourceId, bool isCreate, bool isUpdate, bool isDelete, string query, string url, string domain, string username, string password)
        {
            if (!DoLogin(false, out _loginError))
            {
                XtraMessageBox.Show("Failed to register the real time data source : " + _loginError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            var sobject = new sObject();
            sobject.type = LANLERA_REALTIME_DATASOURCE_TABLE;
            // The array size must match the six elements filled below; an unfilled slot would stay
            // null in the request.
            sobject.Any = new XmlElement[6];

            sobject.Any[0] = GetNewXmlElement("Name", entity);
            sobject.Any[1] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID, dataSourceId);
            // The flags go out as the literal strings true and false, the text form the XML
            // element carries.
            sobject.Any[2] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE, isCreate ? "true" : "false");
            sobject.Any[3] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE, isUpdate ? "true" : "false");
            sobject.Any[4] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE, isDelete ? "true" : "false");
            // The generated class replaces the placeholder of eighteen zeros in this query with
            // the changed record ids before running it.
            sobject.Any[5] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_TABLE_QUERY, query);

            var saveResults = CreateRecord(sobject, out this._serviceError);
                        
            if (!saveResults.success)
            {
                // Joins all error messages with newlines, the first without a leading break:
                // messages A and B give "A" + NewLine + "B".
                var errorText = saveResults.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                XtraMessageBox.Show("Could not register the real time data source record : " + errorText, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The settings outcome becomes the outcome of the whole registration, and its error
            // text is not shown here.
            return CreateUpdateSettingsRecord(url, domain, username, password, out var serviceError);
        }

        /// <summary>
        /// Upserts the one settings record by looking it up with Name = '0', the same filter the
        /// generated class uses. It inserts the record when none is found and overwrites its four
        /// fields when one is. Errors come back through error instead of a message box, and error
        /// is set to empty only on success.
        /// </summary>
        public bool CreateUpdateSettingsRecord(string url, string domain, string username, string password, out string error)
        {
            if (!DoLogin(false, out _loginError))
            {
                error = "Failed to create/update the real time data source settings : " + _loginError;
                return false;
            }

            QueryResult qr = this.GetQueryResult(string.Format("select Id, {0}, {1}, {2}, {3} from {4} where Name = '0'", LANLERA_REALTIME_DATASOURCE_SETTINGS_URL, LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN, LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME, LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD, LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE), out error);
            // A null result means the query failed, and error already holds the text
            // GetQueryResult set.
            if (qr == null)
                return false;
            if (qr.size == 0)
            {
                var sobject = new sObject();
                sobject.type = LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE;
                sobject.Any = new XmlElement[4];

                sobject.Any[0] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_URL, url);
                sobject.Any[1] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN, domain);
                sobject.Any[2] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME, username);
                sobject.Any[3] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD, password);

                var saveResults = CreateRecord(sobject, out this._serviceError);
                if (!saveResults.success)
                {
                    error = "Could not create the real time data source settings record : " + saveResults.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                    return false;
                }
            }
            else
            {
                // Only the first matching record is updated if more than one carries Name '0'.
                var sobject = qr.records[0];

                // Replacing Any drops the field values the query returned, so only the four new
                // values make up the update payload.
                sobject.Any = new XmlElement[4];
                sobject.Any[0] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_URL, url);
                sobject.Any[1] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN, domain);
                sobject.Any[2] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME, username);
                sobject.Any[3] = GetNewXmlElement(LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD, password);

                // Removes any element whose local name is Id from the payload.
                sobject.Any = sobject.Any.Where(t => t.LocalName != "Id").ToArray();

                var saveResults = UpdateRecord(sobject, out error);
                // A null result is treated as failure, and error keeps whatever UpdateRecord
                // wrote.
                if (saveResults == null || !saveResults.success)
                {
                    if (saveResults != null)
                        error = "Could not update the real time data source settings record : " + saveResults.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                    return false;
                }
            }

            error = string.Empty;

            return true;
        }

        /// <summary>
        /// Removes every data source record registered under the entity name. A successful query
        /// with no match returns true without deleting anything. The first failed query, delete
        /// call or per-record delete shows a message box and returns false.
        /// </summary>
        public bool DeleteRealTimeDataSourceEntityRecords(string entity)
        {
            if (!DoLogin(false, out _loginError))
            {
                XtraMessageBox.Show("Could not de-register the real time data source - " + entity + " : " + _loginError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Escapes the name for a quoted SOQL literal, backslashes first so the backslash added
            // before a quote is not doubled again: O'Brien becomes O\'Brien. A null entity leaves
            // escapedEntity null, which string.Format renders as an empty string.
            string escapedEntity = entity?.Replace("\\", "\\\\").Replace("'", "\\'");
            QueryResult qr = this.GetQueryResult(string.Format("select Id from {0} where Name = '{1}'", this.LANLERA_REALTIME_DATASOURCE_TABLE, escapedEntity), out this._serviceError);

            // Success is judged by _serviceError being empty, not by qr being non-null, so qr is
            // dereferenced only after that check.
            if (this._serviceError != string.Empty)
            {
                XtraMessageBox.Show("Failed to find real time data source record to de-register - " + entity + " : " + _serviceError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (qr.size > 0)
            {
                // Ids are collected from the records of this one QueryResult, and all of them are
                // deleted in a single DeleteRecords call.
                var ids = new string[qr.records.Count()];
                for (int i = 0; i < qr.records.Count(); i++)
                {
                    ids[i] = qr.records[i].Id;
                }

                var deleteResults = this.DeleteRecords(ids, out this._serviceError);

                if (this._serviceError != string.Empty)
                {
                    XtraMessageBox.Show("Failed to de-register real time data source - " + entity + " : " + _serviceError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // A call that succeeds overall can still hold failed per-record results, so each
                // one is checked and the first failure aborts.
                foreach (DeleteResult deleteResult in deleteResults)
                {
                    if (!deleteResult.success)
                    {
                        var errorText = deleteResult.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                        XtraMessageBox.Show("Failed to de-register real time data source - " + entity + " : " + errorText, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the trigger name from the class name, the entity and the first letter of action
        /// upper-cased, so create, update and delete give suffixes C, U and D. An empty action
        /// makes Substring throw.
        /// </summary>
        public string GetTriggerName(string entity, string action)
        {
            return string.Format("{0}_{1}_{2}", LANLERA_REALTIME_DATASOURCE_CLASS_NAME, entity, action.Substring(0, 1).ToUpper());
        }

        /// <summary>
        /// Emits Apex for one trigger that passes the ids of the affected records to the generated
        /// class's Process method. For update with filtered fields, Process is called only when at
        /// least one listed field differs from its old value.
        /// </summary>
        public string GetRealTimeDataSourceTriggerCode(string entity, string action, List<string> filteredFieleds)
        {
            StringBuilder code = new StringBuilder();
            // Delete triggers run before the event and the others after it, and action is placed
            // in the source as the trigger event word.
            code.AppendFormat("Trigger {0} on {1} ({2} {3}) ", GetTriggerName(entity, action), entity, action == "delete" ? "before" : "after", action);
            code.Append("{" + Environment.NewLine);
            // Delete triggers read ids from Trigger.oldMap because Trigger.newMap is not available
            // in a delete context. Other events read them from newMap.
            code.AppendFormat("set<ID> ids = Trigger.{0}Map.keyset(); {1}", action == "delete" ? "old" : "new", Environment.NewLine);

            // The loop and the if opened here are closed by the matching block after the Process
            // call, so the two conditions must stay identical or the braces will not balance.
            if (action == "update" && filteredFieleds != null && filteredFieleds.Count > 0)
            {
                code.AppendFormat("for ({0} c: Trigger.new) " + Environment.NewLine, entity);
                code.Append("{" + Environment.NewLine);
                code.AppendFormat("{0} oldObject = Trigger.oldMap.get(c.ID);" + Environment.NewLine, entity);

                StringBuilder ifConditions = new StringBuilder();
                // The first field opens the if and the rest are joined with ||: fields Name and
                // Phone give if (c.Name!= oldObject.Name || c.Phone!= oldObject.Phone ).
                foreach (string field in filteredFieleds)
                {
                    if (ifConditions.ToString() == string.Empty)
                    {
                        ifConditions.AppendFormat("if (c.{0}!= oldObject.{0} ", field);
                    }
                    else
                    {
                        ifConditions.AppendFormat("|| c.{0}!= oldObject.{0} ", field);
                    }
                }

                // Count > 0 is already required above, so the condition text is never empty here.
                if (ifConditions.ToString() != string.Empty)
                {
                    code.Append(ifConditions);
                    code.Append(")" + Environment.NewLine);
                }
                code.Append("{" + Environment.NewLine);
            }

            // Inside the filtered loop this call runs once for each changed record, and each call
            // passes the full ids set.
            code.AppendFormat("{0}.Process('{1}','{2}',ids); ", LANLERA_REALTIME_DATASOURCE_CLASS_NAME, entity, action);

            // Closes the if block and then the for loop opened for filtered updates.
            if (action == "update" && filteredFieleds != null && filteredFieleds.Count > 0)
            {
                code.Append("}" + Environment.NewLine);
                code.Append("}" + Environment.NewLine);
            }
            code.Append(Environment.NewLine + "}");
            return code.ToString();
        }

        /// <summary>
        /// Emits the Apex class whose Process method loads the entity's data source record and
        /// checks the flag for the action. It runs the stored query for the given ids and posts the
        /// rows as JSON to the service URL with Basic authentication built from the settings
        /// record.
        /// </summary>
        public string GetRealTimeDataSourceClassCode()
        {
            StringBuilder code = new StringBuilder();
            code.AppendFormat("public class {0} ", LANLERA_REALTIME_DATASOURCE_CLASS_NAME);
            code.Append(Environment.NewLine + "{" + Environment.NewLine);
            // The future annotation with callout=true lets Process make an HTTP callout, which a
            // trigger cannot do synchronously, and runs it asynchronously.
            code.AppendFormat("@future (callout=true){0}", Environment.NewLine );
            code.AppendFormat("public static void Process(string entity, string action, set<ID> ids)");
            code.Append(Environment.NewLine + "{" + Environment.NewLine);
            code.AppendFormat("{0} recd = [select Name,SourceId__c,Query__c,IsCreate__c,IsUpdate__c,IsDelete__c from {0} where Name = :entity LIMIT 1];{1}", LANLERA_REALTIME_DATASOURCE_TABLE, Environment.NewLine);
            code.AppendFormat("if(recd == null) return;{0}", Environment.NewLine);
            // Each flag blocks only its own action, so a record with IsUpdate__c false still
            // forwards creates and deletes.
            code.AppendFormat("if(recd.IsCreate__c == false && action == 'create') return;{0}", Environment.NewLine);
            code.AppendFormat("if(recd.IsUpdate__c == false && action == 'update') return;{0}", Environment.NewLine);
            code.AppendFormat("if(recd.IsDelete__c == false && action == 'delete') return;{0}", Environment.NewLine);
            code.AppendFormat("string queryReplace = '';{0}", Environment.NewLine);
            code.AppendFormat("string query = recd.Query__c;{0}", Environment.NewLine);
            // Joins the ids with a quote, comma, quote separator, written as \',\' inside the Apex
            // string literal. Ids A and B give A','B, so a stored IN ('000000000000000000')
            // becomes IN ('A','B').
            code.AppendFormat("for(ID id : ids)");
            code.Append(Environment.NewLine + "{" + Environment.NewLine);
            code.AppendFormat("if(queryReplace.length() == 0){0}", Environment.NewLine);
            code.AppendFormat("queryReplace += String.valueOf(id);{0}", Environment.NewLine);
            code.AppendFormat("else{0}", Environment.NewLine);
            code.AppendFormat("queryReplace += '\\',\\'' + String.valueOf(id);");
            code.Append(Environment.NewLine + "}" + Environment.NewLine);
            code.AppendFormat("query = query.replace('000000000000000000',queryReplace);{0}", Environment.NewLine);
            code.AppendFormat("List<sObject> results = Database.query(query);{0}", Environment.NewLine);
            // Nothing is sent when the query returns no rows.
            code.AppendFormat("if(results.size() == 0) return;{0}", Environment.NewLine);
            // The result list is serialized as JSON even though the variable is named xml, and
            // that JSON becomes the request body.
            code.AppendFormat("String xml = JSON.serialize(results);{0}", Environment.NewLine);
            // Reads the shared settings record with the same Name = '0' filter that
            // CreateUpdateSettingsRecord writes to.
            code.AppendFormat("{0} settings = [select Name,Url__c,Domain__c,Username__c,Password__c from {0} where Name = '0'];{1}", LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, Environment.NewLine);
            code.AppendFormat("if(settings == null) return;{0}", Environment.NewLine);
            code.AppendFormat("HttpRequest req = new HttpRequest();{0}", Environment.NewLine);
            // The endpoint is the service URL followed by /sf/, the data source id, a slash and
            // the action: URL u, source 7 and update give u/sf/7/update.
            code.AppendFormat("req.setEndpoint(settings.Url__c + '/sf/' + recd.SourceId__c + '/' + action);{0}", Environment.NewLine);
            code.AppendFormat("req.setMethod('POST');{0}", Environment.NewLine);
            // The timeout is in milliseconds, so 120000 is 120 seconds.
            code.AppendFormat("req.setTimeout(120000);{0}", Environment.NewLine);
            code.AppendFormat("string username = settings.Domain__c;{0}", Environment.NewLine);
            // Each level of escaping halves the backslashes: eight in the C# source become four in
            // the Apex source and two in the runtime string. An empty domain adds no separator,
            // which leaves username:password.
            code.AppendFormat("if(username.length() != 0) username += '\\\\\\\\';{0}", Environment.NewLine);
            code.AppendFormat("username += settings.Username__c + ':' + settings.Password__c;{0}", Environment.NewLine);
            code.AppendFormat("Blob headerValue = Blob.valueOf(username);{0}", Environment.NewLine);
            // Basic authentication is the base64 of the domain-prefixed user, a colon and the
            // password.
            code.AppendFormat("String authorizationHeader = 'Basic ' + EncodingUtil.base64Encode(headerValue);{0}", Environment.NewLine);
            code.AppendFormat("req.setHeader('Authorization', authorizationHeader);{0}", Environment.NewLine);
            code.AppendFormat("req.setBody(xml);{0}", Environment.NewLine);
            code.AppendFormat("Http http = new Http();{0}", Environment.NewLine);
            // The response is received but not inspected.
            code.AppendFormat("HttpResponse res = http.send(req);");
            code.Append(Environment.NewLine + "}" + Environment.NewLine + "}" + Environment.NewLine);
            return code.ToString();
        }
    }
}
