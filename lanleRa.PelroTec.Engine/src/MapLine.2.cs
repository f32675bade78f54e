/*
 * Models one node of a Map as a line: the node's identity and flags, plus four child lists of
 * parameters, columns, calculations and translations. Two static loaders rebuild a map's Lines
 * list from SQL results. Create, through DisplayExistingRecord, fills one line's details either
 * from stored rows or from default parameters, with the source depending on whether
 * Parent.IsGPDestination accepts the destination. Save writes the header row through a stored
 * procedure, deletes and rewrites the parameter and column rows, then saves calculations and
 * translations. Every database method goes through Parent.Connection by setting Execute and then
 * running it, and dialogs go through _messageHelper, so both Parent and the Map constructor are
 * needed first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Crm;
using System.Diagnostics;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Instances sort by NodeNumber through CompareTo; the static Comparison delegates below give
    /// sequence and node-name orderings instead.
    /// </summary>
    [Serializable]
    public class MapLine : IComparable<MapLine>
    {
        #region Enums
        /// <summary>
        /// Selects which parameter name AutoMatch compares with the column names: the technical
        /// name (ParameterNumberName) or the display name (ParameterName).
        /// </summary>
        public enum MatchOptions
        {
            TechnicalName,
            DisplayName
        }
        #endregion

        #region Declarations
        private string _mapID = string.Empty;
        private Int64 _nodeNumber = 0;
        private string _nodeNumberName = string.Empty;
        private string _node = string.Empty;
        private bool _grouped = false;
        private bool _mapped = false;
        private bool _updateIfExists = false;
        private string _createdUser = string.Empty;
        /// <summary>
        /// 1900-01-01 is the default created and modified date until a value is assigned;
        /// SetupGenericFields resets to the same date.
        /// </summary>
        private DateTime _createdDate = new DateTime(1900, 01, 01);
        private string _modifiedUser = string.Empty;
        private DateTime _modifiedDate = new DateTime(1900, 01, 01);
        private bool _changed = false;

        /// <summary>
        /// The parent is excluded from both binary and XML serialization, so a deserialized line
        /// has a null Parent until one is assigned; Save, Create, Delete and CheckRecords all
        /// dereference it.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private Map _parent;
        private List<MapLineParameter> _parameters;
        private List<MapLineColumn> _columns;
        private List<MapLineCalculation> _calculations;
        private List<MapLineTranslation> _translations;
        /// <summary>
        /// Not reset by SetupGenericFields, so it stays false unless set; Save refuses to write
        /// while it is false.
        /// </summary>
        private bool _allowed;
        /// <summary>
        /// Only the MapLine(Map) constructor assigns this; on a line built with the parameterless
        /// constructor, every method that shows a message will throw.
        /// </summary>
        private MessageHelper _messageHelper = null;
        private string _restrictionString = string.Empty;
        private int _sequence = 0;
        private bool _forDelete = false;
        public string FunctionClause;
        public string GroupByClause;

        /// <summary>
        /// Each MapLine builds its own EventLogHelper, and that constructor tries to register the
        /// event source every time.
        /// </summary>
        private EventLogHelper _eventLogger = new EventLogHelper();
        /// <summary>
        /// Display name that UpdateIfExistsParameterExists looks for among the parameters'
        /// ParameterName values.
        /// </summary>
        public string UpdateIfExistsParameterName = "Update if exists";
        #endregion

        #region Properties
        public string MapID
        {
            get { return _mapID; }
            // Normalised on assignment, e.g. " ab12 " is stored as "AB12"; assigning null throws
            // because Trim is called on the value.
            set { _mapID = value.Trim().ToUpper(); }
        }

        public Int64 NodeNumber
        {
            get { return _nodeNumber; }
            set { _nodeNumber = value; }
        }

        public string NodeNumberName
        {
            get { return _nodeNumberName; }
            set { _nodeNumberName = value; }
        }

        public string Node
        {
            get { return _node; }
            // Trimmed on assignment; assigning null throws.
            set { _node = value.Trim(); }
        }

        public bool Grouped
        {
            get { return _grouped; }
            set { _grouped = value; }
        }

        public bool Allowed
        {
            get { return _allowed; }
            set { _allowed = value; }
        }

        public bool Mapped
        {
            get { return _mapped; }
            set { _mapped = value; }
        }

        public bool UpdateIfExists
        {
            get { return _updateIfExists; }
            set { _updateIfExists = value; }
        }

        public bool ForDelete
        {
            get { return _forDelete; }
            set { _forDelete = value; }
        }


        public string CreatedUser
        {
            get { return _createdUser; }
            // Trimmed like ModifiedUser; null is not accepted.
            set { _createdUser = value.Trim(); }
        }

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }

        public string ModifiedUser
        {
            get { return _modifiedUser; }
            set { _modifiedUser = value.Trim(); }
        }

        public DateTime ModifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        [XmlIgnore()]
        public Map Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public List<MapLineParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public List<MapLineCalculation> Calculations
        {
            get { return _calculations; }
            set { _calculations = value; }
        }

        public List<MapLineTranslation> Translations
        {
            get { return _translations; }
            set { _translations = value; }
        }

        public List<MapLineColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public string RestrictionString
        {
            get { return _restrictionString; }
            set { _restrictionString = value; }
        }

        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Takes only the map's connection for MessageHelper; it does not set Parent, so the
        /// loaders assign Parent separately after construction.
        /// </summary>
        public MapLine(Map map)
        {
            SetupGenericFields();

            _messageHelper = new MessageHelper(map.Connection);
        }

        public MapLine()
        {
            SetupGenericFields();
        }

        /// <summary>
        /// Puts the line into a blank state with four empty child lists, so finders, Save and the
        /// Fill methods can iterate without null checks. _node, _mapped and _allowed are left as
        /// they are.
        /// </summary>
        private void SetupGenericFields()
        {
            _mapID = string.Empty;
            _nodeNumber = 0;
            _nodeNumberName = string.Empty;
            _grouped = false;
            _updateIfExists = false;
            _parameters = new List<MapLineParameter>();
            _columns = new List<MapLineColumn>();
            _calculations = new List<MapLineCalculation>();
            _translations = new List<MapLineTranslation>();
            _restrictionString = String.Empty;

            _createdUser = string.Empty;
            _createdDate = new DateTime(1900, 01, 01);
            _modifiedUser = string.Empty;
            _modifiedDate = new DateTime(1900, 01, 01);
            _changed = false;

            //Sequence Number
            _sequence = 0;
            _forDelete = false;
        }
        #endregion

        #region Indexers
        /// <summary>
        /// Scans every parameter without stopping, so with duplicate technical names the last match
        /// wins; it returns null when nothing matches. FindParameter(string) differs: it returns
        /// the first match, or a blank object.
        /// </summary>
        public MapLineParameter this[string ParameterTechName]
        {
            get
            {
                MapLineParameter parameter = null;

                foreach (MapLineParameter item in _parameters)
                {
                    if (item.ParameterNumberName == ParameterTechName)
                    {
                        parameter = item;
                    }
                }

                return parameter;
            }
        }
        #endregion

        #region CompareTo
        /// <summary>
        /// Orders by NodeNumber only; a null other throws.
        /// </summary>
        public int CompareTo(MapLine other)
        {
            return this.NodeNumber.CompareTo(other.NodeNumber);
        }

        #region  Sorting delegates
        /// <summary>
        /// Comparison delegates for List.Sort: CompareSeq orders by Sequence, CompareNode by the
        /// Node text using string.CompareTo, which is culture-sensitive.
        /// </summary>
        public static Comparison<MapLine> CompareSeq = delegate(MapLine line1, MapLine line2) { return line1.Sequence.CompareTo(line2.Sequence); };
        public static Comparison<MapLine> CompareNode = delegate(MapLine line1, MapLine line2) { return line1.Node.CompareTo(line2.Node); };

        #endregion
        #endregion

        #region SQL Routines
        /// <summary>
        /// Replaces Map.Lines with one unmapped, ungrouped line per node of Map.NodeType, limited
        /// by the inner join to nodes that have a row for the map's user and company. It then sets
        /// HasLines even when no rows come back.
        /// </summary>
        public static void GetDefaultLines(Map Map)
        {
            Map.Lines = null;
            Map.Lines = new List<MapLine>();

            DataSet data = new DataSet();

            // Values are spliced into the SQL text with single quotes doubled, e.g. a user name
            // O'Neil becomes O''Neil inside the literal.
            Map.Connection.Execute =
                " select	Node_Display_Name as Node, 0 as Mapped, 0 as Grouped, A.Node_Number as NodeNumber, " +
                " Node_Tech_Name as  NodeNumberName, case     when B.Node_Number is not null then 'true'     else 'false' " +
                " end as Allowed from DYNAMICS.dbo.SC50200 A inner join DYNAMICS.dbo.SC60300 B ON B.Node_Number = A.Node_Number " +
                " AND B.USERID = '" + Map.User.UserName.Replace("'", "''") + "' AND CMPANYID = " + Map.User.CompanyID.ToString().Replace("'", "''") +
                " where A.Node_Type_Number = " + Map.NodeType.ToString().Replace("'", "''") + " order by A.Node_Number";

            data = Map.Connection.FillDataSet();

            // Columns are read by position, so the select list order (Node, Mapped, Grouped,
            // NodeNumber, NodeNumberName, Allowed) must match indexes 0 to 5. Convert.ToBoolean
            // accepts both the 0 literals and the 'true'/'false' strings.
            foreach (DataRow row in data.Tables[0].Rows)
            {
                MapLine tempLine = new MapLine(Map);

                tempLine.MapID = Map.MapID;
                tempLine.Node = (string)row[0];
                tempLine.Mapped = Convert.ToBoolean(row[1]);
                tempLine.Grouped = Convert.ToBoolean(row[2]);
                tempLine.NodeNumber = Convert.ToInt64(row[3]);
                tempLine.NodeNumberName = row[4].ToString().Trim();
                tempLine.Allowed = Convert.ToBoolean(row[5]);
                tempLine.Parent = Map;

                Map.Lines.Add(tempLine);
            }

            Map.HasLines = true;
        }

        /// <summary>
        /// Loads the stored lines of Map.MapID for the node type, user and company through a stored
        /// procedure. Positions 0 to 6 must match the procedure's column order, while SEQNUMBR and
        /// FORDELETE are read by name.
        /// </summary>
        public static void GetLinesByNodeTypeMapID(Map Map)
        {
            Map.Lines = null;
            Map.Lines = new List<MapLine>();

            DataSet data = new DataSet();
            Map.Connection.Execute = "EXEC E1_SC_GetMapLines '" + Map.MapID.ToString().Replace("'", "''") + "'," + Map.NodeType.ToString().Replace("'", "''") +
                                     ",'" + Map.User.UserName.Replace("'", "''") + "','" + Map.User.CompanyID.ToString().Replace("'", "''") + "'";
            data = Map.Connection.FillDataSet();

            foreach (DataRow row in data.Tables[0].Rows)
            {
                MapLine tempLine = new MapLine(Map);

                tempLine.MapID = Map.MapID;
                tempLine.Node = (string)row[0];
                tempLine.Mapped = Convert.ToBoolean(row[1]);
                tempLine.Grouped = Convert.ToBoolean(row[2]);
                tempLine.NodeNumber = Convert.ToInt64(row[3]);
                tempLine.NodeNumberName = row[4].ToString().Trim();
                tempLine.Allowed = Convert.ToBoolean(row[5]);
                tempLine.UpdateIfExists = Convert.ToBoolean(row[6]);
                tempLine.Parent = Map;

                //Sequence Number
                tempLine.Sequence = Convert.ToInt32(row["SEQNUMBR"]);

                //Delete Number
                tempLine.ForDelete = Convert.ToBoolean(row["FORDELETE"]);

                // In UI mode every returned node becomes a line, so unmapped nodes can be shown
                // and mapped; otherwise only lines whose Mapped flag is true are kept.
                if (Map.LoadForUI)
                {
                    Map.Lines.Add(tempLine);
                }
                else
                {
                    if (tempLine.Mapped)
                    {
                        Map.Lines.Add(tempLine);
                    }
                }
            }

            Map.HasLines = true;
        }

        /// <summary>
        /// With unsaved changes, asks Yes/No/Cancel and saves on Yes, then returns the answer so
        /// the caller can stop on Cancel. The Save result is not passed back. With no changes it
        /// returns Yes, so callers treat it like an accepted prompt.
        /// </summary>
        public DialogResult HandleChanges()
        {
            if (this._changed)
            {
                DialogResult result = _messageHelper.Show
                    (_parent.LanguageID, 25, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        this.Save();
                        break;
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.No:
                        break;
                }
                return result;
            }

            return DialogResult.Yes;
        }

        /// <summary>
        /// Save order: allowance check, then the header and parameters, then columns, then
        /// calculations and translations. Any exception stops the rest, shows and logs the same
        /// message, and returns false. A failed delete step only sets the result to false and lets
        /// the remaining steps run.
        /// </summary>
        public bool Save()
        {
            bool success = true;
            
            try
            {
                // A line that is not allowed only shows a message and returns true, with nothing
                // written.
                if (!_allowed)
                {
                    _messageHelper.Show(_parent.LanguageID, 37, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return true;
                }

                // The header and parameters are written only for changed lines or while the parent
                // map is importing; the later steps run regardless of _changed.
                if (_changed || _parent.Importing)
                {
                    // Booleans go in as 0 or 1 through Convert.ToByte. In the restriction string,
                    // apostrophes are replaced by » instead of being doubled, and Create turns »
                    // back into apostrophes when loading.
                    Parent.Connection.Execute =
                        "EXECUTE [E1_SC_UpdateSaveMapLine]   @MAPID       = '" + Parent.MapID.Trim().Replace("'", "''") +
                        "'  ,@Node_Number =" + _nodeNumber.ToString().Replace("'", "''") + "  ,@Node_Tech_Name = '" + _nodeNumberName.ToString().Replace("'", "''") +
                        "'  ,@GROUPED	 =" + Convert.ToByte(_grouped) + "  ,@UPDIFEXTS	 =" + Convert.ToByte(_updateIfExists) + "  ,@CRUSRID = '" +
                        _createdUser.Replace("'", "''") + "'  ,@CREATDDT = '" + RoutineHelper.ConvertToSQLDate(_createdDate).Replace("'", "''") +
                        "'  ,@MDFUSRID = '" + _modifiedUser.Replace("'", "''") + "'  ,@MODIFDT = '" + RoutineHelper.ConvertToSQLDate(_modifiedDate).Replace("'", "''") +
                        "'  ,@RESTSTR = '" + _restrictionString.Replace("'", "»") + "'  ,@SEQNUMBR = " + _sequence.ToString().Replace("'", "''") +
                        "  ,@FORDELETE = " + Convert.ToByte(_forDelete);
                    Parent.Connection.ExecuteNonQuery();

                    // Parameters are saved as a full replacement: all stored rows for this map and
                    // node are deleted, then only parameters with a non-blank ColumnName are
                    // written back. If the delete fails, none are written.
                    if (DeleteParameters())
                    {
                        foreach (MapLineParameter parameter in _parameters)
                        {
                            if (parameter.ColumnName.Trim() != string.Empty)
                            {
                                parameter.Save(this);
                            }
                        }
                    }
                    else
                    {
                        success = false;
                    }
                }

                // Columns are also deleted first. If that delete fails, none are rewritten, so the
                // stored rows keep their old state.
                if (DeleteColumns())
                {
                    // Columns are kept only for grouped lines or for destinations that
                    // IsGPDestination rejects. Within those, only columns that are grouped or
                    // carry a group function other than NoAction are saved.
                    if (_grouped || !this._parent.IsGPDestination(this._parent.Destination))
                    {
                        foreach (MapLineColumn column in _columns)
                        {
                            if (column.Grouped || (column.ColumnFunction != (int)MapLineColumn.GroupFunction.NoAction))
                            {
                                column.Save(this);
                            }
                        }
                    }
                }
                else
                {
                    success = false;
                }

                // Each calculation and translation saves itself unconditionally; no delete step
                // runs before them in this method.
                foreach (MapLineCalculation calculation in _calculations)
                {
                    calculation.Save(this);
                }


                foreach (MapLineTranslation translation in _translations)
                {
                    translation.Save(this);
                }

            }
            catch (Exception)
            {
                // The localised text is both shown and written to the event log, but the exception
                // itself is not recorded.
                string message = _messageHelper.GetMessage(_parent.LanguageID, 38);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(message, EventLogEntryType.Error);

                return false;
            }

            return success;
        }

        /// <summary>
        /// Wraps Create so a load failure shows a message instead of throwing, and logs the
        /// exception's own message rather than the displayed text.
        /// </summary>
        public void DisplayExistingRecord()
        {
            try
            {
                Create();
            }
            catch (Exception exc)
            {
                string message = _messageHelper.GetMessage(_parent.LanguageID, 39);
                MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _eventLogger.Entry(exc.Message, EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Mapped lines reload their header from the stored row and then every child list. Unmapped
        /// lines get only default parameters, and their columns, calculations and translations stay
        /// as they were.
        /// </summary>
        private void Create()
        {
            if (_mapped)
            {
                DataSet data = new DataSet();
                Parent.Connection.Execute = "SELECT * FROM SC40200 WHERE MAPID = '" + _mapID.Replace("'", "''") +
                                            "' AND Node_Number = " + _nodeNumber.ToString().Replace("'", "''");
                data = Parent.Connection.FillDataSet();

                // When no stored row exists the header fields keep their current values, but the
                // child lists below are still reloaded.
                if (data.Tables[0].Rows.Count > 0)
                {
                    DataRow row = data.Tables[0].Rows[0];

                    _mapID = row["MAPID"].ToString().Trim();
                    // The node number is read back through Int64, matching the field.
                    _nodeNumber = Convert.ToInt64(row["Node_Number"]);
                    _grouped = Convert.ToBoolean(row["GROUPED"]);
                    _updateIfExists = Convert.ToBoolean(row["UPDIFEXTS"]);
                    // Reverses the apostrophe-to-» substitution done in Save.
                    _restrictionString = Convert.ToString(row["RESTSTR"]).Replace("»", "'");

                    //Update sequence and delete
                    _sequence = Convert.ToInt32(row["SEQNUMBR"]);
                    _forDelete = Convert.ToBoolean(row["FORDELETE"]);
                }

                // The parameter source follows the destination: the MapLineParameter loader when
                // IsGPDestination accepts it, otherwise the CRM-specific query in this class.
                if (Parent.IsGPDestination(Parent.Destination))
                {
                    MapLineParameter.GetLineParametersByNodeNumberAndMapID(this);
                }
                else
                {
                    GetLineParametersForCrm();
                }
                
                MapLineColumn.GetLineColumnsByNodeNumberAndMapID(this);
                MapLineCalculation.GetLineCalculationsByNodeNumberAndMapID(this);
                MapLineTranslation.GetLineTranslationsByNodeNumberAndMapID(this);
            }
            else
            {
                if (_parent.IsGPDestination(_parent.Destination))
                {
                    MapLineParameter.GetDefaultLineParameters(this);
                }
                else
                {
                    GetDefaultLineParametersFromCrm();
                }
            }
        }

        /// <summary>
        /// Loads the stored parameter mappings of a CRM destination line from the database.
        /// </summary>
        private void GetLineParametersForCrm()
        {
            // Replaces the parameter list with the stored rows of this map and node. The query
            // returns ParameterName as empty and Required as 0, so display names and required
            // flags come only from a later SyncCrmForUI. ConstantValue is the column text itself
            // when FIELDTYPE is 5, otherwise the value of a same-named constant from the joined
            // table, otherwise empty.
            this._parameters = null;
            this._parameters = new List<MapLineParameter>();

            DataSet data = new DataSet();
            this.Parent.Connection.Execute = "select \r\n                                                              a.Parameter_Number as ParameterNumber,\r\n                                                              a.Parameter_Tech_Name as ParameterNumberName,\r\n                                                              '' as ParameterName,\r\n                                                              a.FIELDTYPE,\r\n                                                              case \r\n                                                                  when a.COLUMNAM is null then ''\r\n                                                                 else RTRIM(a.COLUMNAM)\r\n                                                              end as ColumnName,\r\n                                                              0 as Required,\r\n                                                              case \r\n\t\t                                                          when a.FIELDTYPE = 5 then a.COLUMNAM\r\n\t\t                                                          when c.CONNAME is not null then c.CONVALUE\r\n\t\t                                                         else ''\r\n\t                                                          end as ConstantValue,\r\n                                                              TYPESTR as ParameterType,\r\n                                                              GROUPED\r\n                                                            from SC40300 a\r\n                                                            left outer join SC40600 c\r\n                                                            on c.CONNAME = a.COLUMNAM\r\n                                                            where a.Node_Number = " + this._nodeNumber.ToString().Replace("'", "''") + "  and a.MAPID = '" + this._mapID.Replace("'", "''") + "'";
            data = this.Parent.Connection.FillDataSet();

            foreach (DataRow row in data.Tables[0].Rows)
            {
                MapLineParameter tempParameter = new MapLineParameter(this.Parent);
                tempParameter.MapID = this._mapID;
                tempParameter.NodeNumber = this._nodeNumber;
                tempParameter.ParameterNumber = Convert.ToInt64(row["ParameterNumber"]);
                tempParameter.ParameterNumberName = row["ParameterNumberName"].ToString().Trim();
                tempParameter.ParameterName = row["ParameterName"].ToString().Trim();
                tempParameter.ColumnName = row["ColumnName"].ToString().Trim();
                tempParameter.Required = Convert.ToBoolean(row["Required"]);
                tempParameter.ConstantValue = row["ConstantValue"].ToString().Trim();
                tempParameter.ParameterType = row["ParameterType"].ToString().Trim();
                tempParameter.Grouped = Convert.ToBoolean(row["GROUPED"]);
                // DataRow name lookup falls back to a case-insensitive match, so "FieldType" finds
                // the FIELDTYPE column returned by the query.
                tempParameter.FieldType = Convert.ToInt32(row["FieldType"]);

                this._parameters.Add(tempParameter);
            }            
        }

        /// <summary>
        /// Fetches the attributes again from CRM, sorted, and merges them into the line's parameters.
        /// </summary>
        public object SyncCrmForUI(object[] parameters)
        {
            // The organisation is set on the shared Crm.Config instance before retrieval, so it
            // affects any other CRM call made afterwards.
            Crm.Config.Instance.OrganizationName = this.Parent.Orginisation;

            DataSet data = HelperBase.RetrieveEntityAttributes(this.Parent.MetaDataUrl, this._nodeNumberName);
            // The table is passed to SortDataTable with the name of its second column. The loop
            // then numbers rows in the order they are enumerated, starting at 1.
            RoutineHelper.SortDataTable(data.Tables[0], data.Tables[0].Columns[1].ColumnName);

            //Sort on display name so that Sequence is maintained
            int sequenceNumber = 1;

            foreach (DataRow row in data.Tables[0].Rows)
            {
                MapLineParameter tempParameter = new MapLineParameter(this.Parent);
                tempParameter.MapID = this._mapID;
                tempParameter.NodeNumber = this._nodeNumber;
                tempParameter.ParameterNumber = sequenceNumber;
                tempParameter.ParameterNumberName = row["Attribute"].ToString().Trim();
                tempParameter.ParameterName = row["Name"].ToString().Trim();
                tempParameter.Required = Convert.ToBoolean(row["Required"]);
                tempParameter.ParameterType = row["Type"].ToString().Trim();

                if (this[tempParameter.ParameterNumberName] != null)
                {
                    this[tempParameter.ParameterNumberName].Required = tempParameter.Required;
                    this[tempParameter.ParameterNumberName].ParameterName = tempParameter.ParameterName;
                }
                else
                {
                    this._parameters.Add(tempParameter);
                }

                sequenceNumber++;
            }

            return null;
        }

        /// <summary>
        /// Always reads the attributes fresh from CRM.
        /// </summary>
        public void GetDefaultLineParametersFromCrm()
        {
            this._parameters = null;
            this._parameters = new List<MapLineParameter>();

            Crm.Config.Instance.OrganizationName = this.Parent.Orginisation;

            DataSet data = HelperBase.RetrieveEntityAttributes(this.Parent.MetaDataUrl, this._nodeNumberName);
            RoutineHelper.SortDataTable(data.Tables[0], data.Tables[0].Columns[1].ColumnName);

            //Sort on display name so that Sequence is maintained
            int sequenceNumber = 1;

            foreach (DataRow row in data.Tables[0].Rows)
            {
                MapLineParameter tempParameter = new MapLineParameter(this.Parent);
                tempParameter.MapID = this._mapID;
                tempParameter.NodeNumber = this._nodeNumber;
                tempParameter.ParameterNumber = sequenceNumber;
                tempParameter.ParameterNumberName = row["Attribute"].ToString().Trim();
                tempParameter.ParameterName = row["Name"].ToString().Trim();                
                tempParameter.ParameterType = row["Type"].ToString().Trim();
                tempParameter.Required = Convert.ToBoolean(row["Required"]);

                sequenceNumber++;

                this._parameters.Add(tempParameter);
            }
        }

        /// <summary>
        /// Deletes the stored line through a stored procedure. The in-memory flags are reset before
        /// the command runs, so they remain reset even when the command throws and false is
        /// returned.
        /// </summary>
        private bool DeleteRecord()
        {
            try
            {
                Parent.Connection.Execute = "EXEC E1_SC_DeleteMapLine '" + MapID.Replace("'", "''") +
                                            "'," + NodeNumber.ToString().Replace("'", "''");

                _changed = false;
                _mapped = false;
                _updateIfExists = false;
                _grouped = false;
                _forDelete = false;


                Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(_parent.LanguageID, 40, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// With ask set, only a Yes answer deletes; No or any other dialog result returns false
        /// without touching the database.
        /// </summary>
        public bool Delete(bool ask)
        {
            bool returnVal = false;

            if (ask)
            {
                DialogResult result = _messageHelper.Show
                    (_parent.LanguageID, 41, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        returnVal = DeleteRecord();
                        break;
                }
            }
            else
            {
                returnVal = DeleteRecord();
            }

            return returnVal;
        }

        /// <summary>
        /// Asks its own confirmation, then removes the whole stored line through DeleteRecord,
        /// which also clears Grouped and Mapped in memory.
        /// </summary>
        public bool RemoveGrouping()
        {
            bool returnVal = false;

            DialogResult result = _messageHelper.Show
                (_parent.LanguageID, 42, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.Yes:
                    returnVal = DeleteRecord();
                    break;
                case DialogResult.No:
                    break;
            }

            return returnVal;
        }


        /// <summary>
        /// Returns false at the first failed rule, after showing and logging its message. Every
        /// parameter must pass Valid against the source table. For destinations that
        /// IsGPDestination rejects, at least one key must also exist (a grouped column, or a
        /// grouped parameter of the constant field type), and every grouped column must be mapped
        /// to a parameter.
        /// </summary>
        public bool CheckRecords(DataTable tblData)
        {
            bool CrmGroupDisplayPresent;

            foreach (MapLineParameter parameter in _parameters)
            {
                if (!parameter.Valid(tblData, this))
                {
                    MessageBox.Show(parameter.Error, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _eventLogger.Entry(parameter.Error, EventLogEntryType.Error);
                    return false;
                }
            }

            //Check for group only in cases of non gp destinations
            if (!this._parent.IsGPDestination(this._parent.Destination))
            {
                //the following block of code is related only to the scenario where the source fields are checked for mapped
                //atleast one column has to be mapped
                CrmGroupDisplayPresent = false;

                // Only the first grouped column is needed to satisfy the key rule, hence the
                // break.
                foreach (MapLineColumn item in this._columns)
                {
                    if (item.Grouped)
                    {
                        CrmGroupDisplayPresent = true;                        
                        break;
                    }
                }

                foreach (MapLineParameter item in this._parameters)
                {
                    if (item.FieldType == (int)MapLineParameter.FieldTypeCode.IsConstant && item.Grouped)
                    {
                        CrmGroupDisplayPresent = true;
                        break;
                    }
                }


                if (!CrmGroupDisplayPresent)
                {
                    MessageBox.Show("You must select and map at least one key field from the source columns.", "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _eventLogger.Entry("You must select and map at least one key field the source columns.", EventLogEntryType.Error);
                    return false;
                }

                //the following block of code is related only to the scenario where the attributes are checked for mapped
                foreach (MapLineColumn column in _columns)
                {
                    // FindParameterByColumnName returns a blank parameter when nothing matches,
                    // and an empty MapID on the result is taken as unmapped. The comparison is
                    // exact and case-sensitive, unlike FindColumn.
                    if (column.Grouped && this.FindParameterByColumnName(column.ColumnName).MapID == string.Empty)
                    {
                        string message = "The key " + column.ColumnName.Trim() + " has not been mapped to an entity attribute.";

                        MessageBox.Show(message, "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _eventLogger.Entry(message, EventLogEntryType.Error);

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the binding source and refills it with parameter objects, all of them or only the
        /// required ones; the list is not copied, so edits through the UI change these objects
        /// directly.
        /// </summary>
        public void FillParametersSource(BindingSource bindingSource, bool onlyShowRequired)
        {
            bindingSource.Clear();

            foreach (MapLineParameter parameter in _parameters)
            {
                if (!onlyShowRequired || parameter.Required)
                {
                    bindingSource.Add(parameter);
                }
            }
        }

        public void FillCalculatedBindingSource(BindingSource bindingSource)
        {
            bindingSource.Clear();

            foreach (MapLineCalculation calculation in _calculations)
            {
                bindingSource.Add(calculation);
            }
        }

        public void FillTranslationBindingSource(BindingSource bindingSource)
        {
            bindingSource.Clear();

            foreach (MapLineTranslation translation in _translations)
            {
                bindingSource.Add(translation);
            }
        }

        /// <summary>
        /// Like the other Find methods below, it never returns null: on no match it returns a new
        /// blank object tied to the parent, and callers detect a miss from that object's empty
        /// fields.
        /// </summary>
        public MapLineParameter FindParameter(long parameterNumber)
        {
            MapLineParameter retVal = new MapLineParameter(_parent);

            foreach (MapLineParameter param in _parameters)
            {
                if (param.ParameterNumber == parameterNumber)
                {
                    retVal = param;
                    break;
                }
            }

            return retVal;
        }

        public MapLineParameter FindParameter(string parameterNumberName)
        {
            MapLineParameter retVal = new MapLineParameter(_parent);

            foreach (MapLineParameter param in _parameters)
            {
                if (param.ParameterNumberName == parameterNumberName)
                {
                    retVal = param;
                    break;
                }
            }

            return retVal;
        }

        public MapLineColumn FindColumn(string columnName)
        {
            MapLineColumn retVal = new MapLineColumn(_parent);

            foreach (MapLineColumn column in _columns)
            {
                // Matching ignores case by lower-casing both sides; a null columnName throws.
                if (column.ColumnName.ToLower() == columnName.ToLower())
                {
                    retVal = column;
                    break;
                }
            }

            return retVal;
        }

        public MapLineParameter FindParameterByDisplayName(string name)
        {
            MapLineParameter retVal = new MapLineParameter(_parent);

            foreach (MapLineParameter param in _parameters)
            {
                if (param.ParameterName == name)
                {
                    retVal = param;
                    break;
                }
            }

            return retVal;
        }

        public MapLineParameter FindParameterByColumnName(string name)
        {
            MapLineParameter retVal = new MapLineParameter(_parent);

            foreach (MapLineParameter param in _parameters)
            {
                if (param.ColumnName == name)
                {
                    retVal = param;
                    break;
                }
            }

            return retVal;
        }

        public MapLineCalculation FindCalculation(string calculationName)
        {
            MapLineCalculation retVal = new MapLineCalculation(_parent);

            foreach (MapLineCalculation calc in _calculations)
            {
                if (calc.Name == calculationName)
                {
                    retVal = calc;
                    break;
                }
            }

            return retVal;
        }

        public MapLineTranslation FindTranslation(string translationName)
        {
            MapLineTranslation retVal = new MapLineTranslation(_parent);

            foreach (MapLineTranslation translat in _translations)
            {
                if (translat.Name == translationName)
                {
                    retVal = translat;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Compares each parameter's display name exactly with UpdateIfExistsParameterName, so
        /// changing that field changes what counts as present.
        /// </summary>
        public bool UpdateIfExistsParameterExists()
        {
            foreach (MapLineParameter param in _parameters)
            {
                if (param.ParameterName == UpdateIfExistsParameterName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A parameter uses a calculation by holding its name in ColumnName; both sides are trimmed
        /// before comparing. TranslationUsed applies the same test, so a calculation and a
        /// translation with the same name report each other's use.
        /// </summary>
        public bool CalculationUsed(string calculationName)
        {
            foreach (MapLineParameter param in _parameters)
            {
                if (param.ColumnName.Trim() == calculationName.Trim())
                {
                    return true;
                }
            }

            return false;
        }

        public bool TranslationUsed(string translationName)
        {
            foreach (MapLineParameter param in _parameters)
            {
                if (param.ColumnName.Trim() == translationName.Trim())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes this node's stored columns through a stored procedure, keyed on the parent's
        /// MapID. On failure it shows a message and returns false, which makes Save skip rewriting
        /// columns.
        /// </summary>
        public bool DeleteColumns()
        {
            try
            {
                Parent.Connection.Execute = "exec  E1_SC_DeleteMapLineColumns '" + Parent.MapID.Replace("'", "''") +
                                            "'," + _nodeNumber.ToString().Replace("'", "''");
                
                Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(Parent.LanguageID, 76, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Direct DELETE of the stored parameter rows, keyed on Parent.MapID and this node. Save
        /// depends on it to avoid leaving stale rows before rewriting.
        /// </summary>
        public bool DeleteParameters()
        {
            try
            {
                Parent.Connection.Execute = "DELETE FROM SC40300 WHERE MAPID = '" + Parent.MapID.Replace("'", "''") +
                                            "' and Node_Number = " + _nodeNumber.ToString().Replace("'", "''");
                Parent.Connection.ExecuteNonQuery();
            }

            catch (Exception)
            {
                _messageHelper.Show(Parent.LanguageID, 76, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A restriction counts only when the string is non-empty and, after trimming and
        /// lower-casing, does not begin with "return true". Examples: "Return True;" gives false, "
        /// " gives true, "" gives false.
        /// </summary>
        public bool IsRestricted()
        {
            if (_restrictionString != string.Empty && !_restrictionString.Trim().ToLower().StartsWith("return true"))
            {
                return true;
            }

            return false;
        }

        public void AutoMatch(MatchOptions option)
        {
            foreach (MapLineParameter parameter in _parameters)
            {
                string code = string.Empty;

                // DisplayName compares ParameterName, and TechnicalName compares
                // ParameterNumberName, with column names through FindColumn's case-insensitive
                // match.
                if (option == MatchOptions.DisplayName)
                {
                    code = parameter.ParameterName;
                }
                else
                {
                    code = parameter.ParameterNumberName;
                }

                MapLineColumn column = FindColumn(code);

                // A miss shows up as the blank column's empty ColumnName. On a hit the column's
                // own spelling is copied, and both parameter and line are flagged changed so Save
                // will write them.
                if (column.ColumnName != String.Empty && column != null)
                {
                    parameter.ColumnName = column.ColumnName;
                    parameter.Changed = true;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Writes only the SEQNUMBR value of this line's stored row, keyed on the line's own _mapID
        /// rather than Parent.MapID. A failure shows a message and is not rethrown.
        /// </summary>
        public void UpdateSequenceChange()
        {
            try
            {
                this.Parent.Connection.Execute = "UPDATE SC40200 SET SEQNUMBR = " + this._sequence.ToString().Replace("'", "''") + "  WHERE MAPID = '" + this._mapID.Replace("'", "''") + "' AND Node_Number = " + this._nodeNumber.ToString().Replace("'", "''");
                this.Parent.Connection.ExecuteNonQuery();
            }
            catch (System.Exception)
            {
                this._messageHelper.Show(this._parent.LanguageID, 131, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs the same SEQNUMBR update as UpdateSequenceChange, with the same message on failure.
        /// </summary>
        public void CreateUpdateCrmDuplicateRule()
        {
            try
            {
                this.Parent.Connection.Execute = "UPDATE SC40200 SET SEQNUMBR = " + this._sequence.ToString().Replace("'", "''") + "  WHERE MAPID = '" + this._mapID.Replace("'", "''") + "' AND Node_Number = " + this._nodeNumber.ToString().Replace("'", "''");
                this.Parent.Connection.ExecuteNonQuery();
            }
            catch (System.Exception)
            {
                this._messageHelper.Show(this._parent.LanguageID, 131, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Enables duplicate detection on the CRM server
        /// </summary>
        public object EnableDuplicateDetection(object[] parameters)
        {
            bool operationSuccess = HelperBase.CreateEnableDuplicateDetection(this._parent.MetaDataUrl, this._parent.Orginisation, this._nodeNumberName, this.GetParametersMappedToKeys().ToArray(), this._parent.MapID);

            if (operationSuccess)
            {
                _messageHelper.Show(_parent.LanguageID, 150, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return null;
        }

        /// <summary>
        /// Collects the technical names of grouped parameters in list order; the result is empty
        /// when none are grouped.
        /// </summary>
        public List<string> GetParametersMappedToKeys()
        {
            List<string> mappedFieldsForMatchCode = new List<string>();

            foreach (MapLineParameter item in this.Parameters)
            {
                if (item.Grouped)
                {
                    mappedFieldsForMatchCode.Add(item.ParameterNumberName);
                }
            }

            return mappedFieldsForMatchCode;
        }


        #endregion
    }
}
