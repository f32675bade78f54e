/*
 * Defines two lookup column kinds on a shared abstract base that stores the web service name and
 * type, the return field and the list of lookup fields. GetColumnValue does not produce a plain
 * value. It clones the configured column through a copy constructor, fills in each lookup field's
 * RowValue, and returns the clone. Each RowValue comes from the source row, from values already
 * computed for this row, from an earlier column it runs on demand, or from the source name as a
 * literal. The key variant fixes its return field to "Key". The connector is found lazily and is
 * only used to build DisplayUrl.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Newtonsoft.Json;
using System.Linq;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.Nav
{
    #region MsNavPageFieldLookupColumn
    /// <summary>
    /// Field lookup column: ReturnField is kept as configured, so the chosen field of the matched
    /// record is returned.
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("Page Field Lookup", true, 6, "", "")]
    public class MsNavPageFieldLookupColumn : MsNavPageBaseColumn
    {

        public MsNavPageFieldLookupColumn()
        {

        }

        public MsNavPageFieldLookupColumn(Map map) : base(map)
        {

        }

        /// <summary>
        /// Per-row clone used by GetColumnValue. Lookup fields are copied into new objects, so
        /// setting RowValue on them later leaves the configured column unchanged. Each copy points
        /// back to this clone.
        /// </summary>
        public MsNavPageFieldLookupColumn(MsNavPageBaseColumn oldColumn)
        {
            ReturnField = oldColumn.ReturnField;
            ServiceName = oldColumn.ServiceName;
            ServiceType = oldColumn.ServiceType;
            Name = oldColumn.Name;

            foreach (MsNavPageLookupField field in oldColumn.LookupFields)
            {
                LookupFields.Add(new MsNavPageLookupField()
                {
                    LookupFieldName = field.LookupFieldName,
                    DataSourceColumn = field.DataSourceColumn,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    IsParameter = field.IsParameter,
                    MsNavPageBaseColumn = this
                });
            }
        }

        /// <summary>
        /// Builds a configuration copy with new lookup field objects, and RowValue is carried over.
        /// Name is not set here.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            MsNavPageFieldLookupColumn column = new MsNavPageFieldLookupColumn
            {
                ReturnField = ReturnField,
                ServiceName = ServiceName,
                ServiceType = ServiceType,
                LookupFields = new List<MsNavPageLookupField>()
            };

            foreach (MsNavPageLookupField field in LookupFields)
            {
                column.LookupFields.Add(new MsNavPageLookupField()
                {
                    LookupFieldName = field.LookupFieldName,
                    DataSourceColumn = field.DataSourceColumn,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    IsParameter = field.IsParameter,
                    RowValue = field.RowValue
                });
            }

            return column;
        }

        public override string GetColumnImageClass()
        {
            return string.Empty;
        }
    }
    #endregion

    #region MsNavPageKeyLookupColumn
    /// <summary>
    /// Key lookup column: HandleDerivedSetup forces its result field to the record key.
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("Page Key Lookup", true, 6, "", "")]
    public class MsNavPageKeyLookupColumn : MsNavPageBaseColumn
    {

        public MsNavPageKeyLookupColumn()
        {

        }

        public MsNavPageKeyLookupColumn(Map map) : base(map)
        {

        }

        /// <summary>
        /// Same cloning as the field lookup copy constructor. RowValue is not copied, so it starts
        /// unset on every clone.
        /// </summary>
        public MsNavPageKeyLookupColumn(MsNavPageBaseColumn oldColumn)
        {
            ReturnField = oldColumn.ReturnField;
            ServiceName = oldColumn.ServiceName;
            ServiceType = oldColumn.ServiceType;
            Name = oldColumn.Name;

            foreach (MsNavPageLookupField field in oldColumn.LookupFields)
            {
                LookupFields.Add(new MsNavPageLookupField()
                {
                    LookupFieldName = field.LookupFieldName,
                    DataSourceColumn = field.DataSourceColumn,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    IsParameter = field.IsParameter,
                });
            }
        }

        public override void HandleDerivedSetup()
        {
            // Set before the base setup runs, so the base sees "Key" and any configured return
            // field is replaced.
            ReturnField = "Key";
            base.HandleDerivedSetup();
        }

        public override ColumnBase CopyColumn()
        {
            MsNavPageKeyLookupColumn column = new MsNavPageKeyLookupColumn
            {
                ReturnField = ReturnField,
                ServiceName = ServiceName,
                ServiceType = ServiceType,
                LookupFields = new List<MsNavPageLookupField>()
            };

            foreach (MsNavPageLookupField field in LookupFields)
            {
                column.LookupFields.Add(new MsNavPageLookupField()
                {
                    LookupFieldName = field.LookupFieldName,
                    DataSourceColumn = field.DataSourceColumn,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    IsParameter = field.IsParameter,
                });
            }

            return column;
        }

        public override string GetColumnImageClass()
        {
            return string.Empty;
        }
    }
    #endregion

    #region MsNavPageBaseColumn
    /// <summary>
    /// Holds the settings shared by both lookup kinds and resolves their lookup values per row.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class MsNavPageBaseColumn : ColumnBase
    {
        #region Properties
        [DataMember]
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        [DataMember]
        public MsNavHelper.NavServiceTypes ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        [DataMember]
        public string ReturnField
        {
            get { return _returnField; }
            set { _returnField = value; }
        }

        [DataMember]
        public IList<MsNavPageLookupField> LookupFields
        {
            get { return _lookupFields; }
            set { _lookupFields = value; }
        }

        /// <summary>
        /// Runtime-only state: not written by the XML serializer and not marked as a data member.
        /// </summary>
        [XmlIgnore]
        public virtual object LookupValue
        {
            get { return _lookupValue; }
            set { _lookupValue = value; }
        }

        [XmlIgnore]
        public virtual bool UnMapped
        {
            get { return _unMapped; }
            set { _unMapped = value; }
        }

        MsNavConnector Connector
        {
            get
            {
                // Cached after the first lookup that succeeds. If no MsNavConnector is registered,
                // this stays null and the search runs again on the next access.
                if (_connector == null) _connector = SessionFactory.GetConnectors().FindConnector(typeof(MsNavConnector).FullName) as MsNavConnector;
                return _connector;
            }
        }

        public string DisplayUrl
        {
            get
            {
                // Example: service URL "base", type Page and name "Customer" give
                // "base/Page/Customer". The slash is added only when the URL lacks a trailing one.
                // Without a connector, URL or service name the result is empty.
                if (Connector != null && !String.IsNullOrEmpty(Connector.ServiceUrl) && !string.IsNullOrEmpty(_serviceName))
                {
                    _displayUrl = Connector.ServiceUrl;

                    if (!_displayUrl.EndsWith("/")) _displayUrl = _displayUrl + "/";
                    _displayUrl = _displayUrl + _serviceType + "/" + _serviceName;
                }
                else
                {
                    _displayUrl = string.Empty;
                }
                return _displayUrl;
            }
        }

        public override int ImageIndex
        {
            get { return 6; }
        }
        #endregion

        /// <summary>
        /// Both constructors default to an empty service name and the Page service type. The copy
        /// constructors reach the parameterless one implicitly, before they overwrite these values.
        /// </summary>
        public MsNavPageBaseColumn(Map map) : base(map)
        {
            _serviceName = string.Empty;
            _serviceType = MsNavHelper.NavServiceTypes.Page;
        }

        public MsNavPageBaseColumn()
        {
            _serviceName = string.Empty;
            _serviceType = MsNavHelper.NavServiceTypes.Page;
        }

        /// <summary>
        /// Returns a filled clone rather than a lookup result, so the configured column is never
        /// changed and each row gets its own RowValues. Values are looked for in this order: data
        /// source column, processingValues, then an earlier column run on demand, falling back to a
        /// literal.
        /// </summary>
        public override object GetColumnValue(MapLineParameter parameter, System.Data.DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            MsNavPageBaseColumn lookupColumnClone = null;

            // Any configured column that is not a key lookup is treated as a field lookup.
            if (parameter.ColumnSetting.Column is MsNavPageKeyLookupColumn)
            {
                lookupColumnClone = new MsNavPageKeyLookupColumn(parameter.ColumnSetting.Column as MsNavPageKeyLookupColumn);
            }
            else
            {
                lookupColumnClone = new MsNavPageFieldLookupColumn(parameter.ColumnSetting.Column as MsNavPageFieldLookupColumn);
            }
            try
            {
                foreach (MsNavPageLookupField field in lookupColumnClone.LookupFields)
                {
                    field.ColumnBase = Map.FindColumnByName(field.DataSourceColumn);

                    // The DataRow is indexed by the source name, so it must contain a column with
                    // exactly that name.
                    if (field.ColumnBase != null && field.ColumnBase is DataSourceColumn)
                    {
                        // value in the row
                        field.RowValue = parameterRow[field.DataSourceColumn].ToString();
                    }
                    else if (processingValues.Any(t => t.Key == field.DataSourceColumn))
                    {
                        // value in the processed values set
                        field.RowValue = processingValues.First(t => t.Key == field.DataSourceColumn).Value.ToString();
                    }
                    else
                    {
                        // When another parameter on the same map line uses this source name,
                        // nothing is resolved here and RowValue stays unset.
                        if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == field.DataSourceColumn))
                        {
                            try
                            {
                                // First throws when no column has this name. The catch below then
                                // treats the name itself as a literal value. An exception raised
                                // while running the earlier column is passed on.
                                ColumnBase column = Map.Columns.First(t => t.Name == field.DataSourceColumn);
                                // Only columns with a lower Sequence are run, and never another
                                // lookup column, so lookup columns never trigger each other here.
                                // A matching entry that run added to processingValues is
                                // preferred; otherwise the run's return value is used.
                                if (column.Sequence < Sequence && !(column is MsNavPageBaseColumn))
                                {
                                    var localValue = column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);

                                    if (processingValues.Any(t => t.Key == field.DataSourceColumn))
                                    {
                                        // value in the processed values set
                                        field.RowValue = processingValues.First(t => t.Key == field.DataSourceColumn).Value.ToString();
                                    }
                                    else if (localValue != null)
                                    {
                                        field.RowValue = localValue.ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                if (Map.Columns.Any(t => t.Name == field.DataSourceColumn))
                                {
                                    throw;
                                }
                                // is a literal
                                field.RowValue = field.DataSourceColumn;
                            }
                        }
                    }
                }
                // The clone is marked as mapped before it is returned as this column's value.
                lookupColumnClone.UnMapped = false;
                return lookupColumnClone;
            }
            catch(Exception ex)
            {
                // Any failure is rethrown as a general exception whose message names the parameter
                // and includes the original message.
                throw new Exception($"Failed to set column {parameter.Name} to a entity lookup column : {ex.Message}");
            }
        }

        /// <summary>
        /// Import validation has no checks for these columns.
        /// </summary>
        public override void ValidateImportColumn()
        {
        }

        public override string GetColumnUrl()
        {
            return string.Empty;
        }

        /// <summary>
        /// An empty string is returned for any column order.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }

        /// <summary>
        /// These columns always allow grouping.
        /// </summary>
        public override bool AllowGroupBy
        {
            get { return true; }
        }

        public void ClearSettings()
        {

        }
        #region Internals

        /// <summary>
        /// Initialized at declaration, so every constructor, the copy constructors included, starts
        /// with an empty list to add to.
        /// </summary>
        private IList<MsNavPageLookupField> _lookupFields = new List<MsNavPageLookupField>();

        MsNavConnector _connector;
        String _serviceName;
        Object _lookupValue;
        Boolean _unMapped;
        String _returnField;
        MsNavHelper.NavServiceTypes _serviceType;
        String _displayUrl;
        #endregion

    }
    #endregion




}
