/*
 * Represents one sub-entity row of a CRM entity's setup, kept in DYNAMICS.dbo.SC40703 and keyed by
 * organisation, entity, sub-entity name, level and parent. The static GetSubEntities overloads
 * load the tree one level at a time. The first fills the data source's list with level 0 rows
 * whose parent is the entity itself. The second fills a given sub-entity's children at its level
 * plus one, under its lookup entity name. Save and Delete write or remove a single row, and on
 * failure show a message box and return false rather than throwing.
 */
using System;
using System.Collections.Generic;
using lanleRa.PelroTec.QueryBuilder;
using System.Data;
using System.Security.Permissions;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// The LookupName, ParentEntity and LookupEntityName setters trim their value, so assigning
    /// null to any of them throws a NullReferenceException.
    /// </summary>
    [Serializable]
    public class CrmSubEntity
    {
        #region Declarations

        private string _lookupName;
        private string _lookupEntityName;
        /// <summary>
        /// Depth in the tree. Rows directly under the entity are level 0, and each child loaded
        /// through GetSubEntities(DataSource, SubEntity) gets its parent's level plus one.
        /// </summary>
        private int _level;
        private bool _checked;
        /// <summary>
        /// Parent in the tree: the entity name for level 0 rows, otherwise the parent sub-entity's
        /// LookupEntityName.
        /// </summary>
        private string _parentEntity;
        /// <summary>
        /// Excluded from serialization, so it is null after deserialization; Save and Delete create
        /// it on demand from the data source's connection.
        /// </summary>
        [NonSerialized]
        private MessageHelper _messageHelper;

        public List<CrmAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        private List<CrmSubEntity> _crmSubEntities = new List<CrmSubEntity>();

        public List<CrmSubEntity> CrmSubEntities
        {
            get { return _crmSubEntities; }
            set { _crmSubEntities = value; }
        }


        #endregion

        #region Constructors

        public CrmSubEntity(
            string LookupName,
            string LookupEntityName)
        {
            _lookupName = LookupName;
            _lookupEntityName = LookupEntityName;
        }

        /// <summary>
        /// Leaves LookupName and ParentEntity null. Save and Delete call Replace on them, so both
        /// must be set first, or the call fails inside the try and returns false.
        /// </summary>
        public CrmSubEntity()
        {
            _lookupEntityName = string.Empty;
        }
        #endregion

        #region Properties
        private List<CrmAttribute> _attributes = new List<CrmAttribute>();

        public string LookupName
        {
            get { return _lookupName; }
            set { _lookupName = value.Trim(); }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public string ParentEntity
        {
            get { return _parentEntity; }
            set { _parentEntity = value.Trim(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        public string LookupEntityName
        {
            get { return _lookupEntityName; }
            set { _lookupEntityName = value.Trim(); }
        }

        #endregion


        #region Database communication methods

        /// <summary>
        /// Calls E1_SC_UpdateSaveCrmSubEntity with the organisation and entity from the data source
        /// and this object's fields. Each text value has its single quotes doubled, so O'Neil is
        /// sent as 'O''Neil' and stays one literal. Returns true when the call completes. Any
        /// exception, including one from a null field, shows message 113 and returns false.
        /// </summary>
        public bool Save(CrmEntityDataSource Datasource)
        {
            try
            {
                Datasource.Connection.Execute =
                      "EXECUTE [E1_SC_UpdateSaveCrmSubEntity] " +
                      "@CRMORGNAME = '" + Datasource.OrganisationName.Trim().Replace("'", "''") + "'" +
                      ",@CRMENTCNM = '" + Datasource.EntityName.Trim().Replace("'", "''") + "'" +
                      ",@CRMSBENTCNM = '" + this._lookupEntityName.Replace("'", "''") + "'" +
                      ",@CRMSBENLVL = " + this._level.ToString().Replace("'", "''") +
                      ",@CRMSBENPR = '" + this._parentEntity.Replace("'", "''") + "'" +
                      ",@CRMSBENDSNM = '" + this._lookupEntityName.Replace("'", "''") + "'" +
                      ",@CRMLKENNM = '" + this._lookupEntityName.Trim().Replace("'", "''") + "'" +
                      ",@CRMLKNAM = '" + this._lookupName.Trim().Replace("'", "''") + "'";
                Datasource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Created only on the first failure, then reused for later failures of this
                // instance.
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(Datasource.Connection);
                }
                this._messageHelper.Show(Datasource.LanguageID, 113, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the row matching organisation, entity, sub-entity name, level and parent; rows
        /// at deeper levels are not matched by this statement. Failures show message 115 and return
        /// false.
        /// </summary>
        public bool Delete(CrmEntityDataSource DataSource)
        {
            try
            {
                DataSource.Connection.Execute =
                    " DELETE FROM DYNAMICS.dbo.SC40703 WHERE " +
                    "     CRMORGNAME  = '" + DataSource.OrganisationName.Replace("'", "''") + "'" +
                    "   AND CRMENTCNM   = '" + DataSource.EntityName.Replace("'", "''") + "'" +
                    "   AND CRMSBENTCNM = '" + this._lookupEntityName.Replace("'", "''") + "'" +
                    "   AND CRMSBENLVL  = " + this._level.ToString().Replace("'", "''") +
                    "   AND CRMSBENPR  = '" + this._parentEntity.Replace("'", "''") + "'";
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(DataSource.Connection);
                }
                this._messageHelper.Show(DataSource.LanguageID, 115, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Replaces, rather than appends to, the data source's list with the level 0 sub-entities
        /// whose parent is the entity name itself. Deeper levels load only when the other overload
        /// is called for a node.
        /// </summary>
        public static void GetSubEntities(CrmEntityDataSource DataSource)
        {
            //Do this so GC cleans up
            DataSource.CrmSubEntities = null;
            DataSource.CrmSubEntities = new List<CrmSubEntity>();
            GetSubEntityList(
                DataSource.Connection, 
                DataSource.CrmSubEntities,
                DataSource.OrganisationName,
                DataSource.EntityName,
                0,
                DataSource.EntityName);
        }

        /// <summary>
        /// Loads the direct children of SubEntity. For a level 0 sub-entity with lookup entity name
        /// X, the query asks for level 1 rows whose parent is X.
        /// </summary>
        public static void GetSubEntities(CrmEntityDataSource DataSource, CrmSubEntity SubEntity)
        {
            //Do this so GC cleans up
            SubEntity.CrmSubEntities = null;
            SubEntity.CrmSubEntities = new List<CrmSubEntity>();
            GetSubEntityList(
                DataSource.Connection, 
                SubEntity.CrmSubEntities, 
                DataSource.OrganisationName, 
                DataSource.EntityName,
                (SubEntity.Level + 1),
                SubEntity.LookupEntityName );
        }

        /// <summary>
        /// Runs the SELECT on con, then appends one new CrmSubEntity per returned row to
        /// subEntityList, which callers pass freshly created. With no matching rows the list stays
        /// empty. Each record's parent comes from CrmParent rather than from the row.
        /// </summary>
        private static void GetSubEntityList(DataHelper con, List<CrmSubEntity> subEntityList, string Orginisation, string CrmEntityTechName , int CrmEntityLevel, string CrmParent)
        {
            DataSet tempDataSet = new DataSet();
            con.Execute =
                " SELECT    CRMORGNAME,          CRMENTCNM,          CRMSBENTCNM,          CRMSBENLVL,          CRMSBENPR,          CRMSBENDSNM,          CRMLKENNM,          CRMLKNAM FROM DYNAMICS.dbo.SC40703 WHERE   CRMORGNAME = '" + Orginisation.Replace("'", "''") +
                "'     AND CRMENTCNM = '" + CrmEntityTechName.Replace("'", "''") +
                "'     AND CRMSBENLVL = " + CrmEntityLevel.ToString().Replace("'", "''") +
                "     AND CRMSBENPR = '" + CrmParent.Replace("'", "''") + "'";
            tempDataSet = con.FillDataSet();

            foreach (DataRow dataRow in tempDataSet.Tables[0].Rows)
            {
                CrmSubEntity newRecord = new CrmSubEntity();
                newRecord.ParentEntity = CrmParent ;
                newRecord.LookupEntityName = dataRow["CRMSBENTCNM"].ToString();
                newRecord.Level = Convert.ToInt32(dataRow["CRMSBENLVL"]);
                newRecord.LookupEntityName = dataRow["CRMLKENNM"].ToString();
                newRecord.LookupName = dataRow["CRMLKNAM"].ToString();
                // Rows loaded from the database are marked checked, while a newly constructed
                // instance defaults to false.
                newRecord.Checked = true;

                subEntityList.Add(newRecord);
            }
        }
        #endregion

        /// <summary>
        /// Matches by LookupName with both sides trimmed and returns the first match in list order.
        /// With no match, an empty list included, it returns a new empty CrmSubEntity instead of
        /// null, so the result cannot be tested against null. Each entry needs a non-null
        /// LookupName for the comparison.
        /// </summary>
        public static CrmSubEntity SubEntityExistsByName(List<CrmSubEntity> list, string name)
        {
            CrmSubEntity dummy = new CrmSubEntity();
            foreach (CrmSubEntity entity in list)
            {
                if (entity.LookupName.Trim() == name.Trim())
                { 
                    return entity;
                }
            }
            return dummy ;
        }
    }
}
