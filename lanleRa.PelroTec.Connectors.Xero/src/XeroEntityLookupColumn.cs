/*
 * A map column that supplies an entity lookup built from a list of fields, each naming another
 * column that provides part of the lookup. GetColumnValue finds each field's column by name. It
 * fills the field's RowValue from the source row, from values already computed for this row, or by
 * evaluating an earlier column that is not a lookup column, and then returns the column itself
 * instead of a plain value. ValidateColumnOrder reports fields whose column comes later in
 * sequence than this one, because their values would not exist yet when this column runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// Xero Entity Lookup Column
    /// </summary>
    [Serializable]
    [DataContract]
    [Column("Entity Lookup", true, 6, "fa fa-table", "../../Xero/XeroEntityLookupColumn")]
    public class XeroEntityLookupColumn : ColumnBase
    {
        /// <summary>
        /// The lookup's input fields; persisted, and walked in order by GetColumnValue and
        /// ValidateColumnOrder.
        /// </summary>
        private IList<XeroEntityLookupField> _fields = new List<XeroEntityLookupField>();
        private string _entity;
        private string _entityName;
        private string _organisation;
        private string _attribute;
        private string _attributeType;
        private Object _lookupValue;
        private bool _unMapped;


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
        /// Run-time state excluded from XML serialization; CopyColumn carries it over, the copy
        /// constructor does not.
        /// </summary>
        [XmlIgnore]
        public virtual Object LookupValue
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

        [DataMember]
        public virtual IList<XeroEntityLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public XeroEntityLookupColumn(Map map)
            : base(map)
        {
            _entity = string.Empty;
            _entityName = string.Empty;
        }

        public XeroEntityLookupColumn()
        {
            _entity = string.Empty;
            _entityName = string.Empty;
        }

        /// <summary>
        /// Overloaded constructure to copy the passed column and the fields to the new column
        /// </summary>
        /// <param name="oldColumn"></param>
        public XeroEntityLookupColumn(XeroEntityLookupColumn oldColumn)
        {
            // Copies the settings and builds new field objects, but each new field shares the
            // original's ColumnBase reference and gets no back-reference or Id from the old field.
            _entity = oldColumn.Entity;
            _entityName = oldColumn.EntityName;
            _organisation = oldColumn.Organisation;
            _attribute = oldColumn.Attribute;
            _attributeType = oldColumn.AttributeType;
            Name = oldColumn.Name;

            _fields = new List<XeroEntityLookupField>();
            foreach (XeroEntityLookupField field in oldColumn.Fields)
            {
                XeroEntityLookupField newField = new XeroEntityLookupField
                {
                    ColumnBase = field.ColumnBase,
                    ColumnName = field.ColumnName,
                    EntityAttribute = field.EntityAttribute,
                    RowValue = field.RowValue,
                    Operator = field.Operator
                };
                _fields.Add(newField);
            }
        }

        public override bool AllowGroupBy => true;

        public override int ImageIndex => 6;

        public override String GetColumnUrl()
        {
            return "../../Xero/XeroEntityLookupColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        /// <summary>
        /// Fill the field bindingsource / static source
        /// </summary>
        /// <param name="bindingSource"></param>
        public virtual void FillFieldSource(BindingSource bindingSource)
        {
            bindingSource.Clear();

            // Fields are ordered by their current RowValue, so the order shown reflects the values
            // from the last evaluation.
            foreach (XeroEntityLookupField field in _fields.OrderBy(o => o.RowValue?.ToString()))
            {
                bindingSource.Add(field);
            }
        }

        /// <summary>
        /// Like the copy constructor, this copy builds new field objects, and it also keeps
        /// LookupValue and UnMapped.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            return
             new XeroEntityLookupColumn
             {
                 Name = Name,
                 Organisation = Organisation,

                 Attribute = Attribute,

                 AttributeType = AttributeType,

                 Entity = Entity,
                 EntityName = EntityName,
                 LookupValue = LookupValue,
                 UnMapped = UnMapped,
                 Fields = new XeroEntityLookupColumn(this).Fields
             };
        }

        public override object GetColumnValue(MapLineParameter parameter, System.Data.DataRow parameterRow, IRemoteInterface executer,
           IList<KeyValuePair<string, Object>> processingValues, string tenantName)
        {
            try
            {
                // The target parameter's technical name and type are stored on the column on every
                // call, so they always describe the last parameter evaluated.
                Attribute = parameter.TechnicalName;
                AttributeType = parameter.TypeString;

                foreach (XeroEntityLookupField field in Fields)
                {
                    // Columns are found again on each call, overwriting any stored ColumnBase, so
                    // renamed or replaced columns are picked up.
                    field.ColumnBase = Map.FindColumnByName(field.ColumnName);

                    if (field.ColumnBase is DataSourceColumn)
                    {
                        // Source columns are read straight from the row by the field's column
                        // name, as text.
                        field.RowValue = parameterRow[field.ColumnName].ToString();
                    }
                    else if (processingValues.Any(t => t.Key == field.ColumnName))
                    {
                        // A value already computed earlier in this row wins; with duplicate keys
                        // the first entry is used.
                        field.RowValue = processingValues.First(t => t.Key == field.ColumnName).Value?.ToString();
                    }
                    else if (parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == field.ColumnName))
                    {
                        // A column mapped on this line but not computed yet has no value for this
                        // row, so none is kept from an earlier one.
                        field.RowValue = null;
                    }
                    else
                    {
                        // Here the column is neither a source column, computed yet, nor mapped on
                        // this line; First throws if no column has that name, and the catch below
                        // wraps the error.
                        var col = Map.Columns.First(t => t.Name == field.ColumnName);
                        // Only columns earlier in sequence are evaluated, and never other lookup
                        // columns, which keeps lookups from evaluating each other; the result is
                        // read back only if that column put a value into processingValues, and
                        // here it keeps its original type instead of text.
                        if (col.Sequence < this.Sequence  && !(col is XeroEntityLookupColumn))
                        {
                            col.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                            if (processingValues.Any(t => t.Key == field.ColumnName))
                            {
                                field.RowValue = processingValues.First(t => t.Key == field.ColumnName).Value;
                            }
                        }
                    }
                }

                UnMapped = false;

                // Returns the column itself so the caller receives the fields together with their
                // resolved values.
                return this;

            }
            catch (Exception e)
            {
                // Any failure is rethrown with the parameter name and the original message only;
                // the original exception is not attached.
                throw new Exception(string.Format("Failed to set column {0} to a entity lookup column : {1}", parameter.Name, e.Message));
            }
        }

        public override void ValidateImportColumn()
        {
        }

        /// <summary>
        /// Check if value is set correctly, using a rolling column
        /// </summary>
        /// <returns></returns>
        public override string ValidateColumnOrder()
        {
            var message = new StringBuilder();

            foreach (XeroEntityLookupField field in Fields)
            {
                // Leading and trailing underscores are trimmed before lookup, so a field naming
                // "_Total_" is checked against the column "Total".
                field.ColumnBase = Map.FindColumnByName(field.ColumnName.Trim('_'));
                if (field.ColumnBase.Sequence > Sequence)
                {
                    message.AppendFormat("Value of field '{0}' is invalid as it is not set until after this rolling column.", field.ColumnBase.Name);
                }
            }
            // An empty string means every field's column comes no later than this column.
            return message.ToString();
        }
    }
}
