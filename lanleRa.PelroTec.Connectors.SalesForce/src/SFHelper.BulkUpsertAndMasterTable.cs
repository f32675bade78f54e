/*
 * Writes mapped records to Salesforce and prepares the metadata that real-time triggers use.
 * SendBulkUpsert first normalises each record with HandleUpdateBlanks and then routes it. Records
 * with a single usable external id go to one upsert batch. Others are matched through GetCriteria
 * and a lookup query, then sent to create or update batches, and every failure text is appended to
 * the caller's error list. CreateRealTimeDataSourceMasterTable runs a fixed sequence against the
 * Metadata API: replace or create the master object, add any of its five fields that are missing,
 * then grant field-level access on selected profiles. Both paths write error text into the shared
 * _serviceError and _metaError fields, which later calls overwrite.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce
{
    using DevExpress.XtraEditors;
    using Engine;
    using Engine.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using SalesForceEnterpriseService;
    using SalesForceMetaDataService;
    using upsertResult = SalesForceEnterpriseService.UpsertResult;
    using SaveResult = SalesForceEnterpriseService.SaveResult;
    using Profile = SalesForceMetaDataService.Profile;

    public partial class SFHelper : IDisposable
    {
        /// <summary>
        /// Sorts records into upsert, create and update batches and sends each non-empty batch in
        /// one call. errors always starts empty and gets one entry per skipped or failed record, or
        /// one per failed batch call. columns are the key columns that GetCriteria falls back to
        /// last.
        /// </summary>
        private void SendBulkUpsert(List<SFSendObject> objects, out List<string> errors, IList<KeyColumn> columns)
        {
            errors = new List<string>();
            var upsert = new List<sObject>();
            var create = new List<sObject>();
            var update = new List<sObject>();

            foreach (var ob in objects)
            {
                // This runs before the routing test, so a field with empty text that is not
                // grouped is already gone from Any; an external id left blank therefore fails the
                // Any check below, and the record is matched by criteria instead.
                HandleUpdateBlanks(ob);
                // Upsert is used only when UpdateField names exactly one field that is present in
                // the record, e.g. UpdateField "Ext__c" with an Ext__c element; a list such as
                // "Email,LastName" is treated as match keys, not as an external id.
                if (ob.UpdateField != string.Empty && !ob.UpdateField.Contains(",") && ob.SFObject.Any.Any(t => t.Name == ob.UpdateField))
                {
                    upsert.Add(ob.SFObject);
                }
                else
                {
                    var criteria = GetCriteria(ob, columns);
                    // With no usable key the record cannot be matched, so it is skipped and
                    // reported with its remaining field values, e.g. "Name = Acme, Phone = 555".
                    if (criteria.Count == 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        if (ob.SFObject.Any.Length > 0)
                        {
                            foreach (XmlElement ele in ob.SFObject.Any)
                            {
                                sb.AppendFormat("{0}{1} = {2}", sb.Length > 0 ? ", " : "", ele.Name, ele.InnerText);
                            }
                        }
                        errors.Add($"Could not upsert this record as there is no external id defined, and the map key field(s) were not mapped : {sb.ToString()}");
                        continue;
                    }
                    // Looks up an existing record of the same type using the criteria elements; an
                    // empty result means no match and leads to a create, and this lookup's error
                    // text lands in _serviceError.
                    var matchingId = GetFirstsObjectIdByCriteria(ob.SFObject.type, criteria.ToArray(), out _serviceError);
                    if (matchingId == null)
                    {
                        errors.Add(_serviceError);
                        continue;
                    }
                    if (string.IsNullOrEmpty(matchingId))
                    {
                        // Any id element is removed from the field list, so the new record is sent
                        // without it.
                        if (ob.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
                        {
                            ob.SFObject.Any = ob.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
                        }
                        create.Add(ob.SFObject);
                    }
                    else
                    {
                        // The matched Id goes into the sObject's Id property, and any id element
                        // is removed from Any so that only the property carries the Id.
                        ob.SFObject.Id = matchingId;
                        if (ob.SFObject.Any.Any(t => t.Name.ToLower() == "id"))
                        {
                            ob.SFObject.Any = ob.SFObject.Any.Where(t => t.Name.ToLower() != "id").ToArray();
                        }
                        update.Add(ob.SFObject);
                    }
                }
            }
            //insert upserts
            if (upsert.Count > 0)
            {
                // All upsert records share one call keyed by the first input object's UpdateField,
                // which names the external id field the service matches on.
                var arResults = UpsertRecords(upsert.ToArray(), objects[0].UpdateField, out _serviceError);
                // A call-level error takes the place of per-record results: only that message is
                // recorded, and the per-record loop is skipped.
                if (_serviceError != string.Empty)
                {
                    errors.Add(_serviceError);
                }
                else
                {
                    foreach (upsertResult ss in arResults)
                    {
                        // Each failed record adds one message built from its error array;
                        // successful results add nothing.
                        if (!ss.success)
                        {
                            errors.Add(GetEnterpriseErrorMessages(ss.errors));
                        }
                    }
                }
            }
            //insert creates
            if (create.Count > 0)
            {
                // Creates and updates report a call-level error, or else per-record failures from
                // the returned SaveResult array.
                var result = CreateRecords(create.ToArray(), out _serviceError);
                if (!string.IsNullOrEmpty(_serviceError))
                    errors.Add(_serviceError);
                else
                foreach (SaveResult ar in result)
                {
                    if (!ar.success)
                    {
                        errors.Add(GetEnterpriseErrorMessages(ar.errors));
                    }
                }
            }
            //insert updates
            if (update.Count > 0)
            {
                // Records in this batch already carry the Id matched during routing.
                var result = UpdateRecords(update.ToArray(), out _serviceError);
                if (!string.IsNullOrEmpty(_serviceError))
                    errors.Add(_serviceError);
                else
                foreach (SaveResult ar in result)
                {
                    if (!ar.success)
                    {
                        errors.Add(GetEnterpriseErrorMessages(ar.errors));
                    }
                }
            }
        }

        /// <summary>
        /// Picks the elements that identify a record for matching. It tries four sources in order
        /// and returns the first that yields any: the comma-separated UpdateField names, then any
        /// element named id in any letter case, then the GroupedColumns names, then elements whose
        /// Source attribute equals a key column name. Example: UpdateField "Email,LastName" with
        /// elements Email and FirstName returns just Email. An empty list means no key was found.
        /// </summary>
        private List<XmlElement> GetCriteria(SFSendObject sObject, IList<KeyColumn> columns)
        {
            //save the critera column in the any collection
            var crit = sObject.UpdateField.Split(',').ToList();
            // An empty UpdateField splits into one empty name that matches no element, so the
            // search moves on to the id check.
            var result = sObject.SFObject.Any.Where(xmlElement => crit.Contains(xmlElement.Name)).ToList();
            if (result.Count > 0)
                return result;
            //check for the id
            foreach (var xmlElement in sObject.SFObject.Any)
            {
                if (xmlElement.Name.ToLower() == "id")
                {
                    result.Add(xmlElement);
                }
            }
            if (result.Count > 0)
                return result;
            //check for the column groupings
            var critGroup = sObject.GroupedColumns.Split(',').ToList();
            result = sObject.SFObject.Any.Where(xmlElement => critGroup.Contains(xmlElement.Name)).ToList();
            if (result.Count > 0)
                return result;
            //check if the external id is mapped
            foreach (var xmlElement in sObject.SFObject.Any)
            {
                // Source holds the source column the element was mapped from; it is compared with
                // each key column's ColumnName.
                string source = xmlElement.Attributes["Source"].InnerText;
                if (source != null)
                {
                    if (columns.Where(k => k.ColumnName == source).Count() > 0)
                    {
                        result.Add(xmlElement);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Drops null elements from the record's field list, along with elements whose text is
        /// empty, but keeps empty ones listed in GroupedColumns. The dropped names become
        /// fieldsToNull only when UpdateBlanks is set. Otherwise fieldsToNull is emptied, so blank
        /// source values leave stored values untouched.
        /// </summary>
        private void HandleUpdateBlanks(SFSendObject sObject)
        {
            var groupedCOlumns = sObject.GroupedColumns.Split(',').ToList();
            var newAny = new List<XmlElement>();
            var fieldstoNull = new List<string>();
            foreach (var xmlElement in sObject.SFObject.Any)
            {
                if (xmlElement != null)
                {
                    // Example: Name "Acme" and Phone "" with GroupedColumns "Phone" keeps both;
                    // with GroupedColumns "" only Name is kept, and Phone goes to the null list.
                    if (xmlElement.InnerText != string.Empty || groupedCOlumns.Contains(xmlElement.Name))
                    {
                        newAny.Add(xmlElement);
                    }
                    else
                    {
                        fieldstoNull.Add(xmlElement.Name);
                    }
                }
            }
            // Any is replaced on the record itself, so the later steps in SendBulkUpsert see only
            // the kept elements.
            sObject.SFObject.Any = newAny.ToArray();
            sObject.SFObject.fieldsToNull = sObject.UpdateBlanks ? fieldstoNull.ToArray() : new string[] { };
        }

        /// <summary>
        /// Makes sure the master object and its five fields exist, and that selected profiles can
        /// read and edit those fields. Each step checks before it creates, so a repeat run adds
        /// only what is missing. At the first failed create it shows a message box and returns
        /// false, leaving anything already created in place. Otherwise it returns true, whatever
        /// the profile updates did.
        /// </summary>
        public bool CreateRealTimeDataSourceMasterTable(IList<SalesForceSecurityProfile> profiles)
        {
            // Check that the real time object has the correct details
            var rtSource = this.GetSFObjectByName(LANLERA_REALTIME_DATASOURCE_TABLE, out _serviceError);
            if (rtSource != null)
            {
                // An existing object that has the field named by
                // LANLERA_REALTIME_DATASOURCE_TABLE_MAP is deleted through the Metadata API and
                // rebuilt from scratch by the block below.
                if (rtSource.fields.Any(t => t.name == LANLERA_REALTIME_DATASOURCE_TABLE_MAP))
                {
                    var newObject = new CustomObject { fullName = LANLERA_REALTIME_DATASOURCE_TABLE };
                    _metaService.deleteMetadata("CustomObject", new[] { LANLERA_REALTIME_DATASOURCE_TABLE });
                    // Clearing rtSource sends control into the create branch.
                    rtSource = null;
                }
            }
            // The required object does not exist in this instance ... create it
            if (rtSource == null)
            {
                // This becomes the object's standard name field: text of up to 80 characters,
                // labelled Source Entity.
                CustomField dsNameField = new CustomField
                {
                    fullName = "Name__c",
                    label = "Source Entity",
                    type = FieldType.Text,
                    typeSpecified = true,
                    length = 80,
                    lengthSpecified = true
                };

                CustomObject dsObject = new CustomObject
                {
                    deploymentStatus = DeploymentStatus.Deployed,
                    deploymentStatusSpecified = true,
                    description = "Master table to manage PelroTec Real Time Data Sources",
                    enableActivities = false,
                    enableDivisions = false,
                    enableHistory = false,
                    enableReports = false,
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE,
                    label = "lanleRa Realtime Data Source Master",
                    nameField = dsNameField,
                    pluralLabel = "Source Entities",
                    sharingModel = SharingModel.ReadWrite,
                    sharingModelSpecified = true
                };
                // The name field flags and description are set after construction, on the same
                // instance the object holds.
                dsObject.nameField.isNameFieldSpecified = true;
                dsObject.nameField.description = "Name of the entity that triggers the data source";

                if (!WriteMetaDataCustomObject(dsObject, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source master table : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    // Reloads the object description after a successful create, so rtSource
                    // reflects the deployed object.
                    rtSource = this.GetSFObjectByName(LANLERA_REALTIME_DATASOURCE_TABLE, out _serviceError);
                }
            }

            // Add the required fields
            var field = this.GetField(LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID);
            // Each of the five fields is looked up by name and created only when GetField returns
            // null. A failed create shows the metadata error and ends the method, so later fields
            // and the permissions are not set.
            if (field == null)
            {
                // create field for data source ID
                field = new CustomField
                {
                    description = "The data source id to be triggered from SalesForce",
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE + "." + LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID,
                    label = "Data Source Id",
                    type = FieldType.Text,
                    typeSpecified = true,
                    length = 255,
                    lengthSpecified = true
                };
                if (!WriteMetaDataCustomField(field, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source id field : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            field = this.GetField(LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE);
            // The three flag fields are checkboxes that default to false, one each for create,
            // update and delete triggers.
            if (field == null)
            {
                // create field for is create
                field = new CustomField
                {
                    description = "The flag that determines if the data source is triggered off creates",
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE + "." + LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE,
                    label = "Is Create",
                    type = FieldType.Checkbox,
                    typeSpecified = true,
                    defaultValue = "false"
                };
                if (!WriteMetaDataCustomField(field, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source table is create field : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            field = this.GetField(LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE);
            if (field == null)
            {
                // create field for is update
                field = new CustomField
                {
                    description = "The flag that determines if the data source is triggered off updates",
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE + "." + LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE,
                    label = "Is Update",
                    type = FieldType.Checkbox,
                    typeSpecified = true,
                    defaultValue = "false"
                };
                if (!WriteMetaDataCustomField(field, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source table is update field : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            field = this.GetField(LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE);
            if (field == null)
            {
                // create field for is delete
                field = new CustomField
                {
                    description = "The flag that determines if the data source is triggered off deletes",
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE + "." + LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE,
                    label = "Is Delete",
                    type = FieldType.Checkbox,
                    typeSpecified = true,
                    defaultValue = "false"
                };
                if (!WriteMetaDataCustomField(field, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source table is delete field : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            field = this.GetField(LANLERA_REALTIME_DATASOURCE_TABLE, LANLERA_REALTIME_DATASOURCE_TABLE_QUERY);
            // The query field is a long text area of 32768 characters, shown five lines high.
            if (field == null)
            {
                // create field for data source query
                field = new CustomField
                {
                    description = "The data source query",
                    fullName = LANLERA_REALTIME_DATASOURCE_TABLE + "." + LANLERA_REALTIME_DATASOURCE_TABLE_QUERY,
                    label = "Data Source Query",
                    type = FieldType.LongTextArea,
                    typeSpecified = true,
                    length = 32768,
                    lengthSpecified = true,
                    visibleLines = 5,
                    visibleLinesSpecified = true
                };
                if (!WriteMetaDataCustomField(field, out _metaError))
                {
                    XtraMessageBox.Show("Failed to create the real time data source data source id field : " + _metaError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            // set object field permissions
            var perms = new List<ProfileFieldLevelSecurity>
            {
                new ProfileFieldLevelSecurity
                {
                    // Permission field names take the Object.Field form, matching the fullName
                    // used when the fields were created; each of the five fields is granted read
                    // and edit.
                    field=string.Format("{0}.{1}",LANLERA_REALTIME_DATASOURCE_TABLE,LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID),
                    editable=true,
                    readable=true,
                    readableSpecified=true
                },
                new ProfileFieldLevelSecurity
                {
                    field=string.Format("{0}.{1}",LANLERA_REALTIME_DATASOURCE_TABLE,LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE),
                    editable=true,
                    readable=true,
                    readableSpecified=true
                },
                new ProfileFieldLevelSecurity
                {
                    field=string.Format("{0}.{1}",LANLERA_REALTIME_DATASOURCE_TABLE,LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE),
                    editable=true,
                    readable=true,
                    readableSpecified=true
                },
                new ProfileFieldLevelSecurity
                {
                    field=string.Format("{0}.{1}",LANLERA_REALTIME_DATASOURCE_TABLE,LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE),
                    editable=true,
                    readable=true,
                    readableSpecified=true
                },
                new ProfileFieldLevelSecurity
                {
                    field=string.Format("{0}.{1}",LANLERA_REALTIME_DATASOURCE_TABLE,LANLERA_REALTIME_DATASOURCE_TABLE_QUERY),
                    editable=true,
                    readable=true,
                    readableSpecified=true
                }
            };

            // Lists every profile in the org so that each can be checked against the caller's
            // selection.
            var listMetaDataQuery = new ListMetadataQuery { type = "Profile" };
            // Metadata API version passed to listMetadata.
            double asOfVersion = 39;
            FileProperties[] fileProperties = this._metaService.listMetadata(new ListMetadataQuery[] { listMetaDataQuery }, asOfVersion);
            foreach (FileProperties profile in fileProperties)
            {
                // A profile is updated only if the caller's list holds a selected entry whose
                // IdString equals the profile id as a string.
                if (profiles.Any(t => t.IdString == profile.id.ToString() && t.Selected))
                {

                    try
                    {
                        // Only fullName and fieldPermissions are set, so the update carries just
                        // these field permissions for the profile.
                        Profile pr = new Profile
                        {
                            fullName = profile.fullName,
                            fieldPermissions = perms.ToArray()
                        };


                        // The returned result is not inspected and any exception is swallowed, so
                        // a profile that cannot be updated is passed over silently and the loop
                        // moves on to the next one.
                        var perm = this._metaService.updateMetadata(new[] { pr })[0];

                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }
            // Reached whenever object and field setup succeeded, regardless of how the profile
            // updates went.
            return true;
        }
    }
}
