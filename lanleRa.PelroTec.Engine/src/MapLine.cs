/*
 * Keeps one mapping line's destination parameters and source column settings in step with its map.
 * GetColumnSettings reconciles the column settings against the map's current source columns, and
 * GetParameters reconciles the parameters against the destination's default parameters. Both
 * append text describing lost mappings to a string the caller passes in. Parameters point at
 * column settings by object reference, so removing a setting also flags or clears the parameters
 * linked to it. AutoMatch, the Find methods and ResetMapLine read and rewrite those links, and
 * Copy lets a caller take a snapshot that ResetMapLine later restores from.
 */
using lanleRa.PelroTec.Engine.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class MapLine : EntityBase
    {
        #region --enumerations--

        /// <summary>
        /// Selects which parameter name AutoMatch compares with source column names: TechnicalName
        /// uses the parameter's technical name as is, and DisplayName tries the display name plus a
        /// few punctuation variants.
        /// </summary>
        public enum MatchOptions
        {
            TechnicalName,
            DisplayName
        }

        #endregion --enumerations--


        private Guid _id;
        private Int64 _lineNumber;
        private String _technicalName;
        private String _description;
        private bool _grouped;
        private bool _updateIfExists;
        private bool _updateBlanks;

        /// <summary>
        /// The owning map is skipped by field-based serializers; the DataContract serializer still
        /// reaches it through the Map property.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private Map _map;
        /// <summary>
        /// Destination fields of this line. Each may point at an entry of _columnSettings, and that
        /// link is what counts as a mapping.
        /// </summary>
        private IList<MapLineParameter> _parameters;
        /// <summary>
        /// One entry per source column. Entries are compared by reference with both map columns and
        /// parameter links, so replacing an entry with an equal-looking new object breaks those
        /// links.
        /// </summary>
        private IList<ColumnSetting> _columnSettings;
        private bool _allowed;
        private String _restrictionString;
        private int _sequence;
        private bool _forDelete;
        private string _functionClause;
        private string _groupByClause;
        private string _technicalValue;


        #region --public properties--

        [DataMember]
        public virtual Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [DataMember]
        public virtual Int64 LineNumber
        {
            get
            {
                return _lineNumber;
            }
            set
            {
                _lineNumber = value;
            }
        }

        [DataMember]
        public virtual String TechnicalName
        {
            get
            {
                return _technicalName;
            }
            set
            {
                _technicalName = value;
            }
        }

        [DataMember]
        public virtual String TechnicalValue
        {
            get
            {
                return _technicalValue;
            }
            set
            {
                _technicalValue = value;
            }
        }

        /// <summary>
        /// The setter trims, so a null value throws here instead of being stored.
        /// </summary>
        [DataMember]
        public virtual String Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value.Trim();
            }
        }

        [DataMember]
        public virtual bool Grouped
        {
            get
            {
                return _grouped;
            }
            set
            {
                _grouped = value;
            }
        }

        [DataMember]
        public virtual bool Allowed
        {
            get
            {
                return _allowed;
            }
            set
            {
                _allowed = value;
            }
        }

        /// <summary>
        /// True as soon as at least one parameter has a column setting, and false when none do or
        /// the list is empty.
        /// </summary>
        public virtual bool Mapped
        {
            get
            {
                return IsMapped();
            }
        }

        [DataMember]
        public virtual bool UpdateIfExists
        {
            get
            {
                return _updateIfExists;
            }
            set
            {
                _updateIfExists = value;
            }
        }

        [DataMember]
        public virtual bool UpdateBlanks
        {
            get
            {
                return _updateBlanks;
            }
            set
            {
                _updateBlanks = value;
            }
        }

        [DataMember]
        public virtual bool ForDelete
        {
            get
            {
                return _forDelete;
            }
            set
            {
                _forDelete = value;
            }
        }

        [DataMember]
        public virtual Map Map
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value;
            }
        }

        [DataMember]
        public virtual IList<MapLineParameter> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        [DataMember]
        public virtual IList<ColumnSetting> ColumnSettings
        {
            get
            {
                return _columnSettings;
            }
            set
            {
                _columnSettings = value;
            }
        }

        [DataMember]
        public virtual string RestrictionString
        {
            get
            {
                return _restrictionString;
            }
            set
            {
                _restrictionString = value;
            }
        }

        [DataMember]
        public virtual int Sequence
        {
            get
            {
                return _sequence;
            }
            set
            {
                _sequence = value;
            }
        }

        /// <summary>
        /// Linear scan that never stops early, so if two parameters share a technical name the last
        /// one wins; it returns null when none match.
        /// </summary>
        public virtual MapLineParameter this[string parameterTechName]
        {
            get
            {
                MapLineParameter mlp = null;
                foreach (MapLineParameter p in _parameters)
                {
                    if (p.TechnicalName == parameterTechName)
                    {
                        mlp = p;
                    }
                }
                return mlp;
            }
        }

        [DataMember]
        public virtual String FunctionClause
        {
            get
            {
                return _functionClause;
            }
            set
            {
                _functionClause = value;
            }
        }

        [DataMember]
        public virtual String GroupByClause
        {
            get
            {
                return _groupByClause;
            }
            set
            {
                _groupByClause = value;
            }
        }

        #endregion --public properties--

        #region read only properties
        /// <summary>
        /// A line counts as restricted when its restriction script is non-empty and does not begin
        /// with "return true", ignoring case and surrounding spaces. For example, "  Return TRUE;"
        /// is not restricted, while "return x &gt; 0;" is.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsRestricted
        {
            get
            {
                return (_restrictionString != String.Empty && !_restrictionString.Trim().ToLower().StartsWith("return true", StringComparison.Ordinal));
            }
        }
        #endregion read only properties

        #region -- Read Only Properties --
        /// <summary>
        /// Detects calculated fields by comparing each parameter's column type name with the full
        /// type name as a string, so the match depends on that exact name and namespace.
        /// </summary>
        [XmlIgnore]
        public virtual bool HasCalculations
        {
            get
            {
                return _parameters.Where(p => p.ColumnSettingColumnType.ToString() == "lanleRa.PelroTec.Engine.CalculationColumn").Count() > 0;
            }
        }
        #endregion -- Read Only Properties --

        #region --constructors--

        /// <summary>
        /// Only stores the owning map; the lists and text fields are set by HandleDerivedSetup.
        /// </summary>
        public MapLine(Map map)
        {
            _map = map;
        }

        public MapLine()
        {

        }

        public MapLine(MapLine line)
        {

        }

        #endregion --constructors--


        #region --public methods--

        // We don't want this internal so Nhibernate can see it.
        public override void HandleDerivedSetup()
        {
            // Puts every list and text field into an empty, non-null state so the loops elsewhere
            // can run without null checks. _id, _map and _allowed are not reset here.
            _lineNumber = 0;
            _technicalName = String.Empty;
            _description = String.Empty;
            _grouped = false;
            _updateIfExists = false;
            _updateBlanks = false;
            _parameters = new List<MapLineParameter>();
            _columnSettings = new List<ColumnSetting>();
            _restrictionString = String.Empty;
            _sequence = 0;
            _forDelete = false;
            _functionClause = String.Empty;
            _groupByClause = String.Empty;
            _technicalValue = String.Empty;
        }

        /// <summary>
        /// Two lines are equal when their technical names match; Id, map and mappings are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null)
            {
                MapLine p = obj as MapLine;
                if (p != null)
                {
                    result = (this.TechnicalName == p.TechnicalName);
                }
            }
            return result;
        }

        /// <summary>
        /// A line is complete only when it belongs to a map, has a non-zero line number and has a
        /// non-empty technical name.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_map != null)
            {
                if (_lineNumber != 0
                    && !String.IsNullOrEmpty(_technicalName))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsMapped()
        {
            try
            {
                // First throws when no parameter has a column setting, and the catch turns that
                // into false, so the try/catch is what handles the unmapped case.
                if (_parameters.First(s => s.ColumnSetting != null) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Called with a populated map. An empty settings list is filled with one setting per map
        /// column. Otherwise settings whose column has left the map are found, the parameters
        /// linked to them are flagged, and any map column without a setting gets a new one. For
        /// example, with map columns A, B, C and settings for A, B, D, the setting for D is flagged
        /// and then dropped if requested, and a setting for C is added.
        /// </summary>
        public void GetColumnSettings(bool removeNonExistingSourceColumns, ref string syncMessages)
        {
            string removedMappings = String.Empty;

            if (_columnSettings == null
                || _columnSettings.Count == 0)
            {
                // First-time build: the settings follow the map's column order.
                if (_columnSettings == null)
                {
                    _columnSettings = new List<ColumnSetting>();
                }
                foreach (ColumnBase column in _map.Columns)
                {
                    _columnSettings.Add(new ColumnSetting(this, column));
                }
            }
            else
            {
                bool removedColumns = false;
                // remove the column setting for columns we are not using
                List<ColumnSetting> removeMe = new List<ColumnSetting>();
                // Removals are only collected here, because removing from _columnSettings while
                // iterating it would fail.
                foreach (ColumnSetting oldColumnSettting in _columnSettings)
                {
                    if (!_map.Columns.Contains(oldColumnSettting.Column))
                    {
                        removeMe.Add(oldColumnSettting);
                    }
                }

                foreach (ColumnSetting cs in removeMe)
                {
                    // remove the parameter mappings for that column
                    foreach (MapLineParameter parameter in _parameters)
                    {
                        if (parameter.ColumnSetting != null)
                        {
                            // Reference comparison: only parameters linked to this exact setting
                            // object are affected, not ones linked to a setting that merely shares
                            // its name.
                            if ((object)parameter.ColumnSetting == (object)cs)
                            {
                                // track the information for the message to the user
                                removedMappings = removedMappings + parameter.ColumnSetting.ColumnName + " to " + parameter.Name + "\r\n";

                                // set the error to the column that was removed
                                parameter.Error = parameter.ColumnSetting.ColumnName;

                                // flag for deletion        
                                if (removeNonExistingSourceColumns)
                                {
                                    parameter.ColumnSetting = null;
                                }

                                removedColumns = true;
                            }
                            else if (!removeMe.Any(r => (object)r == (object)parameter.ColumnSetting))
                            {
                                parameter.Error = String.Empty;
                            }
                        }
                    }
                    // remove it if not found
                    if (removeNonExistingSourceColumns)
                    {
                        _columnSettings.Remove(cs);
                    }
                }

                if (removedColumns)
                {
                    // The message is added only when at least one mapped parameter lost its
                    // column; settings removed without any mapping produce no text.
                    syncMessages = syncMessages + "The following fields were mapped in " + this.Map.Destination.LineDescriptionSingular + " : " + Description + " but are no longer available in the source data " + "\r\n\r\n" + removedMappings + "\r\n";
                }

                //loop through all the columns in the file
                foreach (ColumnBase column in _map.Columns)
                {
                    bool found = false;
                    foreach (ColumnSetting setting in _columnSettings)
                    {
                        if ((object)setting.Column == (object)column)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        _columnSettings.Add(new ColumnSetting(this, column));
                    }
                }
            }
        }

        /// <summary>
        /// Adds one setting for each source column the destination defines for this line, without
        /// checking for duplicates, so calling it twice adds every column twice.
        /// </summary>
        public void GetDestinationDefinedColumnSettings()
        {
            foreach (ColumnBase column in this.Map.Destination.HandleGetDestinationDefinedSourceColumns(this))
            {
                _columnSettings.Add(new ColumnSetting(this, column));
            }

        }

        /// <summary>
        /// Reconciles the parameters with the destination's default set, where a parameter is
        /// identified by its technical name and technical value together. If the destination call
        /// throws, syncMessage is replaced, not appended to, by the exception text, and nothing
        /// changes.
        /// </summary>
        public void GetParameters(ref string syncMessage)
        {
            List<MapLineParameter> defaultParameters = null;
            try
            {
                // The as cast yields null when the destination returns some other IList type,
                // which the later null check then treats as nothing to reconcile.
                defaultParameters = this._map.Destination.HandleGetDefaultDestinationLineParameters(this) as List<MapLineParameter>;
            }
            catch (Exception exp)
            {
                syncMessage = exp.Message;
                return;
            }



            // When this object is first created, set the parameters to the Destination-defined ones
            if (defaultParameters != null && (_parameters == null || _parameters.Count == 0))
            {
                foreach (MapLineParameter mlp in defaultParameters)
                {
                }
                // On first load the line keeps the returned list itself rather than a copy.
                _parameters = defaultParameters;
                return;
            }


            // Did parameters get deleted as a result of columns disappearing?
            if (defaultParameters == null)
            {
                return;
            }
            bool removed = false;
            IList<MapLineParameter> removeMe = new List<MapLineParameter>();
            foreach (MapLineParameter parameter in _parameters)
            {
                // A parameter is kept only when the defaults contain one with the same technical
                // name and technical value. For example, a parameter (ItemNumber, 2) is dropped if
                // the defaults only offer (ItemNumber, 1).
                if (defaultParameters.Find(x => x.TechnicalName == parameter.TechnicalName && x.TechnicalValue == parameter.TechnicalValue) == null)
                {
                    removeMe.Add(parameter);
                    removed = true;
                }
            }

            String removedParameters = String.Empty;
            foreach (MapLineParameter p in removeMe)
            {
                _parameters.Remove(p);
                if (p.ColumnSetting == null)
                {
                    // An unmapped parameter is listed by name only, and a mapped one as "column to
                    // parameter".
                    removedParameters = removedParameters + p.Name + "\r\n";
                }
                else
                {
                    removedParameters = removedParameters + p.ColumnSetting.ColumnName + " to " + p.Name + "\r\n";
                }
            }

            // Does the Destination say there are new Parameters that should be on the form?
            foreach (MapLineParameter defaultParameter in defaultParameters)
            {
                // ToList is needed because IList has no Find. Matched parameters keep their own
                // object and column link, and only their required flag and display name are
                // refreshed from the default.
                MapLineParameter current = _parameters.ToList().Find(m => m.TechnicalName == defaultParameter.TechnicalName && m.TechnicalValue == defaultParameter.TechnicalValue);
                if (current == null)
                {
                    // A new default parameter is added as the destination's own object, unmapped
                    // unless that object already carries a setting.
                    _parameters.Add(defaultParameter);
                }
                else
                {
                    current.IsRequired = defaultParameter.IsRequired;
                    current.Name = defaultParameter.Name;
                }
            }

            if (removed)
            {
                // Reported only when something was removed. Additions and name or required-flag
                // refreshes are silent.
                syncMessage = syncMessage + "The following fields were mapped in " + this.Map.Destination.LineDescriptionSingular + " : " + Description + " but are no longer available in the destination " + "\r\n\r\n" + removedParameters + "\r\n";
            }
        }

        /// <summary>
        /// Stops at the first invalid parameter, shows its error, logs it with the map id and
        /// returns false. When all parameters pass, the destination's line check decides.
        /// </summary>
        public virtual bool CheckRecords()
        {
            foreach (MapLineParameter p in _parameters)
            {
                if (!p.Valid(this))
                {
                    MessageHelper.Show(p.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EventLogHelper.Entry(this.Map.Id + ": " + p.Error, EventLogEntryType.Error);
                    return false;
                }
            }
            return _map.Destination.HandleLineCheckRecords(this);
        }

        /// <summary>
        /// Never returns null: when no parameter has the number, it returns a new parameter tied to
        /// this line that is not added to the list.
        /// </summary>
        public virtual MapLineParameter FindParameter(Int64 parameterNumber)
        {
            MapLineParameter parm = new MapLineParameter(this);
            foreach (MapLineParameter p in _parameters)
            {
                if (p.Number == parameterNumber)
                {
                    return p;
                }
            }
            return parm;
        }

        /// <summary>
        /// Collects every parameter linked to this exact setting object, since one source column
        /// may feed several destination fields.
        /// </summary>
        public virtual List<MapLineParameter> FindParametersColumnSetting(ColumnSetting columnSetting)
        {
            List<MapLineParameter> returnMe = new List<MapLineParameter>();
            foreach (MapLineParameter p in _parameters)
            {
                if ((object)p.ColumnSetting == (object)columnSetting)
                {
                    returnMe.Add(p);
                }
            }
            return returnMe;
        }

        /// <summary>
        /// Exact, case-sensitive match on display name, returning the first hit or null.
        /// </summary>
        public virtual MapLineParameter FindParameterByDisplayName(String name)
        {
            foreach (MapLineParameter p in _parameters)
            {
                if (p.Name == name)
                {
                    return p;
                }
            }
            return null;
        }

        public virtual ColumnSetting FindColumnSettingByColumnName(String name)
        {
            // Case-insensitive match on the setting's column name. SingleOrDefault throws when two
            // settings differ only in case.
            return _columnSettings.SingleOrDefault(m => m.ColumnName.ToLower() == name.ToLower());
        }

        /// <summary>
        /// Needs column settings in place first, since it can only link to existing settings. A
        /// parameter with no matching column keeps its current mapping.
        /// </summary>
        public virtual void AutoMatch(MatchOptions option)
        {
            foreach (MapLineParameter p in _parameters)
            {
                List<String> matches = new List<string>();
                if (option == MatchOptions.DisplayName)
                {
                    matches.Add(p.Name);
                    // Variants are tried in order and each hit overwrites the previous one, so the
                    // last matching variant wins. For example, "Ship-To" also tries "Ship_To", and
                    // if columns for both exist the parameter ends up on "Ship_To".
                    matches.Add(p.Name.Replace(" ", ""));
                    matches.Add(p.Name.Replace('-', '_'));
                    matches.Add(p.Name.Replace('/', '_'));
                }
                else
                {
                    matches.Add(p.TechnicalName);
                }

                foreach (String m in matches)
                {
                    ColumnSetting cs = FindColumnSettingByName(m);
                    if (cs != null)
                    {
                        p.ColumnSetting = cs;
                    }
                }

            }
        }

        /// <summary>
        /// Compares with the underlying column's Name, not the setting's ColumnName, ignoring case
        /// and returning the first hit.
        /// </summary>
        private ColumnSetting FindColumnSettingByName(String name)
        {
            foreach (ColumnSetting p in _columnSettings)
            {
                if (p.Column.Name.ToLower() == name.ToLower())
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Shallow copy: the new line shares the same map, parameter objects and column-setting
        /// objects, and only the two lists are new. Changing a parameter's mapping on either line
        /// shows on both.
        /// </summary>
        public MapLine Copy()
        {
            MapLine copyLine = new MapLine
            {
                Allowed = _allowed,
                Description = _description,
                ForDelete = _forDelete,
                FunctionClause = _functionClause,
                GroupByClause = _groupByClause,
                Grouped = _grouped,
                Id = _id,
                LineNumber = _lineNumber,
                Map = _map,
                RestrictionString = _restrictionString,
                Sequence = _sequence,
                TechnicalName = _technicalName,
                UpdateIfExists = _updateIfExists,
                UpdateBlanks = _updateBlanks
            };

            foreach (MapLineParameter p in _parameters)
            {
                copyLine.Parameters.Add(p);
            }

            foreach (ColumnSetting col in _columnSettings)
            {
                copyLine.ColumnSettings.Add(col);
            }

            return copyLine;
        }

        /// <summary>
        /// Restores this line from a snapshot: first the four flags, then parameter mappings, then
        /// each setting's Grouped flag, and last it drops settings and parameters the snapshot does
        /// not contain. Parameters pair up by Id and technical name, and settings by column name.
        /// </summary>
        public void ResetMapLine(MapLine oldMapLine)
        {
            this._updateIfExists = oldMapLine.UpdateIfExists;
            this._grouped = oldMapLine.Grouped;
            this._forDelete = oldMapLine.ForDelete;
            this._updateBlanks = oldMapLine.UpdateBlanks;

            // Statics from the old MapLine object
            foreach (MapLineParameter oldParm in oldMapLine.Parameters)
            {
                if (oldParm.ColumnSetting != null)
                {
                    foreach (MapLineParameter parm in Parameters)
                    {
                        if (oldParm.Id == parm.Id &&
                            oldParm.TechnicalName == parm.TechnicalName &&
                            parm.ColumnSetting == null)
                        {
                            parm.ColumnSetting = this.FindColumnSettingByName(oldParm.ColumnSettingColumnName);
                        }
                    }
                }
            }

            // Any column settings that were removed but still mapped in the current MapLine's parameters, will be set to the oldMapLine's value
            foreach (MapLineParameter parm in _parameters)
            {
                MapLineParameter oldMapLineParameter = null;

                foreach (MapLineParameter oldParm in oldMapLine.Parameters)
                {
                    if (oldParm.Id == parm.Id && oldParm.TechnicalName == parm.TechnicalName)
                    {
                        oldMapLineParameter = oldParm;
                        if (oldMapLineParameter.ColumnSetting == null)
                        {
                            parm.ColumnSetting = null;
                        }
                        else if (parm.ColumnSetting == null)
                        {
                            parm.ColumnSetting = this.FindColumnSettingByName(oldMapLineParameter.ColumnSettingColumnName);
                        }
                        else if (oldMapLineParameter.ColumnSetting.ColumnName != parm.ColumnSetting.ColumnName)
                        {
                            parm.ColumnSetting = this.FindColumnSettingByName(oldMapLineParameter.ColumnSettingColumnName);
                        }
                    }
                }
                if (oldMapLineParameter == null)
                {
                    parm.ColumnSetting = null;
                }
            }

            // Column settings that should be in place but weren't in the oldMapLine's ColumnSetting collection, will be removed
            foreach (ColumnSetting col in _columnSettings)
            {
                bool found = false;
                foreach (ColumnSetting oldColumn in oldMapLine.ColumnSettings)
                {
                    if (oldColumn.ColumnName == col.ColumnName)
                    {
                        found = true;
                        col.Grouped = oldColumn.Grouped;
                    }
                }
                if (!found)
                {
                    col.Grouped = false;
                }
            }

            // List of column settings that have been changed and will be removed
            IList<ColumnSetting> removeMeCSes = new List<ColumnSetting>();

            // A setting survives only when the snapshot has one with the same Id and column name.
            // The removal waits until after the scan.
            foreach (ColumnSetting col in ColumnSettings)
            {
                bool found = false;
                foreach (ColumnSetting oldCol in oldMapLine.ColumnSettings)
                {
                    if (col.Id == oldCol.Id && col.ColumnName == oldCol.ColumnName)
                    {
                        found = true;
                        break;
                    }
                }
                // If the Column Settting wasn't found it will be removed.
                if (!found)
                {
                    removeMeCSes.Add(col);
                }
            }

            // List of parameters that are going to be removed
            IList<MapLineParameter> removeMeMLPs = new List<MapLineParameter>();

            foreach (MapLineParameter parm in Parameters)
            {
                bool found = false;
                foreach (MapLineParameter oldParm in oldMapLine.Parameters)
                {
                    // Parameters are matched here by Id and display name, unlike the passes above
                    // that use technical name. The non-short-circuit & gives the same result as
                    // &&.
                    if ((parm.Id == oldParm.Id) & (parm.Name == oldParm.Name))
                    {
                        found = true;
                        break;
                    }
                }
                // If the parameter wasn't found it will be removed.
                if (!found)
                {
                    removeMeMLPs.Add(parm);
                }
            }

            // Remove everything from the removeMeCSes list from the MapLine's ColumnSetting...
            foreach (ColumnSetting col in removeMeCSes)
            {
                this.ColumnSettings.Remove(col);
            }

            // Remove everything from the removeMeMLPs list from the MapLine's Paraemter Collection...
            foreach (MapLineParameter parm in removeMeMLPs)
            {
                // Parameters removed here may still be listed by their setting's links elsewhere,
                // but no longer belong to this line.
                this.Parameters.Remove(parm);
            }
        }

        #endregion --public methods--
    }
}
