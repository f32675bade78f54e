/*
 * Keeps a real-time data source tied to one Microsoft CRM organisation and entity, and stores it
 * in the DYNAMICS database. Its definition (query string, generated FetchXml, serialised schema,
 * API trigger flag) sits in SC40700, keyed on organisation name plus entity technical name. The
 * map links for each create, update and delete event sit in SC40702, and map associations are read
 * from SC8001. Query, FetchXml, schema, plugin registration and organisation lookups go through a
 * CrmHelper built in HandleDerivedSetup, so that setup must run before any method that uses it.
 * SaveRecord refreshes FetchXml and schema from the query first, then writes the record and its
 * links.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Messaging;
using lanleRa.PelroTec.QueryBuilder;
using lanleRa.PelroTec.Engine.Plugin;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This class contains all the neccessary code to store information about a MS CRM realtime datasource.
    /// </summary>
    [Entity("Microsoft CRM Real-Time Data Source", true)]
    public class MsCrmRealTimeDataSource : RealTimeDataSource, IMsCrmDataSource
    {
        #region Variable Declaration

        /// <summary>
        /// Organisation name; with EntityTechnicalName it forms the key of every SC40700 and
        /// SC40702 query in this class.
        /// </summary>
        private string _organisationName;
        /// <summary>
        /// FetchXml built from QueryString by SetSchemaFields on save, or read back by Load.
        /// </summary>
        private string _fetchXml;
        /// <summary>
        /// Gateway to CRM, created in HandleDerivedSetup; used for results, schemas, FetchXml,
        /// registration and display names.
        /// </summary>
        private CrmHelper _crmHelper;
        /// <summary>
        /// XML of a DataSet holding the CRM schema table of the current query, set by
        /// SetSchemaFields.
        /// </summary>
        private string _schema;
        /// <summary>
        /// Stored as 0 or 1 in the TriggerFromApi column on save and read back with
        /// Convert.ToBoolean on load.
        /// </summary>
        private bool _triggerFromApi;
        
        #endregion

        #region Properties

        /// <summary>
        /// OraganisationName.
        /// </summary>
        public string OrganisationName
        {
            get { return _organisationName; }
            // The value is trimmed before it is stored, so a null value throws
            // NullReferenceException here.
            set { _organisationName = value.Trim(); }
        }

        /// <summary>
        /// Organisation display name.
        /// </summary>
        public string OrganisationDisplayName
        {
            get
            {
                try
                {
                    // Any exception from the lookup is swallowed and gives an empty string, so a
                    // missing organisation or an unset helper never surfaces to callers.
                    return _crmHelper.GetOrganisationDisplayName(_organisationName);
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// FetchXml returned from the query.
        /// </summary>
        public string FetchXml
        {
            get { return _fetchXml; }
            set { _fetchXml = value; }
        }

        /// <summary>
        /// Schema of the query result.
        /// </summary>
        public string Schema
        {
            get { return _schema; }
            set { _schema = value; }
        }

        /// <summary>
        /// Trigger from API.
        /// </summary>
        public bool TriggerFromApi
        {
            get { return _triggerFromApi; }
            set { _triggerFromApi = value; }
        }

        #endregion

        #region Constructors

        /// <overloads>Initialises a new instance of the <see cref="lanleRa.PelroTec.Engine.MsCrmRealTimeDataSource"/> class.</overloads>
        /// <summary>
        /// Initialises a new instance of the <see cref="lanleRa.PelroTec.Engine.MsCrmRealTimeDataSource"/> class.
        /// </summary>
        /// <param name="connection">DataHelper object.</param>
        /// <param name="languageID"></param>
        public MsCrmRealTimeDataSource(DataHelper connection, int languageID)
            : base(connection, languageID)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="lanleRa.PelroTec.Engine.MsCrmRealTimeDataSource"/> class for the datasource linked to a map.
        /// </summary>
        public MsCrmRealTimeDataSource(Map map, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            // The association is looked up by the map's ID and company; its organisation and
            // entity are copied only when it reports an existing record, otherwise both stay as
            // the base constructor left them.
            MsCrmRealTimeDataSourceAssociation mapAssociation = new MsCrmRealTimeDataSourceAssociation(map.MapID, map.InterCompanyID, connection, languageID);

            //If a DocumentType is linked to this map then this is the one
            //that should be diplayed.
            if (mapAssociation.DisplayingExistingRecord)
            {
                _organisationName = mapAssociation.OrganisationName;
                EntityTechnicalName = mapAssociation.EntityTechnicalName;
                // Organisation and entity are both set before this call, because the Load and
                // EntityExists queries filter on those two values.
                DisplayExistingRecord();
            }
        }

        /// <summary>
        /// Builds the data source for a known organisation and entity pair; GetList uses it once
        /// for each SC40700 row.
        /// </summary>
        public MsCrmRealTimeDataSource(string organisation, string entity, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            _organisationName = organisation;
            EntityTechnicalName = entity;
            // Same order as the map constructor: both key values are in place before
            // DisplayExistingRecord runs.
            DisplayExistingRecord();
        }

        public MsCrmRealTimeDataSource()
        {
            // Used by XmlSerializer and other parameterless callers; the setup gives the string
            // fields and the CRM helper their starting values.
            this.HandleDerivedSetup();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the <see cref="System.Data.DataTable"/> of this fetch query.
        /// </summary>
        /// <returns>True/False</returns>
        public override bool BuildData(out DataTable table)
        {
            // Runs the stored query string against the organisation through the CRM helper and
            // always reports success; any failure shows up as an exception from the helper.
            table = this._crmHelper.GetCrmResults(_organisationName, this.QueryString);
            return true;
        }

        /// <summary>
        /// Build the class with the required values. Specify here all the properties that
        /// need to be set when this class is instantiated or a new datasource is created.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            //Instantiate class variables
            _organisationName = string.Empty;
            _fetchXml = string.Empty;
            _triggerFromApi = false;
            // The helper needs Setup, so it is created here and not in a field initialiser;
            // BuildData, BuildSchema and the other helper calls depend on this having run.
            _crmHelper = new CrmHelper(Setup);

            // The base setup runs after the local fields are reset.
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Serialises this datasource to XML.
        /// </summary>
        public override string Serialise()
        {
            // XmlSerializer writes the public read/write properties of the whole object, so the
            // organisation, FetchXml, schema and trigger flag all go into the string returned.
            XmlSerializer serializer = new XmlSerializer(typeof(MsCrmRealTimeDataSource));
            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// Handle the logic for deletion.
        /// </summary>
        public override void HandleDelete()
        {
            // The stored procedure gets organisation and entity as SQL literals, with each single
            // quote doubled so a name such as O'Neil stays one literal.
            Connection.Execute = "EXEC E1_SC_DeleteCrmDatasource '" + _organisationName.Replace("'", "''")
                                                        + "','" + EntityTechnicalName.Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Retrieve the datasource information for the organisation and entity.
        /// </summary>
        public override void Load()
        {
            //Exceute the script using the query
            DataSet ds = new DataSet();
            // Reads the one definition row for this organisation and entity; both values are
            // embedded with quotes doubled.
            Connection.Execute = " SELECT   CRMORGNAME, " +
                                 "         CRMENTCNM, " +
                                 "         CRMENDSNM, " +
                                 "         QueryString, " +
                                 "         FetchXml, " +
                                 "         SchemaString, " +
                                 "         TriggerFromApi " +
                                 "  FROM DYNAMICS.dbo.SC40700 WHERE CRMORGNAME = '" + _organisationName.Replace("'", "''") + "' " + 
                                 "           AND CRMENTCNM = '" + EntityTechnicalName.Replace("'", "''") + "'";
            ds = Connection.FillDataSet();

            // Assign a row
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is used; with no row every field keeps its value and
                // only the base load runs.
                DataRow dr = ds.Tables[0].Rows[0];

                //Set State
                this._organisationName = dr["CRMORGNAME"].ToString().Trim();
                // On save, single quotes in the query, FetchXml and schema are stored as the "»"
                // character, so here they are turned back, e.g. name»x» becomes name'x'.
                this._fetchXml = dr["FetchXml"].ToString().Trim().Replace("»", "'");
                this._schema = dr["SchemaString"].ToString().Trim().Replace("»", "'");
                this._triggerFromApi = Convert.ToBoolean(dr["TriggerFromApi"]);
                this.QueryString = dr["QueryString"].ToString().Trim().Replace("»", "'");
                // Organisation and entity are overwritten with their trimmed stored values, which
                // also removes padding from the database columns.
                this.EntityTechnicalName = dr["CRMENTCNM"].ToString().Trim();
                this.EntityDescription = dr["CRMENDSNM"].ToString().Trim();                
            }

            // The base load runs last, after the CRM-specific fields are filled.
            base.Load();
        }

        /// <summary>
        /// This operation will determine if this record exists.
        /// </summary>
        public override void EntityExists()
        {
            //Exceute the script using the query
            DataSet ds = new DataSet();
            // The flag is cleared first, so it ends true only when this query finds a row and
            // never keeps an earlier result.
            this.DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM DYNAMICS.dbo.SC40700 " +
                                 "WHERE " +  "CRMORGNAME = '" + _organisationName.Replace("'", "''") + "' " +
                                 "and CRMENTCNM = '" + EntityTechnicalName.Replace("'", "''") + "'";
            ds = Connection.FillDataSet();

            // Any matching DEX_ROW_ID counts; how many rows match doesn't matter.
            if (ds.Tables[0].Rows.Count > 0)
                this.DisplayingExistingRecord = true;
        }

        /// <summary>
        /// Check to see if all required fields are there before proceeding.
        /// </summary>
        /// <returns></returns>
        public override bool CheckRequired()
        {
            // Check to see if all required fields are there
            if (_organisationName == string.Empty ||
                !base.CheckRequired() ||
                this.QueryString == string.Empty)
            {
                // Fails when the organisation or query string is empty or the base check fails;
                // the base check is only reached when the organisation is set.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save current datasource.
        /// </summary>
        public override void SaveRecord()
        {
            //Setup the fetchXML and Schema
            this.SetSchemaFields();

            //Save the MS CRM realtime datasource record
            Connection.Execute = "EXECUTE [E1_SC_UpdateSaveCRMEntityDatasource]  " +
                               "  @CRMORGNAME     = '" + _organisationName.Replace("'", "''") + "'" +
                               ",@CRMENTCNM     = '" + EntityTechnicalName.Replace("'", "''") + "'" +
                               ",@CRMENDSNM     ='" + EntityDescription.Replace("'", "''") + "'" +
                               ",@QueryString     ='" + QueryString.Replace("'", "»") + "'" +
                               ",@FetchXml     = '" + FetchXml.Replace("'", "»") + "'" +
                               ",@SchemaString     = '" + _schema.Replace("'", "»") + "'" +
                               ",@TriggerFromApi     = " + Convert.ToInt32(_triggerFromApi).ToString();
            Connection.ExecuteNonQuery();

            //Save the cross reference records.
            DeleteAllLinks();
            SaveMapLinksForCreate();
            SaveMapLinksForUpdate();
            SaveMapLinksForDelete();
        }

        /// <summary>
        /// Deeper search for 'Search'. Determines if the map is linked with this datasource for the event.
        /// </summary>
        /// <param name="map"></param>
        /// <param name="entityEvent"></param>
        /// <returns></returns>
        public override bool HandleMapOnEventDeepSearch(Map map, EntityEvents entityEvent)
        {
            DataSet dataSet = new DataSet();
            // Counts as linked only when a SC40702 row matches organisation, entity, map ID,
            // company and the event's integer value all at once.
            Connection.Execute = "SELECT CRMORGNAME FROM DYNAMICS.dbo.SC40702 WHERE " +
                                                        "       CRMORGNAME = '" + _organisationName.Replace("'", "''") + "' AND " +
                                                        "                                                        CRMENTCNM = '" + EntityTechnicalName.Replace("'", "''") + "' AND " +
                                                        "                                                        MAPID = '" + map.MapID.Replace("'", "''") + "' AND " +
                                                        "                                                        INTERID = '" + map.InterCompanyID.Replace("'", "''") + "' AND " +
                                                        "                                                        Event_Type = " + Convert.ToInt32(entityEvent).ToString().Replace("'", "''");
            dataSet = Connection.FillDataSet();

            // An empty result set with no tables is treated the same as a table with no rows: not
            // linked.
            if (dataSet.Tables.Count != 0)
            {
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handle the logic for building a creation link list.
        /// </summary>
        /// <returns></returns>
        public override List<RealTimeDataSourceMapLink> HandleBuildMapLinkList(EntityEvents entityEvent)
        {
            DataSet dsLinks = new DataSet();
            List<RealTimeDataSourceMapLink> _mapLinks = new List<RealTimeDataSourceMapLink>();

            // The inner join to SY01500 supplies the company name, so any link whose INTERID has
            // no SY01500 row is left out of the result.
            Connection.Execute = @"SELECT	CRMORGNAME,
		                            CRMENTCNM,
		                            MAPID,
		                            DYNAMICS.dbo.SC40702.INTERID,
                                    FORCRSEQ,
		                            FORDELSEQ,
		                            FORUPSEQ,
		                            Event_Type,
                                    CMPNYNAM
                            FROM DYNAMICS.dbo.SC40702
                            INNER JOIN DYNAMICS.dbo.SY01500
                            ON DYNAMICS.dbo.SC40702.INTERID = DYNAMICS.dbo.SY01500.INTERID
                            WHERE	CRMORGNAME = '" + _organisationName.Replace("'", "''") + "' AND " +
                                                                    "CRMENTCNM = '" + this.EntityTechnicalName.Replace("'", "''") + "' AND " +
                                                                    "Event_Type = " + Convert.ToInt32(entityEvent).ToString();
            dsLinks = Connection.FillDataSet();

            // One link object is built for each returned row, keeping its create, update and
            // delete sequence numbers and its event type.
            foreach (DataRow drLinkRow in dsLinks.Tables[0].Rows)
            {
                MsCrmRealTimeDataSourceMapLink link = new MsCrmRealTimeDataSourceMapLink();
                // The company ID keeps the value as read, while the map ID and company name are
                // trimmed.
                link.Company = drLinkRow["INTERID"].ToString();
                link.Map = drLinkRow["MAPID"].ToString().Trim();
                link.ForCreateSeq = Convert.ToInt32(drLinkRow["FORCRSEQ"]);
                link.ForUpdateSeq = Convert.ToInt32(drLinkRow["FORUPSEQ"]);
                link.ForDeleteSeq = Convert.ToInt32(drLinkRow["FORDELSEQ"]);
                link.CompanyName = drLinkRow["CMPNYNAM"].ToString().Trim();
                // The stored integer is cast straight back to the enum, the reverse of the
                // Convert.ToInt32 used in the WHERE clause.
                link.EventType = (RealTimeDataSource.EntityEvents)Convert.ToInt32(drLinkRow["Event_Type"]);

                _mapLinks.Add(link);
            }

            // The list comes back in the order the rows were returned; no sort is applied here.
            return _mapLinks;
        }

        /// <summary>
        /// Handle the register of the realtime datasource in CRM.
        /// </summary>
        public override bool HandleRegister(bool silent)
        {
            //Run normal register
            string assemblyPath = string.Empty;
         
            //For IIS clients
            try
            {
                // for IIS and windows
                Assembly cl = Assembly.GetEntryAssembly();
                // Replaces the host executable name with the add-in folder. For example,
                // "C:\GP\Dynamics.exe" gives "C:\GP\Addins\lanleRa.PelroTec.Crm.Plugin.dll".
                assemblyPath = cl.Location.Replace("\\Dynamics.exe", string.Empty) + "\\Addins\\lanleRa.PelroTec.Crm.Plugin.dll";
            }
            catch (Exception)
            {
                // When the entry-assembly lookup throws, the plugin DLL is looked for in an AddIns
                // folder under the process's current directory.
                assemblyPath = Environment.CurrentDirectory + "\\AddIns\\lanleRa.PelroTec.Crm.Plugin.dll";
            }

            // Register
            _crmHelper.RegisterAssembly(this, assemblyPath, true);

            // Registered is read after the helper call, which gets this data source and can change
            // its state.
            if (Registered)
            {
                // Success is reported with message 119 unless silent, and the data source is saved
                // either way; failure shows message 120 even when silent.
                if (!silent)
                    this.MessageHelper.Show(this.LanguageID, 119, MessageBoxButtons.OK, MessageBoxIcon.Information);

                Save();
            }
            else
                this.MessageHelper.Show(this.LanguageID, 120, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Returns true in every case; the outcome is shown only through Registered and the
            // messages.
            return true;
        }

        /// <summary>
        /// Handle deleting of all links specific to this class for 'Create', 'Update' and 'Delete'.
        /// </summary>
        public override void HandleDeleteAllLinks()
        {
            // Removes every SC40702 link row for this organisation and entity, covering all event
            // types in one statement.
            Connection.Execute = "DELETE FROM DYNAMICS.dbo.SC40702 WHERE CRMORGNAME = '" + _organisationName.Replace("'", "''") +
                                 "' AND CRMENTCNM  = '" + this.EntityTechnicalName.Replace("'", "''")+ "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets the query to be used.
        /// </summary>
        /// <param name="queryBuilder"></param>
        public override void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            // The query builder is set up for this data source's organisation.
            this._crmHelper.SetQueryBuilder(queryBuilder, _organisationName);
        }

        public override void QueryStringCustomLogic()
        {
        }

        /// <summary>
        /// Set the fetchXml fields and the schema for this query.
        /// </summary>
        private void SetSchemaFields()
        {
            // FetchXml and schema both come from the same QueryString, so they describe the same
            // query.
            _fetchXml = _crmHelper.GetCrmFetchXml(_organisationName, this.QueryString);

            //Serialise the schema
            DataSet ds = new DataSet();
            // The schema table is wrapped in a DataSet so XmlSerializer can write it as one XML
            // document, which is kept in _schema.
            ds.Tables.Add(_crmHelper.GetCrmSchema(_organisationName, this.QueryString));
            XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, ds);

            //Set serialized schema
            _schema = sw.ToString();
        }

        /// <summary>
        /// Handle the retrieval of a new set of MsCrmRealTimeDataSourceMapLink.
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="companyName"></param>
        /// <param name="mapID"></param>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public override RealTimeDataSourceMapLink NewLink(string companyID, string companyName, string mapID, EntityEvents eventType)
        {
            // Returns the CRM-specific link type, so base code that builds links gets objects of
            // the same type as HandleBuildMapLinkList.
            return new MsCrmRealTimeDataSourceMapLink(companyID, companyName, mapID, eventType);
        }

        /// <summary>
        /// Hand the logic for deregistering all steps for this type.
        /// </summary>
        public override bool HandleUnRegisterAll()
        {
            //Run normal Register for multiple entities
            _crmHelper.DeRegisterPluginAssembly(this._organisationName);
            // Deregistration is done by organisation only, with no entity given, and always
            // reports success.
            return true;
        }

        /// <summary>
        /// Handle Cretion of a new Association
        /// </summary>
        /// <param name="mapID">MapID</param>
        /// <param name="companyID">Company ID</param>
        /// <returns>Success</returns>
        public override bool CreateAssociation(string mapID, string companyID)
        {
            // The association carries the map, company, organisation and entity and is saved at
            // once; the method returns true unless saving throws.
            MsCrmRealTimeDataSourceAssociation association = new MsCrmRealTimeDataSourceAssociation(mapID, companyID, _organisationName, EntityTechnicalName, this.Connection, this.LanguageID);
            association.SaveRecord();
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            base.HandleDefaultQueryString();

            // With no entity chosen there is nothing to select from, so an empty string is
            // returned.
            if (string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;
            }
            else
            {
                // Appends a WHERE clause comparing the entity's id column (entity name plus "id",
                // e.g. contactid for contact) with a fixed GUID literal.
                return base.HandleDefaultQueryString() + " WHERE " + EntityTechnicalName.Trim() + "id = '00000000-0000-0000-0000-000000000000'";
            }
        }

        /// <summary>
        /// Builds the schema <see cref="System.Data.DataTable"/> of the given query, or of this datasource's query when none is given.
        /// </summary>
        /// <returns>True/False</returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // A null or empty argument means the stored QueryString is used; otherwise the given
            // query. Both paths return true.
            if (queryString == null || queryString == string.Empty)
            {
                table = this._crmHelper.GetCrmSchema(_organisationName, this.QueryString);
                return true;
            }
            else
            {
                table = this._crmHelper.GetCrmSchema(_organisationName, queryString);
                return true;
            }
        }

        public override bool ValidateQueryString()
        {
            if (!base.ValidateQueryString())
            {
                return false;
            }

            // Checks case-insensitively that the query names the entity after FROM with exactly
            // one space: for entity Contact, "select * FROM contact" passes, while "from  contact"
            // with two spaces fails.
            if (!this.QueryString.ToLower().Contains("from " + this.EntityTechnicalName.ToLower()))
            {
                // Message 167 is shown with the entity name as its argument.
                MessageHelper.Show(this.LanguageID, 167, MessageBoxButtons.OK, MessageBoxIcon.Error, this.EntityTechnicalName);
                return false;
            }

            return true;
        }

       public override List<RealTimeDataSource> GetList(DataHelper dataHelper, int languageId)
        {
            // The data source's own state isn't used; the rows come through the given DataHelper.
            List<RealTimeDataSource> realTimeDataSources = new List<RealTimeDataSource>();

            DataSet ds = new DataSet();
            dataHelper.Execute = "SELECT CRMORGNAME, CRMENTCNM FROM DYNAMICS.dbo.SC40700";
            ds = dataHelper.FillDataSet();

            if (ds != null && ds.Tables.Count > 0)
            {
                // Each SC40700 row gives a new instance through the organisation and entity
                // constructor, which also runs DisplayExistingRecord for that row.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    MsCrmRealTimeDataSource newMsCrmRealTimeDataSource = new MsCrmRealTimeDataSource(row["CRMORGNAME"].ToString(), 
                                                                                                      row["CRMENTCNM"].ToString(), 
                                                                                                      dataHelper, 
                                                                                                      languageId);
                    realTimeDataSources.Add(newMsCrmRealTimeDataSource);
                }
            }

            return realTimeDataSources;
        }

        public override List<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            DataSet ds = new DataSet();

            // Map associations come from SC8001, filtered by the trimmed organisation and entity
            // and ordered by map ID.
            this.Connection.Execute = "Select DYNAMICS.dbo.SC8001.MAPID, DYNAMICS.dbo.SC8001.INTERID from DYNAMICS.dbo.SC8001 where DYNAMICS.dbo.SC8001.CRMORGNAME = '"
                                      + this._organisationName.ToString().Trim().Replace("'", "''") + "'"
                                      + "and DYNAMICS.dbo.SC8001.CRMENTCNM = '" + this.EntityTechnicalName.ToString().Trim().Replace("'", "''") + "'"
                                      + "order by DYNAMICS.dbo.SC8001.MAPID";

            ds = Connection.FillDataSet();

            List<RealTimeDataSourceAssociationBase> linkedMaps = new List<RealTimeDataSourceAssociationBase>();

            if (ds != null)
            {
                // Each row gives one association built from its map ID and company.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    linkedMaps.Add(new MsCrmRealTimeDataSourceAssociation(row["MAPID"].ToString(), row["INTERID"].ToString(), this.Connection, this.LanguageID));
                }
            }

            return linkedMaps;
        }

        public override void SetRealTimeMapLinks(List<RealTimeDataSourceMapListItem> mapListItem)
        {
            // Clear lists
            this.LinkedMapsForCreate.Clear();
            // All three lists are cleared first, so the result reflects only the items passed in.
            this.LinkedMapsForUpdate.Clear();
            this.LinkedMapsForDelete.Clear();

            // One item can yield up to three links: an item with Create and Delete set adds one
            // link to the create list and one to the delete list, each with its own sequence.
            foreach (RealTimeDataSourceMapListItem item in mapListItem)
            {
                // Create
                if (item.Create)
                {
                    MsCrmRealTimeDataSourceMapLink createLink = new MsCrmRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForCreate);
                    createLink.ForCreateSeq = item.CreateSeq;

                    this.LinkedMapsForCreate.Add(createLink);
                }

                // Update
                if (item.Update)
                {
                    MsCrmRealTimeDataSourceMapLink updateLink = new MsCrmRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForUpdate);
                    updateLink.ForUpdateSeq = item.UpdateSeq;

                    this.LinkedMapsForUpdate.Add(updateLink);
                }

                // Delete
                if (item.Delete)
                {
                    MsCrmRealTimeDataSourceMapLink deleteLink = new MsCrmRealTimeDataSourceMapLink(item.Company, item.CompanyName, item.Map, EntityEvents.ForDelete);
                    deleteLink.ForDeleteSeq = item.DeleteSeq;

                    this.LinkedMapsForDelete.Add(deleteLink);
                }
            }

            // Each list is sorted by the sequence of its own event, so maps run in sequence order
            // for that event.
            MsCrmRealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForCreate, this.LinkedMapsForCreate);
            MsCrmRealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForUpdate, this.LinkedMapsForUpdate);
            MsCrmRealTimeDataSourceMapLink.SortByEventSeq(EntityEvents.ForDelete, this.LinkedMapsForDelete);
        }

        public override bool IsMapOnRealTimeSource(Map map)
        {
            DataSet ds = new DataSet();
            // Searches SC40702 on map ID and company only, so a link from any organisation, entity
            // or event counts.
            Connection.Execute = " select MAPID from DYNAMICS.dbo.SC40702 where MAPID = '" + map.MapID.Trim().Replace("'", "''") + "' and INTERID = '" + map.InterCompanyID.Trim().Replace("'", "''") + "'";
            ds = Connection.FillDataSet();
            // Having no result table and having no rows both mean the map isn't on any real-time
            // source.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion //Methods
    }
}
