/*
 * Defines a map column that finds an existing CRM record by matching source values against entity
 * attributes. Each configured lookup field names a map column. At run time GetColumnValue copies
 * the column configured on the parameter and fills each field's RowValue in one of three ways:
 * from the source row, from values already calculated earlier in the row, or by evaluating an
 * earlier non-lookup column on demand. The filled copy itself is returned as the column value, not
 * a single scalar. ValidateColumnOrder checks at design time that each referenced column exists
 * and runs no later than this one, which is the order the run-time resolution relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// The 6, the icon class and the page path repeat the values returned by ImageIndex,
    /// GetColumnImageClass and GetColumnUrl, so keep them in step.
    /// </summary>
    [ColumnAttribute("Entity Lookup", true, 6, "fa fa-table", "../../MsCrm/MsCrmEntityLookupColumn")]
    [Serializable]
    [DataContract]
    public class MsCrm2011EntityLookupColumn : ColumnBase, IDisposable
    {
        #region Private Variables
        private string _entity;
        private string _entityName;
        private string _organisation;
        private string _attribute;
        private string _attributeType;
        private object _lookupValue;
        private bool _unMapped;
        /// <summary>
        /// Starts as an empty list so the copy constructor, FillFieldSource and the validation loop
        /// can iterate without a null check; the setter can still replace it.
        /// </summary>
        private IList<MsCrm2011EntityLookupField> _fields = new List<MsCrm2011EntityLookupField>();
        #endregion
        #region Properties
        [DataMember]
        public virtual string Organisation
        {
            get { return _organisation; }
            set { _organisation = value; }
        }
        [DataMember]
        public virtual string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }
        [DataMember]
        public virtual string AttributeType
        {
            get { return _attributeType; }
            set { _attributeType = value; }
        }
        [DataMember]
        public virtual string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [DataMember]
        public virtual string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        /// <summary>
        /// LookupValue and UnMapped carry no DataMember and are XML-ignored, so neither the XML nor
        /// the data contract serializer writes them; they live only in memory.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual object LookupValue
        {
            get { return _lookupValue; }
            set { _lookupValue = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual bool UnMapped
        {
            get { return _unMapped; }
            set { _unMapped = value; }
        }

        [DataMember]
        public virtual IList<MsCrm2011EntityLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }
        #endregion

        #region Constructor
        public MsCrm2011EntityLookupColumn(Map map) : base(map)
        {
            _entity = string.Empty;
            _entityName = string.Empty;
        }
        public MsCrm2011EntityLookupColumn()
        {
            _entity = string.Empty;
            _entityName = string.Empty;
        }
        /// <summary>
        /// Creates new field objects so that filling RowValue during a run leaves the configured
        /// column's fields untouched, while ColumnBase references are shared. LookupValue and
        /// UnMapped are not carried over. A null oldColumn throws NullReferenceException, and in
        /// GetColumnValue this happens before the try block, so that error is not rewrapped.
        /// </summary>
        public MsCrm2011EntityLookupColumn(MsCrm2011EntityLookupColumn oldColumn)
        {
            _entity = oldColumn.Entity;
            _entityName = oldColumn.EntityName;
            _organisation = oldColumn.Organisation;
            _attribute = oldColumn.Attribute;
            _attributeType = oldColumn.AttributeType;
            Name = oldColumn.Name;
            _fields = new List<MsCrm2011EntityLookupField>();

            foreach (var item in oldColumn.Fields)
            {
                var newField = new MsCrm2011EntityLookupField
                {
                    ColumnBase = item.ColumnBase,
                    ColumnName = item.ColumnName,
                    EntityAttribute = item.EntityAttribute,
                    RowValue = item.RowValue,
                    Operator = item.Operator
                };
                this._fields.Add(newField);
            }
        }
        #endregion

        #region overrides
        public override bool AllowGroupBy
        {
            get { return true; }
        }

        /// <summary>
        /// This will be used to determine which image to show in the map editor.
        /// We are using font awesome for this.
        /// </summary>
        public override int ImageIndex
        {
            get { return 6; }
        }

        /// <summary>
        /// Gets the web URL.
        /// This will be used to determine which page should be loaded from the web client.
        /// </summary>
        /// <returns>The column URL.</returns>
        public override string GetColumnUrl()
        {
            return "../../MsCrm/MsCrmEntityLookupColumn/" + Id;
        }

        /// <summary>
        /// Gets the column class.
        /// This will be used to determine the column in the web client.
        /// If we want to use fontawesome, we have to use "fa fa-" as a prefix. (Example : fa fa-table works)
        /// </summary>
        /// <returns>The column image class.</returns>
        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }


        #endregion

        #region methods
        /// <summary>
        /// Fills the field source.
        /// </summary>
        /// <param name="bindingSource">The binding source.</param>
        public virtual void FillFieldSource(BindingSource bindingSource)
        {
            // Clears first so repeated calls show only the current fields, then adds them sorted
            // by RowValue with the default comparer; null values sort first and equal values keep
            // their list order.
            bindingSource.Clear();
            //// We will order these fields by row value. */
            var orderedFields = this._fields.OrderBy(o => o.RowValue);
            foreach (var field in orderedFields)
            {
                bindingSource.Add(field);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        /// <summary>
        /// Copies the column.
        /// </summary>
        /// <returns>lanleRa.Engine.ColumnBase.</returns>
        public override ColumnBase CopyColumn()
        {
            // The copy constructor copies the settings and the lookup fields as new field objects;
            // the lookup value and the unmapped flag are copied here.
            return new MsCrm2011EntityLookupColumn(this)
            {
                LookupValue = LookupValue,
                UnMapped = UnMapped
            };
        }

        /// <summary>
        /// Get's the current value of the column.
        /// </summary>
        /// <param name="parameter">Processing parameter.</param>
        /// <param name="parameterRow">The current parameter row being processed. </param>
        /// <param name="executer">The remote executer.</param>
        /// <returns>ColumnBase.</returns>
        /// <exception cref="Exception">Thrown when a processing error occurs.</exception>
        public override object GetColumnValue(MapLineParameter parameter, System.Data.DataRow parameterRow,
            IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            // Works on a copy of the column configured on the parameter rather than on this
            // instance, so the run-time values set below stay out of the saved setting; column
            // lookups still go through this.Map.
            var column = new MsCrm2011EntityLookupColumn(parameter.ColumnSetting.Column as MsCrm2011EntityLookupColumn);
            try
            {
                column.Attribute = parameter.TechnicalName;
                column.AttributeType = parameter.TypeString;
                foreach (var field in column.Fields)
                {
                    // Each field is resolved in a fixed order: a source data column wins, then a
                    // value already produced earlier in this row, then on-demand evaluation of an
                    // earlier column. For a field naming source column Code whose row value is 42,
                    // RowValue becomes the string "42".
                    field.ColumnBase = this.Map.FindColumnByName(field.ColumnName);
                    if (field.ColumnBase != null && field.ColumnBase is DataSourceColumn)
                    {
                        // The row is indexed by the field's column name, so the source table must
                        // contain a column of that exact name, or the indexer throws and the error
                        // is rewrapped below.
                        field.RowValue = parameterRow[field.ColumnName].ToString();
                    }
                    else if (processingValues.Any(t => t.Key == field.ColumnName))
                    {
                        field.RowValue = processingValues.First(t => t.Key == field.ColumnName).Value.ToString();
                    }
                    else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == field.ColumnName))
                    {
                        // First throws when no map column has that name, which ends in the
                        // rewrapped exception below.
                        var reference = this.Map.Columns.First(t => t.Name == field.ColumnName);
                        // Only columns earlier in sequence are evaluated. Other lookup columns are
                        // excluded: their GetColumnValue adds nothing to processingValues, so they
                        // could not supply a value here.
                        if (reference.Sequence < this.Sequence && !(reference is MsCrm2011EntityLookupColumn))
                        {
                            reference.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                            if (processingValues.Any(t => t.Key == field.ColumnName))
                            {
                                // Unlike the branch above, the value is stored as is, without
                                // ToString, so RowValue may hold a non-string object such as an
                                // EntityReference.
                                field.RowValue = processingValues.First(t => t.Key == field.ColumnName).Value;
                            }
                        }
                    }
                }
                // Marks only the returned copy as mapped; the configured column keeps its own
                // flag.
                column.UnMapped = false;
                return column;
            }
            catch (Exception ex)
            {
                // Only the original message is kept, prefixed with the parameter name; the
                // original exception type and stack trace are lost.
                throw new Exception(string.Format("Failed to set column {0} to a entity lookup column : {1}", parameter.Name, ex.Message));
            }
        }
        /// <summary>
        /// Validates the import column.
        /// </summary>
        public override void ValidateImportColumn()
        {

        }

        /// <summary>
        /// Validates the column order.
        /// </summary>
        /// <returns>Empty if no errors, error message otherwise.</returns>
        public override string ValidateColumnOrder()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var field in Fields)
            {
                // Trim('_') strips leading and trailing underscores, so a field stored as
                // "_Amount" is checked against column Amount.
                field.ColumnBase = this.Map.FindColumnByName(field.ColumnName.Trim('_'));
                if (field.ColumnBase == null)
                {
                    sb.AppendFormat(
                        "Cannot find referenced field '{0}'. Please check if this field exists in the data source.",
                        field.ColumnName);
                    // A missing column returns this single message at once, while order problems
                    // are collected for every field and appended without a separator.
                    return sb.ToString();
                }
                else if (field.ColumnBase.Sequence > this.Sequence)
                {
                    sb.AppendFormat("Value of field '{0}' is invalid as it is not set until after this rolling column.", field.ColumnBase.Name);
                }
            }
            return sb.ToString();
        }
    }
}
