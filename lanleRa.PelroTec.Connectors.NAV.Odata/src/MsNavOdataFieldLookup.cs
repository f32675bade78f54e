/*
 * Defines a mapping column that names a remote OData service, the field to return from it, and a
 * list of source fields that feed the lookup. HandleDerivedSetup and CopyColumn prepare the
 * column's configuration. At run time GetColumnValue fills each field's RowValue for the current
 * row and returns the column object itself rather than a single value. Each field's value comes
 * from the source row, from processingValues already produced for this row, or by evaluating a
 * non-lookup column earlier in Sequence.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    [Serializable]
    [DataContract]
    [Column("Odata Field Lookup", true, 8, "", "")]
    public class MsNavOdataFieldLookup : ColumnBase
    {
        #region Properties

        #region DataMemberedProperties

        [DataMember]
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        [DataMember]
        public string ReturnField
        {
            get { return _returnField; }
            set { _returnField = value; }
        }

        /// <summary>
        /// Each entry names a source column through DataSourceColumn. GetColumnValue fills its
        /// ColumnBase and RowValue in place on every row, so the list carries per-row state between
        /// calls.
        /// </summary>
        [DataMember]
        public IList<MsNavOdataFieldLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        #endregion

        #region XmlIgnoredProperties

        /// <summary>
        /// Neither LookupValue nor UnMapped has DataMember, so both stay out of the data contract,
        /// and XmlIgnore also keeps them out of XML serialization; they hold only run-time state.
        /// </summary>
        [XmlIgnore]
        public virtual object LookupValue
        {
            get { return _lookupValue; }
            set { _lookupValue = value; }
        }

        /// <summary>
        /// GetColumnValue sets this to false on the column it returns, once every field has been
        /// worked through without an error.
        /// </summary>
        [XmlIgnore]
        public virtual bool UnMapped
        {
            get { return _unMapped; }
            set { _unMapped = value; }
        }

        #endregion

        public override bool AllowGroupBy
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Constructor

        public MsNavOdataFieldLookup()
        {
        }

        public MsNavOdataFieldLookup(Map map)
            : base(map)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets the configuration to empty strings and a new empty Fields list before the base
        /// setup runs, so Fields can be iterated and added to afterwards.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serviceName = string.Empty;
            _returnField = string.Empty;
            _fields = new List<MsNavOdataFieldLookupField>();

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Builds a new column with the parameterless constructor and recreates each field with its
        /// owner set to the copy. Only Name, FieldNo, FieldType, DataSourceColumn and
        /// DataSourceColumnType are carried over to each new field.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            // Create a new MsNavOdataFieldLookup
            var newMsNavOdataFieldLookup = new MsNavOdataFieldLookup
            {
                ServiceName = ServiceName,
                ReturnField = ReturnField
            };

            //Create and copy all fields
            foreach (var field in Fields)
            {
                newMsNavOdataFieldLookup.Fields.Add(new MsNavOdataFieldLookupField(newMsNavOdataFieldLookup)
                {
                    DataSourceColumn = field.DataSourceColumn,
                    DataSourceColumnType = field.DataSourceColumnType,
                    FieldNo = field.FieldNo,
                    FieldType = field.FieldType,
                    Name = field.Name
                });
            }

            return newMsNavOdataFieldLookup;
        }

        /// <summary>
        /// Reads the lookup configuration from parameter.ColumnSetting.Column rather than from this
        /// instance, while Map and Sequence come from this instance.
        /// </summary>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            var col = parameter.ColumnSetting.Column as MsNavOdataFieldLookup;

            try
            {
                #region Get the values for each field in the fields collection

                // Each field tries its sources in order. A DataSourceColumn that names a data
                // source column is read by name from parameterRow. Otherwise a value already in
                // processingValues under that name is used. Otherwise, if no parameter on this map
                // line targets that name, the name is treated as a local column. For example, a
                // DataSourceColumn of 'CustNo' that matches a data source column sets RowValue to
                // that row's 'CustNo' text.
                foreach (var field in col.Fields)
                {
                    // This is null when no map column has that name, and the check below then
                    // falls through to the other sources.
                    field.ColumnBase = Map.FindColumnByName(field.DataSourceColumn);

                    if (field.ColumnBase != null && field.ColumnBase is DataSourceColumn)
                    {
                        //This column is based on DataSource Column. Get the value from the row
                        field.RowValue = parameterRow[field.DataSourceColumn].ToString();
                    }
                    else if (processingValues.Any(t => t.Key == field.DataSourceColumn))
                    {
                        // It's in the Processing Values
                        field.RowValue = processingValues.First(t => t.Key == field.DataSourceColumn).Value.ToString();
                    }
                    else if (parameter.MapLine.Parameters.All(t => t.ColumnSetting.ColumnName != field.DataSourceColumn))
                    {
                        // Not Row or Processing Values, could be a local column value.
                        // Try and get it on the hit and miss.  If it fails then it is likely that the column it depends on hasnt been calculated yet.  
                        try
                        {
                            // First throws when no column has this name. The catch then makes the
                            // name itself the value, so a constant such as 'EUR' passes through
                            // unchanged.
                            field.RowValue = null;
                            var colToGet = Map.Columns.First(t => t.Name == field.DataSourceColumn);
                            //try and fetch the value of the column - if it succeeds it is local and we can continue.
                            if (colToGet.Sequence < Sequence && !(colToGet is MsNavOdataFieldLookup))
                            {
                                // Only columns earlier in Sequence that are not lookups themselves
                                // are evaluated. A value that column wrote into processingValues
                                // is preferred; otherwise the call's return value is used.
                                var localValue = colToGet.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                                if (processingValues.Any(t => t.Key == field.DataSourceColumn))
                                {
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
                            //Make sure our value is set to the datasourcecolumn value (same as a constant)
                            field.RowValue = field.DataSourceColumn;
                        }
                    }
                }

                #endregion

                col.UnMapped = false;
                // The caller receives the column object with its fields' RowValues filled in, not
                // a single looked-up value.
                return col;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying the parameter's name and
                // the original message. This includes a null col when the setting's column is not
                // a MsNavOdataFieldLookup.
                throw new Exception(string.Format("Failed to set column {0} to a entity lookup column : {1}", parameter.Name, e.Message));
            }
        }

        /// <summary>
        /// Returns an empty string however the fields are set up. Ordering is instead handled at
        /// run time by the Sequence test in GetColumnValue.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }

        // The engine's ColumnBase asks these of every column; this lookup has no import checks and
        // no web page of its own.
        public override void ValidateImportColumn()
        {
        }

        public override string GetColumnUrl()
        {
            return string.Empty;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        #endregion

        #region Variables

        private string _serviceName;
        private IList<MsNavOdataFieldLookupField> _fields;
        private object _lookupValue;
        private bool _unMapped;
        private string _returnField;

        #endregion
    }
}
