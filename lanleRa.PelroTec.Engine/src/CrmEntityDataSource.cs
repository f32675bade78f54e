/*
 * Holds the setup of one CRM entity used as a real-time data source: organisation and entity
 * names, the chosen attributes, a tree of sub-entities, and three lists of map links, one each for
 * create, update and delete events. Load reads the header row from SC40700 and then fills the
 * related data through static helpers on CrmAttribute, CrmSubEntity and DataSourceMapLink.
 * SaveRecord writes the header through a stored procedure, then saves attributes, rewrites links
 * and saves sub-entities. GetTableStructure flattens the attributes and the sub-entity tree into
 * DataTable columns. Register serialises the whole object to XML and passes it to a plugin step
 * for each event that has linked maps.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using Microsoft.ApplicationBlocks.Data;
using System.Web.Services;
using lanleRa.PelroTec.Crm;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    [Entity("OLD - Microsoft CRM Real-Time Data Source", false)]
    public class CrmEntityDataSource : EntityBase
    {
        private string _entityName;
        private string _entityDisplayName;
        private string _organisationName;
        /// <summary>
        /// Has no initializer, unlike _crmSubEntities; it gets a list from HandleDerivedSetup or
        /// the setter. SaveAttributes and GetTableStructure enumerate it.
        /// </summary>
        private List<CrmAttribute> _attributes;
        private List<CrmSubEntity> _crmSubEntities = new List<CrmSubEntity>();

        /// <summary>
        /// The registered status code used for refreshing Crm
        /// </summary>
        public bool Registered = false;

        #region Properties

        public List<CrmSubEntity> CrmSubEntities
        {
            get { return _crmSubEntities; }
            set { _crmSubEntities = value; }
        }

        public List<CrmAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        /// <summary>
        /// Both accessors trim, so setting "account " stores and returns "account".
        /// </summary>
        public string EntityName
        {
            get { return _entityName.Trim(); }
            set { _entityName = value.Trim(); }
        }

        public string EntityDisplayName
        {
            get { return _entityDisplayName.Trim(); }
            set { _entityDisplayName = value.Trim(); }
        }

        /// <summary>
        /// Only the setter trims; the constructor that takes organisation and entity writes the
        /// field directly, so that value is kept as given.
        /// </summary>
        public string OrganisationName
        {
            get { return _organisationName; }
            set { _organisationName = value.Trim(); }
        }

        /// <summary>
        /// TryRegister registers a plugin step for an event only when that event's list is
        /// non-empty. GetNextSequence uses the list length as the next sequence number.
        /// </summary>
        public List<DataSourceMapLink> LinkedMapsForDelete
        {
            get { return _linkedMapsForDelete; }
            set { _linkedMapsForDelete = value; }
        }

        public List<DataSourceMapLink> LinkedMapsForCreate
        {
            get { return _linkedMapsForCreate; }
            set { _linkedMapsForCreate = value; }
        }

        public List<DataSourceMapLink> LinkedMapsForUpdate
        {
            get { return _linkedMapsForUpdate; }
            set { _linkedMapsForUpdate = value; }
        }

        private List<DataSourceMapLink> _linkedMapsForDelete;

        private List<DataSourceMapLink> _linkedMapsForUpdate;

        private List<DataSourceMapLink> _linkedMapsForCreate;

        #endregion
      
        public CrmEntityDataSource(DataHelper connection, int languageID)
            : base(connection, languageID)
        {
           


        }

        /// <summary>
        /// The organisation and entity arguments are stored before the existing record is
        /// displayed.
        /// </summary>
        public CrmEntityDataSource(string organisation, string entity, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            // Fields are written directly rather than through the trimming setters, so the key is
            // in place when DisplayExistingRecord runs.
            _organisationName = organisation;
            _entityName = entity;
            DisplayExistingRecord();
        }

        /// <summary>
        /// XmlSerializer in Serialise needs a public parameterless constructor to build this type.
        /// </summary>
        public CrmEntityDataSource()
        {
            
        }

        /// <summary>
        /// Save attributes for all entities in the Collection.
        /// </summary>
        public bool SaveAttributes()
        {
            // Unchecked attributes are deleted and checked ones saved. The first failure returns
            // false at once, so earlier attributes stay written and later ones are not touched.
            foreach (CrmAttribute att in _attributes)
            {
                if (!att.Checked)
                {
                    if (!att.Delete(this))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!att.Save(this))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Save all map links assigned to this Instance.
        /// </summary>
        public bool SaveMapLinksForCreate()
        {
            // Each link is saved with the FORCREATE event, stopping at the first link whose Save
            // returns false.
            foreach (DataSourceMapLink curMapLink in _linkedMapsForCreate)
            {
               if (!curMapLink.Save(this, DataSourceMapLink.EntityEvents.FORCREATE))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern as SaveMapLinksForCreate, but tagged FORDELETE; SaveMapLinksForUpdate below
        /// uses FORUPDATE.
        /// </summary>
        public bool SaveMapLinksForDelete()
        {
            foreach (DataSourceMapLink curMapLink in _linkedMapsForDelete)
            {
                if (!curMapLink.Save(this, DataSourceMapLink.EntityEvents.FORDELETE))
                {
                    return false;
                }
            }
            return true;
        }

        public bool SaveMapLinksForUpdate()
        {
            foreach (DataSourceMapLink curMapLink in _linkedMapsForUpdate)
            {
                if (!curMapLink.Save(this, DataSourceMapLink.EntityEvents.FORUPDATE))
                {
                    return false;
                }
            }
            return true;
        }

       

        /// <summary>
        /// Saves all sub-entities and their attributes to the SQL database.
        /// </summary>
        public bool SaveSubEntities(List<CrmSubEntity> subEntities)
        {
            // Each sub-entity is deleted or saved according to Checked, then its attributes, then
            // its own children by recursion, so the tree is written depth-first and parents come
            // before their children.
            foreach (CrmSubEntity subEnt in subEntities)
            {
                if (!subEnt.Checked)
                {
                    if (!subEnt.Delete(this))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!subEnt.Save(this))
                    {
                        return false;
                    }
                }

                // The attributes of an unchecked sub-entity are still processed after it is
                // deleted. The Sub variants take the sub-entity so each row can be tied to it.
                foreach(CrmAttribute att in subEnt.Attributes)
                {
                    if (!att.Checked)
                    {
                        if (!att.DeleteSubAttribute(this, subEnt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!att.SaveSubAttribute(this, subEnt))
                        {
                            return false;
                        }
                    }
                }
                // A failure inside nested sub-entities makes this method return false.
                if (!SaveSubEntities(subEnt.CrmSubEntities))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Delete all Map Links for this Instance.
        /// </summary>
        private bool DeleteAllLinks()
        {
            try
            {
                // Removes every link row for this organisation and entity. Single quotes are
                // doubled to fit inside the SQL literals, so O'Neil is sent as O''Neil.
                Connection.Execute = @"DELETE FROM DYNAMICS.dbo.SC40702 WHERE CRMORGNAME = '" + 
                    _organisationName.Replace("'", "''") + @"' AND CRMENTCNM  = '" + _entityName.Replace("'", "''") + "'";
                this.Connection.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Shows message 116 and logs the exception text. Returning false makes SaveRecord
                // throw.
                this.MessageHelper.Show(this.LanguageID, 116, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.EventLogHelper.Entry(e.Message, EventLogEntryType.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recursive method used for setting the attributes of all sub-entities.
        /// </summary>
        private void GetSubEntity(List<CrmSubEntity> subEntities)
        {
            // For each sub-entity, loads its attributes and its child sub-entities, then recurses
            // into subEnt.CrmSubEntities, walking the tree depth-first.
            foreach (CrmSubEntity subEnt in subEntities)
            {
                CrmAttribute.GetSubAttributes(this, subEnt);

                CrmSubEntity.GetSubEntities(this, subEnt);
                
                GetSubEntity(subEnt.CrmSubEntities);
            }
        }

        /// <summary>
        /// This method gets a DataTable in which the columns represents the 
        /// attributes of this entity, which also includes the attributes of 
        /// its sub-entities.
        /// </summary>
        public DataTable GetTableStructure()
        {
            // Top-level attributes become columns named after the attribute alone. Sub-entity
            // columns are added after them, in tree order.
            DataTable table = new DataTable();
            DataColumn column;
            
            foreach(CrmAttribute att in _attributes)
            {
                column = new DataColumn(att.Name.Trim());
                column.DataType = GetDataTypeFromCrmType(att.Type.Trim());
                table.Columns.Add(column);
            }

            foreach (CrmSubEntity subEnt in _crmSubEntities)
            {
                AddSubEntityToTable(table, subEnt);
            }

            return table;
        }

        /// <summary>
        /// Recursively used to construct the entire table.
        /// </summary>
        private void AddSubEntityToTable(DataTable table, CrmSubEntity SubEntity)
        {
            DataColumn column;
            foreach(CrmAttribute att in SubEntity.Attributes)
            {
                // Column names are the lookup entity name, an underscore and the attribute name;
                // lookup "contact" with attribute "fullname" gives "contact_fullname".
                // DataTable.Columns.Add throws DuplicateNameException if two columns end up with
                // the same name.
                column = new DataColumn(SubEntity.LookupEntityName.Trim() + "_" + att.Name.Trim());
                column.DataType = GetDataTypeFromCrmType(att.Type.Trim());
                table.Columns.Add(column);
            }

            foreach(CrmSubEntity subEnt in SubEntity.CrmSubEntities)
            {
                AddSubEntityToTable(table, subEnt);
            }
        }

        /// <summary>
        /// Converts the Crm feed type to a CLR Datatype.
        /// </summary>
        public Type GetDataTypeFromCrmType(string CrmType)
        {
            // Matching is exact and case-sensitive, and any unlisted name, including a differently
            // cased one such as "string", falls back to String. Picklist and Number both map to
            // Int32, Money and Decimal to Decimal, and Key to Guid.
            if (CrmType == "String")
            {
                return Type.GetType("System.String");
            }
            else if (CrmType == "Money")
            {
                return Type.GetType("System.Decimal");
            }
            else if (CrmType == "Boolean")
            {
                return Type.GetType("System.Boolean");
            }
            else if (CrmType == "DateTime")
            {
                return Type.GetType("System.DateTime");
            }
            else if (CrmType == "Picklist")
            {
                return Type.GetType("System.Int32");
            }
            else if (CrmType == "Decimal")
            {
                return Type.GetType("System.Decimal");
            }
            else if (CrmType == "Float")
            {
                return Type.GetType("System.Double");
            }
            else if (CrmType == "Number")
            {
                return Type.GetType("System.Int32");
            }
            else if (CrmType == "Key")
            {
                return Type.GetType("System.Guid");
            }
            else
            {
                return Type.GetType("System.String");
            }
        }

        /// <summary>
        /// Picks the list for the event and returns its count, which is the zero-based position of
        /// the next link: three links give 3 and an empty list gives 0. An event outside the three
        /// cases keeps the fresh empty list and returns 0.
        /// </summary>
        public int GetNextSequence(DataSourceMapLink.EntityEvents type)
        {
            int nextSequence = 0;
            List<DataSourceMapLink> theList = new List<DataSourceMapLink>();

            switch (type)
            {
                case DataSourceMapLink.EntityEvents.FORCREATE:
                    theList = _linkedMapsForCreate;
                    break;
                case DataSourceMapLink.EntityEvents.FORDELETE:
                    theList = _linkedMapsForDelete;
                    break;
                case DataSourceMapLink.EntityEvents.FORUPDATE:
                    theList = _linkedMapsForUpdate;
                    break;
            }

            if (theList.Count == 0)
            {
                return nextSequence;
            }

            nextSequence = theList.Count;

            return nextSequence;
        } 

        /// <summary>
        /// Register this data source as a real time data source.
        /// </summary>
        public object Register(object[] parameter)
        {
            // Sets the organisation on the static Config.Instance before any registration work;
            // the value stays set after this call.
            lanleRa.PelroTec.Crm.Config.Instance.OrganizationName = _organisationName;
            string assemblyPath = string.Empty;

            try
            {
                Assembly asm = Assembly.GetEntryAssembly();
                // Strips "\Dynamics.exe" from the entry assembly's location and appends the plugin
                // path, so X\Dynamics.exe gives X\Addins\lanleRa.PelroTec.Crm.Plugin.dll. If the
                // location does not contain that text, Replace leaves the whole path unchanged.
                assemblyPath = asm.Location.Replace("\\Dynamics.exe", string.Empty) + "\\Addins\\lanleRa.PelroTec.Crm.Plugin.dll";
                TryRegister(assemblyPath, true);
            }
            catch (Exception)
            {
                // Any exception in the first attempt leads here, including one rethrown by
                // TryRegister because throwError is true. The second attempt uses the current
                // working directory, and an exception from it propagates to the caller.
                assemblyPath = System.Environment.CurrentDirectory + "\\AddIns\\lanleRa.PelroTec.Crm.Plugin.dll";
                TryRegister(assemblyPath, true);
            }

            return null;
        }

        /// <summary>
        /// Attempts to register the plugin and associated steps
        /// </summary>
        private void TryRegister(string assemblyPath, bool throwError)
        {
            try
            {
                Guid pluginTypeId = Guid.Empty;
                Guid assemblyId = Guid.Empty;

                RegistrationHelper helper = new RegistrationHelper();

                // The assembly is registered only when it is not found. Either way assemblyId ends
                // up holding its id, filled through ref or returned by RegisterAssembly.
                if (!helper.PluginAssemblyExist("lanleRa.PelroTec.Crm.Plugin", ref assemblyId))
                {
                    assemblyId = helper.RegisterAssembly(assemblyPath, string.Empty, false);
                }

                // Same find-or-register step for the plugin type, scoped to assemblyId, so
                // pluginTypeId is set before steps are added.
                if (!helper.PluginTypeExists("lanleRa.PelroTec.Crm.Plugin.GenericPlugin", assemblyId, ref pluginTypeId))
                {
                    pluginTypeId = helper.RegisterPluginType(assemblyId, "lanleRa.PelroTec.Crm.Plugin.GenericPlugin",
                        assemblyPath);              
                }

                // Get all Steps
                DataSet dsRegisteredSteps = helper.GetRegisteredSteps("lanleRa.PelroTec.Crm.Plugin", false);

                // Existing steps whose MessageFilter equals this entity name are unregistered
                // before new ones are added, so registering again does not pile up steps. Steps
                // for other entities are left alone.
                if (dsRegisteredSteps.Tables.Count > 0 && dsRegisteredSteps.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsRegisteredSteps.Tables[0].Rows)
                    {
                        if (dr["MessageFilter"].ToString().Trim() != this._entityName.Trim())
                        {
                            continue;
                        }

                        helper.UnRegisterCascade("sdkmessageprocessingstep", dr["StepId"].ToString().Trim());
                    }
                }

                // Serialise is called separately for each step, so each of up to three steps
                // receives the same XML snapshot of this object.
                if (_linkedMapsForCreate.Count > 0)
                {
                    Guid createStepId = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Create", _entityName, Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(createStepId, 1, "Id", "PostImage", null, null);
                }

                if (_linkedMapsForUpdate.Count > 0)
                {
                    Guid updateStepId = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Update", _entityName, Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(updateStepId, 1, "Target", "PostImage", null, null);
                }

                if (_linkedMapsForDelete.Count > 0)
                {
                    Guid deleteStepId = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Delete", _entityName, Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(deleteStepId, 0, "Target", "PostImage", null, null);
                }

                Registered = true;

            }
            catch (Exception ex)
            {
                // Any failure leaves Registered false. With throwError true, as Register always
                // passes, the exception is rethrown, and that is what sends Register to its
                // fallback path.
                Registered = false;
                if (throwError)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// UnRegisters all steps
        /// </summary>
        public static object UnRegisterAll(string organisation)
        {
            // Static: if the plugin assembly is found it is removed with a cascade, otherwise
            // nothing is changed. Either way a message box reports the outcome, and organisation
            // is used only in that text.
            try
            {
                Guid pluginAssemblyId = Guid.Empty;

                string path = System.Environment.CurrentDirectory + "\\Addins\\lanleRa.PelroTec.Crm.Plugin.dll";

                RegistrationHelper helper = new RegistrationHelper();

                if (helper.PluginAssemblyExist("lanleRa.PelroTec.Crm.Plugin", ref pluginAssemblyId))
                {
                    helper.UnRegisterCascade("pluginassembly", pluginAssemblyId.ToString());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to Unregistered all from : " + organisation + ". " + e.Message);
                return null;
            }

            MessageBox.Show("Unregistered all from : " + organisation);
            return null;
        }

        public override string Serialise()
        {
            // XmlSerializer writes the public fields and read-write properties, including
            // Registered and the three link lists.
            XmlSerializer serialiser = new XmlSerializer(typeof(CrmEntityDataSource));
            StringWriter writer = new StringWriter();
            serialiser.Serialize(writer, this);
            return writer.ToString();
        }

        public bool HasLinkedMaps()
        {
            // True when at least one event has links, which is the same test TryRegister uses
            // before adding a step for any event.
            if (_linkedMapsForCreate.Count > 0 ||
                _linkedMapsForDelete.Count > 0 ||
                _linkedMapsForUpdate.Count > 0)
            {
                return true;
            }
            return false;
        }

        public override void HandleDerivedSetup()
        {
            // Resets names to empty strings and every list to a new empty list, so the Trim-based
            // getters and the loops over lists have non-null values until they are reassigned.
            // Registered is not reset here.
            _organisationName = string.Empty;
            _crmSubEntities = new List<CrmSubEntity>();
            _attributes = new List<CrmAttribute>();
            _entityName = string.Empty;
            _entityDisplayName = string.Empty;
            _linkedMapsForCreate = new List<DataSourceMapLink>();
            _linkedMapsForDelete = new List<DataSourceMapLink>();
            _linkedMapsForUpdate = new List<DataSourceMapLink>();

        }

        public override void HandleDelete()
        {
            // Deletes through E1_SC_DeleteCrmDatasource, passing organisation and entity as
            // positional arguments. There is no catch here, so a database error propagates to the
            // caller.
            this.Connection.Execute = "EXEC E1_SC_DeleteCrmDatasource '" +
                                            this._organisationName.Replace("'", "''") + "','" +
                                            this._entityName.Replace("'", "''") + "'";

            this.Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            /*
             * Load Entity;
             */
            DataSet dataSet = new DataSet();

            // Only the first matching row is read. If no row matches, the three name fields keep
            // their current values, and the related loads below still run for this object.
            this.Connection.Execute = @" SELECT CRMORGNAME,
		                                            CRMENTCNM,
		                                            CRMENDSNM
                                    FROM DYNAMICS.dbo.SC40700
                                    WHERE CRMORGNAME = '" + _organisationName.Replace("'", "''") + @"'
                                    AND CRMENTCNM = '" + _entityName.Replace("'", "''") + @"'";

            dataSet = this.Connection.FillDataSet();

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow dataRow = dataSet.Tables[0].Rows[0];
                _organisationName = dataRow["CRMORGNAME"].ToString().Trim();
                _entityName = dataRow["CRMENTCNM"].ToString().Trim();
                _entityDisplayName = dataRow["CRMENDSNM"].ToString().Trim();
            }

            // GetSubEntity walks _crmSubEntities, so it runs last, after
            // CrmSubEntity.GetSubEntities(this) and the three link loads.
            CrmAttribute.GetAttributes(this);
            CrmSubEntity.GetSubEntities(this);
            DataSourceMapLink.GetMapLinksByDataSourceByEvent(this, DataSourceMapLink.EntityEvents.FORCREATE);
            DataSourceMapLink.GetMapLinksByDataSourceByEvent(this, DataSourceMapLink.EntityEvents.FORUPDATE);
            DataSourceMapLink.GetMapLinksByDataSourceByEvent(this, DataSourceMapLink.EntityEvents.FORDELETE);
            GetSubEntity(_crmSubEntities);
        }

        public override void EntityExists()
        {

            DataSet dataSet = new DataSet();
            // Cleared first, then set true only when at least one row matches both organisation
            // and entity.
            this.DisplayingExistingRecord = false;

            this.Connection.Execute = "SELECT DEX_ROW_ID FROM DYNAMICS.dbo.SC40700 WHERE CRMORGNAME = '" +
                _organisationName.Replace("'", "''") + @"' and CRMENTCNM = '" + _entityName.Replace("'", "''") + "'";

            dataSet = this.Connection.FillDataSet();

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                this.DisplayingExistingRecord = true;
            }

        }

        public override bool CheckRequired()
        {
            // Only organisation and entity names are required; display name, attributes and links
            // are not checked.
            if (_organisationName == string.Empty || _entityName == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// The header row is saved first. Existing links are then deleted and all link lists
        /// rewritten, so links removed in memory disappear. The save stops with an exception, which
        /// Save reports as a failure, if saving attributes or deleting links fails; return values
        /// of the remaining steps are ignored.
        /// </summary>
        public override void SaveRecord()
        {
            // Writes the header through a stored procedure with named parameters, doubling single
            // quotes in each value.
            this.Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveCRMEntityDatasource]
                                               @CRMORGNAME     = '" + _organisationName.Replace("'", "''") +
                "' ,@CRMENTCNM     = '" + _entityName.Replace("'", "''") +
                "' ,@CRMENDSNM     ='" + _entityDisplayName.Replace("'", "''") + "'";
            this.Connection.ExecuteNonQuery();

            // The || short-circuits: if SaveAttributes fails, DeleteAllLinks is not called, so the
            // existing links stay in place.
            if (!SaveAttributes() || !DeleteAllLinks())
            {
                throw new Exception("The attributes or links of the entity could not be saved.");
            }
            SaveMapLinksForCreate();
            SaveMapLinksForUpdate();
            SaveMapLinksForDelete();
            SaveSubEntities(_crmSubEntities);
        }
    }
}
