/*
 * Generates and manages server-side code for a CRM org through unshown login, query, metadata and
 * compile helpers. Existence checks run a SOQL query on ApexClass or ApexTrigger by name, or
 * describe a table, and report through a boolean plus an out error string. Create methods build
 * Apex source as text and pass it to a compile helper, and delete methods find a record Id by name
 * and remove it. CreateChangeTable builds a custom object, adds any fields it lacks one at a time
 * and deletes the object on any failure, then grants field access to the selected profiles. The
 * shared fields _serviceError, _loginError, _apexError and _metaError are overwritten by each
 * call, so their values are read straight after the call that set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class SFHelper : IDisposable
    {

        /// <summary>
        /// [Real Time Triggers] Generate the Webservice for the Trigger
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetRealTimeDataSourceWebServiceCode(string url)
        {
            // The Apex text is built in pieces that are joined with "\r\n" plus four or eight
            // spaces, which indents the nested classes inside the outer PelroTec class. Single
            // quotes in the text are Apex string literals, so the C# verbatim strings need no
            // escaping.
            StringBuilder _sb = new StringBuilder();
            _sb.Append("public class PelroTec {\r\n    ");
            // Request element: each *_type_info array describes one field's XML element for
            // WebServiceCallout, and field_order_type_info fixes the order maps, ids, action,
            // password.
            _sb.Append(@"public class RunSalesForceRealTimeDataSourceMaps_element {
        public PelroTec.ArrayOfString maps;
        public PelroTec.ArrayOfString ids;
        public String action;
        public String password;
        private String[] maps_type_info = new String[]{'maps','http://tempuri.org','ArrayOfString','0','1','false'};
        private String[] ids_type_info = new String[]{'ids','http://tempuri.org','ArrayOfString','0','1','false'};
        private String[] action_type_info = new String[]{'action','http://www.w3.org/2001/XMLSchema','string','0','1','false'};
        private String[] password_type_info = new String[]{'password','http://www.w3.org/2001/XMLSchema','string','0','1','false'};
        private String[] apex_schema_type_info = new String[]{'http://tempuri.org','true','false'};
        private String[] field_order_type_info = new String[]{'maps','ids','action','password'};
    }");
            // Response element holding the single Boolean result that the generated
            // RunSalesForceRealTimeDataSourceMaps method returns.
            _sb.Append("\r\n    " + @"public class RunSalesForceRealTimeDataSourceMapsResponse_element {
        public Boolean RunSalesForceRealTimeDataSourceMapsResult;
        private String[] RunSalesForceRealTimeDataSourceMapsResult_type_info = new String[]{'RunSalesForceRealTimeDataSourceMapsResult','http://www.w3.org/2001/XMLSchema','boolean','1','1','false'};
        private String[] apex_schema_type_info = new String[]{'http://tempuri.org','true','false'};
        private String[] field_order_type_info = new String[]{'RunSalesForceRealTimeDataSourceMapsResult'};
    }");
            // Wrapper for a repeated string element, used for both the maps and ids arguments of
            // the call.
            _sb.Append("\r\n    " + @"public class ArrayOfString {
        public String[] string_x;
        private String[] string_x_type_info = new String[]{'string','http://www.w3.org/2001/XMLSchema','string','0','-1','true'};
        private String[] apex_schema_type_info = new String[]{'http://tempuri.org','true','false'};
        private String[] field_order_type_info = new String[]{'string_x'};
    }");
            // Port class: the public *_x fields are the per-call settings (endpoint, headers,
            // client certificate, timeout) that WebServiceCallout reads from the object passed as
            // its first argument.
            _sb.Append("\r\n    public class SalesForceSoap {");
            // This endpoint literal exists only so the final Replace can swap it for the url
            // argument; any edit here must also be made to the Replace call at the end.
            _sb.Append("\r\n        public String endpoint_x = 'http://connect.example/__sc/SalesForce.asmx';");
            _sb.Append("\r\n        public Map<String,String> inputHttpHeaders_x;");
            _sb.Append("\r\n        public Map<String,String> outputHttpHeaders_x;");
            _sb.Append("\r\n        public String clientCertName_x;");
            _sb.Append("\r\n        public String clientCert_x;");
            _sb.Append("\r\n        public String clientCertPasswd_x;");
            _sb.Append("\r\n        public Integer timeout_x;");
            // Maps the tempuri.org namespace to the PelroTec Apex class so that response
            // elements resolve to the nested types.
            _sb.Append("\r\n        private String[] ns_map_type_info = new String[]{'http://tempuri.org', 'PelroTec'};");
            // The generated method copies its four arguments into a request element and calls
            // WebServiceCallout.invoke with the SOAP action, namespaces and element names. It then
            // reads the response back out of response_map_x under the key 'response_x' and returns
            // its Boolean result.
            _sb.Append("\r\n        " + @"public Boolean RunSalesForceRealTimeDataSourceMaps(PelroTec.ArrayOfString maps,PelroTec.ArrayOfString ids,String action,String password) {
            PelroTec.RunSalesForceRealTimeDataSourceMaps_element request_x = new PelroTec.RunSalesForceRealTimeDataSourceMaps_element();
            PelroTec.RunSalesForceRealTimeDataSourceMapsResponse_element response_x;
            request_x.maps = maps;
            request_x.ids = ids;
            request_x.action = action;
            request_x.password = password;
            Map<String, PelroTec.RunSalesForceRealTimeDataSourceMapsResponse_element> response_map_x = new Map<String, PelroTec.RunSalesForceRealTimeDataSourceMapsResponse_element>();
            response_map_x.put('response_x', response_x);
            WebServiceCallout.invoke(
              this,
              request_x,
              response_map_x,
              new String[]{endpoint_x,
              'http://tempuri.org/RunSalesForceRealTimeDataSourceMaps',
              'http://tempuri.org',
              'RunSalesForceRealTimeDataSourceMaps',
              'http://tempuri.org',
              'RunSalesForceRealTimeDataSourceMapsResponse',
              'PelroTec.RunSalesForceRealTimeDataSourceMapsResponse_element'}
            );
            response_x = response_map_x.get('response_x');
            return response_x.RunSalesForceRealTimeDataSourceMapsResult;
        }");
            // Closes SalesForceSoap and then the outer PelroTec class, so the braces opened
            // across the appends balance.
            _sb.Append("\r\n    }\r\n}");

            // Every occurrence of the endpoint literal is replaced with url. A null url makes
            // String.Replace remove the literal, leaving endpoint_x = ''.
            return _sb.ToString().Replace("http://connect.example/__sc/SalesForce.asmx", url);
        }

        /// <summary>
        /// Escape a value for use inside a quoted SOQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSoqlValue(string value)
        {
            // Backslashes are doubled before quotes are escaped; the order matters. For O'Brien
            // the quote step gives O\'Brien. If quotes were escaped first, the backslash step
            // would turn that into O\\'Brien, which ends the literal early. A null value stays
            // null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The RealTime Data Source class exists
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RealTimeDataSourceClassExists(out string error)
        {
            // Logs in before the query; a login failure returns false with the login message in
            // error.
            if (!DoLogin(true, out _loginError))
            {
                error = _loginError;
                return false;
            }

            // Queries ApexClass by the exact class name; the trailing space in the SOQL text is
            // harmless.
            string sSOQL = string.Format("select Id, Name from ApexClass where Name='{0}' ", EscapeSoqlValue(LANLERA_REALTIME_DATASOURCE_CLASS_NAME));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _queryResult = GetAdminQueryResult(sSOQL, out _serviceError);
            // A failed query returns false with a non-empty error, while a missing class returns
            // false with an empty error, so callers tell the two apart by the error text.
            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }

            // Any row means the class exists; only the count is used, not the returned Id or Name.
            if (_queryResult.size == 0)
            {
                error = string.Empty;
                return false;
            }
            else
            {
                error = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// [Real Time Triggers] The RealTime Data Source master table exists
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RealTimeDataSourceMasterTableExists(out string error)
        {
            // Unlike the class check, this does not log in first and relies on an existing
            // session.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DescribeSObjectResult _describe = GetLiveSObjectByName(LANLERA_REALTIME_DATASOURCE_TABLE, out _serviceError);
            // Errors whose text starts with INVALID are not reported. They fall through to the
            // null check, so they read as "table absent" (false, empty error) rather than as a
            // failure.
            if (_serviceError != string.Empty && !_serviceError.StartsWith("INVALID"))
            {
                error = _serviceError;
                return false;
            }

            // A null describe result means the table is absent: false with an empty error.
            if (_describe == null)
            {
                error = string.Empty;
                return false;
            }

            error = string.Empty;
            return true;

        }

        /// <summary>
        /// Same logic as the master-table check, applied to the settings table: INVALID* errors and
        /// a null describe both give false with an empty error.
        /// </summary>
        public bool RealTimeDataSourceSettingsTableExists(out string error)
        {
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DescribeSObjectResult _describe = GetLiveSObjectByName(LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE, out _serviceError);
            if (_serviceError != string.Empty && !_serviceError.StartsWith("INVALID"))
            {
                error = _serviceError;
                return false;
            }

            if (_describe == null)
            {
                error = string.Empty;
                return false;
            }

            error = string.Empty;
            return true;

        }

        /// <summary>
        /// [Real Time Data Source] The RealTime trigger exists on the SalesForce live environment
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RealTimeDataSourceTriggerExists(string entity, string action, out string error)
        {
            // The trigger name comes from GetTriggerName(entity, action) and is escaped before it
            // goes into the quoted SOQL literal. Result semantics match
            // RealTimeDataSourceClassExists.
            string sSOQL = string.Format("SELECT Id, Name FROM ApexTrigger where Name = '{0}'", EscapeSoqlValue(GetTriggerName(entity, action)));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _queryResult = GetAdminQueryResult(sSOQL, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }

            if (_queryResult.size == 0)
            {
                error = string.Empty;
                return false;
            }
            else
            {
                error = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// [Real Time Triggers] Reload the Apex class - must exist already
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool ReloadRealTimeDataSourceApexClass(out string error)
        {
            // The existence check's error goes into _serviceError. A failed login or query is
            // returned as an error rather than treated as "class absent".
            if (RealTimeDataSourceClassExists(out _serviceError))
            {
                // Recompiles the class from the current generated source only when it is already
                // present; an absent class is never created here.
                if (!CreateApexRTDSClass(out _apexError))
                {
                    error = _apexError;
                    return false;
                }
            }
            else if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }

            error = string.Empty;
            return true;
        }

        /// <summary>
        /// [Real Time Triggers] Create the RealTime Data Source Apex Class - once only
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CreateApexRTDSClass(out string error)
        {
            // The return value of CompileAndLoadApexClass is not used; success is judged only by
            // _apexError being empty afterwards.
            CompileAndLoadApexClass(GetRealTimeDataSourceClassCode(), out _apexError);
            error = _apexError;
            return (_apexError == string.Empty);
        }

        /// <summary>
        /// [Real Time Triggers] Create the RealTime Data Source Trigger
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="filterFields"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CreateRealTimeDataSourceTrigger(string entity, string action, string filterFields, out string error)
        {
            // An empty filterFields string gives an empty list, so the trigger code is generated
            // with no field filter.
            List<string> _filterFields = new List<string>();
            if (filterFields != string.Empty)
            {
                // Spaces are stripped before splitting, so "Name, Phone" becomes ["Name","Phone"].
                // A null argument passes the empty check and throws NullReferenceException in
                // Replace.
                string[] _fields = filterFields.Replace(" ", "").Split(',');
                _filterFields.AddRange(_fields);
            }
            // As with class creation, success is read only from _apexError.
            CompileAndLoadApexTrigger(GetRealTimeDataSourceTriggerCode(entity, action, _filterFields), out _apexError);
            error = _apexError;
            return (_apexError == string.Empty);
        }

        /// <summary>
        /// [Real Time Triggers] Delete the SalesFOrce RealTime Data Source trigger
        /// </summary>
        /// <param name="triggerName"></param>
        /// <returns></returns>
        public bool DeleteRealTimeDataSourceTrigger(string triggerName)
        {
            // login first
            if (!DoLogin(true, out _loginError))
            {
                // This method reports every failure in a DevExpress message box and returns only a
                // bool, unlike DeleteChangeTrigger, which returns text through an out parameter.
                XtraMessageBox.Show("Could not log in to delete trigger " + triggerName + " : " + _loginError,
                                    "SalesForce",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return false;
            }

            // Looks up the trigger by the exact name given by the caller, not one built from an
            // entity and action.
            string sSOQL = string.Format("select Id from ApexTrigger where Name = '{0}'", EscapeSoqlValue(triggerName));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _qr = GetAdminQueryResult(sSOQL, out _serviceError);
            if (_serviceError != string.Empty)
            {
                XtraMessageBox.Show("Failed to delete trigger " + triggerName + " : " + _serviceError,
                                    "SalesForce",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return false;
            }

            // An empty records array means no trigger of that name exists; a warning is shown and
            // false is returned.
            if (_qr.records.Count() == 0)
            {
                XtraMessageBox.Show("Could not find trigger to be deleted : " + triggerName,
                                    "SalesForce",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return false;
            }

            // Only the first matching record is deleted; trigger names are looked up by exact
            // match.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DeleteResult _deleteResult = DeleteAdminRecord(_qr.records[0].Id, out _serviceError);
            if (_serviceError != string.Empty)
            {
                XtraMessageBox.Show("Could not delete trigger " + triggerName + " : " + _serviceError,
                                    "SalesForce",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
            }

            // The delete result carries its own success flag and errors, separate from the service
            // error string checked above.
            if (_deleteResult.success == false)
            {
                // Joins the error messages with newlines, placing a separator only after the first
                // message: errors "A" and "B" give "A" + NewLine + "B".
                string error = _deleteResult.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                XtraMessageBox.Show("Could not delete trigger " + triggerName + " : " + error,
                                    "SalesForce",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// [Real Time Triggers] Delete the RealTime Data Source Apex Class
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool DeleteApexRTDSClass(out string error)
        {
            // Finds the RTDS class by name; when no row comes back, nothing is deleted and the
            // method returns true.
            string sSOQL = string.Format("select Id, Name from ApexClass where Name='{0}' ", EscapeSoqlValue(LANLERA_REALTIME_DATASOURCE_CLASS_NAME));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _queryResult = GetAdminQueryResult(sSOQL, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }
            if (_queryResult.size > 0)
            {
                // Deletes only the first returned class record by Id.
                lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DeleteResult _deleteResult = DeleteAdminRecord(_queryResult.records[0].Id, out _serviceError);
                if (_serviceError != string.Empty)
                {
                    error = _serviceError;
                    return false;
                }
                if (_deleteResult.success == false)
                {
                    // Joins the delete error messages with newlines in the same way as the trigger
                    // delete methods.
                    error = _deleteResult.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                    return false;
                }
            }

            error = string.Empty;
            return true;
        }

        /// <summary>
        /// [Change Triggers] Build the name of the change table for an entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string GetChangeTableName(string entity)
        {
            // Suffixes the entity with __c after the change-table prefix, e.g. entity Account
            // gives the prefix followed by Account__c.
            return LANLERA_CHANGE_DATASOURCE_TABLE + entity + "__c";
        }

        /// <summary>
        /// [Change Triggers] Build the name of the change trigger for a map, entity and action
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public string GetChangeTriggerName(string map, string entity, string action)
        {
            // The entity does not appear in the name; only the map and the first letter of the
            // action, upper-cased, are used. For map M1 and action update this gives the prefix
            // followed by M1_tr_U. An empty action throws in Substring.
            return LANLERA_CHANGE_DATASOURCE_TRIGGER + map + "_tr_" + action.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// [Change Triggers] Build the trigger code for a map, entity, action and filter fields
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="filteredFieleds"></param>
        /// <returns></returns>
        public string GetChangeTriggerCode(string map, string entity, string action, List<string> filteredFieleds)
        {
            // The declaration is written as "Trigger <name> on <entity> (<timing> <action>)".
            // Delete uses before, while insert and update use after. With action update and entity
            // Account this gives "(after update)".
            StringBuilder _sb = new StringBuilder();

            // create the trigger declaration statement
            _sb.AppendFormat("Trigger {0} on {1} ({3} {2}) ", GetChangeTriggerName(map, entity, action), entity, action, action == "delete" ? "before" : "after");
            _sb.Append("{" + Environment.NewLine);
            // Delete triggers have no new map in Apex, so delete iterates Trigger.oldMap keys
            // while insert and update use Trigger.newMap.
            _sb.AppendFormat("set<ID> ids = Trigger.{0}.keyset(); " + Environment.NewLine, action == "delete" ? "oldMap" : "newMap");
            _sb.AppendFormat("for(ID id : ids) " + Environment.NewLine);
            _sb.Append("{" + Environment.NewLine);

            // add a for loop to check changes are actually made for each record - not used for delete or updates where no fields are filtered
            if (action == "update" && filteredFieleds != null && filteredFieleds.Count > 0)
            {
                // With update and at least one filter field, an inner loop over the current id's
                // record from Trigger.newMap compares it with its old copy from Trigger.oldMap,
                // and the insert runs only inside the resulting if block.
                _sb.AppendFormat("for ({0} c: new List<{0}>{{ ({0})Trigger.newMap.get(id) }}) " + Environment.NewLine, entity);
                _sb.Append("{" + Environment.NewLine);
                _sb.AppendFormat("{0} oldObject = Trigger.oldMap.get(c.ID);" + Environment.NewLine, entity);
                StringBuilder changeCondition = new StringBuilder();
                // Builds one OR condition over all filter fields. For Name and Phone it gives "if
                // (c.Name!= oldObject.Name || c.Phone!= oldObject.Phone ", and the closing
                // parenthesis is appended after the loop.
                for (int i = 0; i < filteredFieleds.Count; i++)
                {
                    if (changeCondition.ToString() == string.Empty)
                    {
                        changeCondition.AppendFormat("if (c.{0}!= oldObject.{0} ", filteredFieleds[i]);
                    }
                    else
                    {
                        changeCondition.AppendFormat("|| c.{0}!= oldObject.{0} ", filteredFieleds[i]);
                    }
                }
                if (changeCondition.ToString() != string.Empty)
                {
                    // Appending the StringBuilder object adds its text.
                    _sb.Append(changeCondition);
                    _sb.Append(")" + Environment.NewLine);
                }
                // Opens the if block; it and the inner for loop are closed by the extra braces
                // appended after the insert, so both filter checks must stay identical.
                _sb.Append("{" + Environment.NewLine);
            }

            // create the change of data record and insert it
            _sb.AppendFormat("{0} change = new {0}();" + Environment.NewLine, GetChangeTableName(entity));
            // Fills the change record: the action as a string literal, the link field from the
            // loop id, processed false and the map name. The action text must match a picklist
            // label created in CreateChangeTable (insert, update or delete).
            _sb.AppendFormat("change.{0} = '{1}'; " + Environment.NewLine, LANLERA_CHANGE_DATASOURCE_ACTION, action);
            _sb.AppendFormat("change.{0} = id; " + Environment.NewLine, LANLERA_CHANGE_DATASOURCE_LINK);
            _sb.AppendFormat("change.{0} = false; " + Environment.NewLine, LANLERA_CHANGE_DATASOURCE_PROCESSED);
            // The map name is written into the Apex literal as given, without escaping.
            _sb.AppendFormat("change.{0} = '{1}'; " + Environment.NewLine, LANLERA_CHANGE_DATASOURCE_MAP, map);
            _sb.Append("insert change;" + Environment.NewLine);
            // This brace closes the for-ids loop, or the if block when update filtering is on.
            _sb.Append("}" + Environment.NewLine);

            // close the for loop and the if statement that check changes are actually made for each record
            if (action == "update" && filteredFieleds != null && filteredFieleds.Count > 0)
            {
                // The two extra braces close the inner for loop over the current record and then
                // the for-ids loop.
                _sb.Append("}" + Environment.NewLine);
                _sb.Append("}" + Environment.NewLine);
            }

            // Closes the trigger body opened after the declaration.
            _sb.Append("}");

            return _sb.ToString();
        }

        /// <summary>
        /// [Change Triggers] Create the Change Of Data table
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="error"></param>
        /// <param name="profiles"></param>
        /// <returns></returns>
        public bool CreateChangeTable(string map, string entity, out string error, List<SalesForceSecurityProfile> profiles)
        {

            // Collects only fields created during this call; fields that already existed are
            // skipped below and so get no profile permissions here.
            List<lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField> _customFields = new List<lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField>();

            // The object's fullName is map itself, so map must already be the full custom object
            // API name; GetChangeTableName is not applied here.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomObject _custObject = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomObject
            {
                deploymentStatus = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.DeploymentStatus.Deployed,
                deploymentStatusSpecified = true,
                description = "Change table to track changes to the " + entity + " entity",
                enableActivities = false,
                enableDivisions = false,
                enableHistory = false,
                enableReports = false,
                fullName = map,
                label = "Change tracking for " + entity
            };

            // The name field is an auto-number starting at 1 and shown with ten digits, e.g. 1
            // displays as 0000000001.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _field = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
            {
                fullName = map + ".Sequence",
                label = "Sequence",
                displayFormat = "{0000000000}",
                startingNumber = 1,
                startingNumberSpecified = true,
                type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.AutoNumber,
                typeSpecified = true
            };

            // _field is the nameField object itself, so the settings that follow modify the same
            // instance.
            _custObject.nameField = _field;
            _custObject.nameField.description = "Sequence Number";
            _custObject.nameField.isNameField = true;
            _custObject.nameField.isNameFieldSpecified = true;
            _custObject.nameField.unique = true;
            _custObject.nameField.uniqueSpecified = true;
            _custObject.pluralLabel = "Sequences";
            _custObject.sharingModel = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.SharingModel.ReadWrite;
            _custObject.sharingModelSpecified = true;
            
            // If the object cannot be written, its error is saved first, because TableExists
            // overwrites error. Any partly created object is then deleted.
            if (!WriteMetaDataCustomObject(_custObject, out _metaError))
            {
                string _error = _metaError;
                // Cleanup deletes the whole custom object and ignores any exception, so the
                // message returned is always the original write failure.
                if (TableExists(map, out error))
                {
                    try
                    {
                        _metaService.deleteMetadata("CustomObject",
                                                    new[]
                                                    {
                                                        map
                                                    });
                    }
                    catch { }
                }
                // Restores the saved write error, replacing whatever TableExists placed in error.
                error = _error;
                return false;
            }

            // Each field is created only when GetField finds none, so running this again on an
            // existing table adds only the missing fields. Any failure deletes the whole object.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_LINK) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _linkField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the link to the parent record for the tracking table record",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_LINK,
                    label = "Linked Record",
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.Lookup,
                    typeSpecified = true,
                    referenceTo = entity,
                    relationshipLabel = map,
                    relationshipName = map.Replace("__", "_")
                };
                // The field is added to the permission list before the write; on failure the
                // method returns before permissions are applied, so the list is never used for a
                // failed field.
                _customFields.Add(_linkField);
                if (!WriteMetaDataCustomField(_linkField, out _metaError))
                {
                    string _error;
                    // This specific text marks an entity that a lookup field cannot reference; the
                    // message then says the change table cannot be built on that entity.
                    if (_metaError.Contains("does not resolve to a valid sObject type"))
                    {
                        _error = "You cannot create a change table on this SalesForce entity : " + _metaError;
                    }
                    else
                    {
                        _error = "Failed to create the change table link field : " + _metaError;
                    }

                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }

            }

            // Processed checkbox defaulting to false; the generated trigger also sets it to false
            // explicitly.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_PROCESSED) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _processedField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the processed flag for the tracking table record",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_PROCESSED,
                    label = "Processed",
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.Checkbox,
                    typeSpecified = true,
                    defaultValue = "false"
                };
                _customFields.Add(_processedField);
                if (!WriteMetaDataCustomField(_processedField, out _metaError))
                {
                    string _error = "Failed to create the change table processed field : " + _metaError;
                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }
            }

            // Adds the processed-date DateTime field; nothing in this code writes to it.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_DATE) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _processedField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the date the change record was processed",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_DATE,
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.DateTime,
                    typeSpecified = true,
                    label = "Date Processed",
                };
                _customFields.Add(_processedField);
                if (!WriteMetaDataCustomField(_processedField, out _metaError))
                {
                    string _error = "Failed to create the change data source action field : " + _metaError;
                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }
            }

            // The Action picklist's labels insert, update and delete are the exact strings the
            // generated trigger writes into this field.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_ACTION) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _actionField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the type of action that tiggers the data source",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_ACTION,
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.Picklist,
                    typeSpecified = true,
                    label = "Action"
                };

                // Each picklist value's fullName is the field's fullName plus a suffix; the values
                // are defined inline in the field's value set.
                _actionField.valueSet = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ValueSet
                    {
                        valueSetDefinition = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ValueSetValuesDefinition
                        {
                            value = new[]
                                                       {
                                                           new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomValue
                                                               {
                                                                   description = "Inserted record",
                                                                   fullName = string.Format("{0}.insert", _actionField.fullName),
                                                                   isActive = true,
                                                                   isActiveSpecified = true,
                                                                   label = "insert"
                                                               },
                                                           new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomValue
                                                               {
                                                                   description = "Updated record",
                                                                   fullName = string.Format("{0}.updated", _actionField.fullName),
                                                                   isActive = true,
                                                                   isActiveSpecified = true,
                                                                   label = "update"
                                                               },
                                                           new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomValue
                                                               {
                                                                   description = "Deleted record",
                                                                   fullName = string.Format("{0}.deleted", _actionField.fullName),
                                                                   isActive = true,
                                                                   isActiveSpecified = true,
                                                                   label = "delete"
                                                               }
                                                       }
                        }
                    };
                // Written like the other fields; a failure deletes the whole object.
                _customFields.Add(_actionField);
                if (!WriteMetaDataCustomField(_actionField, out _metaError))
                {
                    string _error = "Failed to create the change data source action field : " + _metaError;
                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }
            }

            // Second auto-number, marked as an external Id, with the same ten-digit display as the
            // name field.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_SEQUENCE) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _sequenceField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the external key for the change table",
                    label = "External Sequence",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_SEQUENCE,
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.AutoNumber,
                    typeSpecified = true,
                    startingNumber = 1,
                    startingNumberSpecified = true,
                    externalId = true,
                    externalIdSpecified = true,
                    displayFormat = "{0000000000}"
                };
                _customFields.Add(_sequenceField);
                if (!WriteMetaDataCustomField(_sequenceField, out _metaError))
                {
                    string _error = "Failed to create the real time data source action field : " + _metaError;
                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }
            }

            // Text field of 255 characters holding the map name that the generated trigger writes
            // into each change record.
            if (GetField(map, LANLERA_CHANGE_DATASOURCE_MAP) == null)
            {

                lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField _sequenceField = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField
                {
                    description = "the map to be actioned by this trigger",
                    fullName = map + "." + LANLERA_CHANGE_DATASOURCE_MAP,
                    type = lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FieldType.Text,
                    typeSpecified = true,
                    length = 255,
                    lengthSpecified = true,
                    label = "Map"

                };
                _customFields.Add(_sequenceField);
                if (!WriteMetaDataCustomField(_sequenceField, out _metaError))
                {
                    string _error = "Failed to create the change data source map field : " + _metaError;
                    if (TableExists(map, out error))
                    {
                        try
                        {
                            _metaService.deleteMetadata("CustomObject",
                                                        new[]
                                                        {
                                                            map
                                                        });
                        }
                        catch { }
                    }
                    error = _error;
                    return false;
                }
            }

            // Builds one readable and editable permission entry per field created in this call.
            List<lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ProfileFieldLevelSecurity> _profileFieldLevelSecurities = new List<lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ProfileFieldLevelSecurity>();
            foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.CustomField field in _customFields)
            {
                _profileFieldLevelSecurities.Add(new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ProfileFieldLevelSecurity
                {
                    field = field.fullName,
                    editable = true,
                    readable = true,
                    readableSpecified = true
                });
            }

            lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ListMetadataQuery _metadataQuery = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.ListMetadataQuery
            {
                type = "Profile"
            };

            // The profile listing is requested at Metadata API version 39.
            double _metaDataAPIVersion = 39;

            // Lists every profile in the org; only those matching a selected entry in profiles are
            // updated.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FileProperties[] _profiles = _metaService.listMetadata(new[] { _metadataQuery }, _metaDataAPIVersion);

            foreach (lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.FileProperties profile in _profiles)
            {
                // update the profile to make the profile fields readable and editable
                if (profiles.Any(t => t.IdString == profile.id.ToString() && t.Selected))
                {
                    // A profile is matched when some selected SalesForceSecurityProfile has an
                    // IdString equal to the listed profile's id. Each match gets only
                    // fieldPermissions for the new fields.
                    lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Profile _profile = new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Profile
                    {
                        fullName = profile.fullName,
                        fieldPermissions = _profileFieldLevelSecurities.ToArray()
                    };

                    // Updates one profile per call and reads the first SaveResult.
                    lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.SaveResult _saveResult = _metaService.updateMetadata(new lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService.Metadata[] { _profile }).ElementAt(0);
                    // The first failed profile update stops the loop and returns its errors.
                    // Profiles updated before it keep their new permissions, and the table and
                    // fields are not removed.
                    if (!_saveResult.success)
                    {
                        error = GetMetadataErrorMessages(_saveResult.errors);
                        return false;
                    }                    
                }
            }

            // Success means the object exists, any missing fields were added and every selected
            // profile was updated.
            error = string.Empty;
            return true;

        }

        /// <summary>
        /// [Change Triggers] Create the change trigger
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="filteredFields"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool CreateChangeTrigger(string map, string entity, string action, string filteredFields, out string error)
        {
            // Same filter parsing as CreateRealTimeDataSourceTrigger: an empty string means no
            // filter, spaces are stripped and null is not treated as empty.
            List<string> _filteredFields = new List<string>();
            if (filteredFields != string.Empty)
            {
                string[] _fields = filteredFields.Replace(" ", "").Split(',');
                _filteredFields.AddRange(_fields);
            }
            // Success is read only from _apexError after compiling the generated trigger source.
            CompileAndLoadApexTrigger(GetChangeTriggerCode(map, entity, action, _filteredFields), out _apexError);
            error = _apexError;
            return (_apexError == string.Empty);
        }

        /// <summary>
        /// [ChangeTriggers ] Does the change trigger exist
        /// </summary>        
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool ChangeTriggerExists(string map, string entity, string action, out string error)
        {
            // Uses the same name builder as trigger creation, so the entity does not affect which
            // trigger is found.
            string sSOQL = string.Format("SELECT Id, Name FROM ApexTrigger where Name = '{0}'", EscapeSoqlValue(GetChangeTriggerName(map, entity, action)));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _queryResult = GetAdminQueryResult(sSOQL, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = _serviceError;
                return false;
            }

            if (_queryResult.size == 0)
            {
                error = string.Empty;
                return false;
            }
            else
            {
                error = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// [Change Triggers] Delete the trigger
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entity"></param>
        /// <param name="action"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool DeleteChangeTrigger(string map, string entity, string action, out string error)
        {
            // login first
            if (!DoLogin(true, out _loginError))
            {
                // Unlike DeleteRealTimeDataSourceTrigger, failures here come back as text in error
                // rather than in a message box.
                error = "Count not log in to delete trigger " + GetChangeTriggerName(map, entity, action) + " : " + _loginError;
                return false;
            }

            // The trigger name is rebuilt from map and action for each message and query, so all
            // of them refer to the same name.
            string sSOQL = string.Format("select Id from ApexTrigger where Name = '{0}'", EscapeSoqlValue(GetChangeTriggerName(map, entity, action)));
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.QueryResult _qr = GetAdminQueryResult(sSOQL, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Failed to delete trigger " + GetChangeTriggerName(map, entity, action) + " : " + _serviceError;
                return false;
            }

            // No matching row means nothing to delete, which is reported as a failure.
            if (_qr.records.Count() == 0)
            {
                error = "Could not find trigger to be deleted : " + GetChangeTriggerName(map, entity, action);
                return false;
            }

            // Deletes the first matching trigger; a service error or a failed delete result each
            // return false with a message.
            lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService.DeleteResult _deleteResult = DeleteAdminRecord(_qr.records[0].Id, out _serviceError);
            if (_serviceError != string.Empty)
            {
                error = "Could not delete trigger " + GetChangeTriggerName(map, entity, action) + " : " + _serviceError;
                return false;
            }

            if (_deleteResult.success == false)
            {
                // Joins the delete error messages with newlines, then prefixes the trigger name.
                string _error = _deleteResult.errors.Aggregate(string.Empty, (current, e) => current + string.Format("{0}{1}", current.Length == 0 ? "" : Environment.NewLine, e.message));
                error = "Could not delete trigger " + GetChangeTriggerName(map, entity, action) + " : " + _error;
                return false;
            }

            error = string.Empty;
            return true;
        }

    }
}
