/*
 * Written for the build (its setup screen, the field selection screen and XeroDataSourceCondition
 * name it): reads the records of one Xero entity. EntityName names the entity's model type,
 * FieldsString the chosen fields (comma separated; none or an empty first field means all of the
 * entity's own fields) and Conditions the filters, which must all hold. A field is a property of
 * the entity, or Parent_Property for a property of a record the entity holds (Contact_Name of an
 * invoice). Records come from the connector's repository; a condition compares an entity property
 * with its value as that property's type (=, >, <, >=, <=).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using XeroApi;
using XeroApi.Model;

namespace lanleRa.PelroTec.Connectors.Xero
{
    /// <summary>
    /// Schema, preview and full load all go through GetData and differ only in the row limit: 0 for
    /// the schema, PreviewCount (10 after setup) for the preview, and -1 for everything.
    /// </summary>
    [DataSource("Xero Query", true, false, false, "xero_source.png")]
    [DataContract]
    public class XeroQueryDataSource : BulkDataSourceBase
    {
        #region Private Properties

        private string _entityName;
        private string _fieldsString;
        /// <summary>
        /// Starts as an empty list, so FillConditionsSource and GetData can enumerate it before any
        /// conditions are set.
        /// </summary>
        private IList<XeroDataSourceCondition> _conditions = new List<XeroDataSourceCondition>();
        private List<string> _fields;
        private ModelBase _entity;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        [DataMember]
        public virtual string FieldsString
        {
            get { return _fieldsString; }
            set { _fieldsString = value; }
        }

        [DataMember]
        public virtual IList<XeroDataSourceCondition> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>The chosen fields as a list, read from FieldsString until the screen sets it.</summary>
        [XmlIgnore]
        public virtual List<string> Fields
        {
            // Built once on the first read and kept after that, so a later change to FieldsString
            // doesn't reach this list. GetData doesn't read it and splits _fieldsString itself.
            get { return _fields ?? (_fields = CreateFieldsList(_fieldsString)); }
            set { _fields = value; }
        }

        /// <summary>The entity the setup screen built from EntityName.</summary>
        [XmlIgnore]
        public virtual ModelBase Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [XmlIgnore]
        public virtual XeroHelper Helper
        {
            get
            {
                var connector = Connector as XeroConnector;
                return connector != null ? connector.Helper : null;
            }
        }

        [XmlIgnore]
        public virtual Repository Repository
        {
            // GetData reads this only after it has checked that Connector is a XeroConnector, so
            // Helper is non-null there.
            get { return Helper.Repository; }
        }

        public override bool AllowModify { get { return true; } }

        public override bool AllowConnectionClose { get { return true; } }

        public override bool AllowLocal { get { return false; } }

        #endregion

        #region Constructors

        public XeroQueryDataSource()
        {
        }

        public XeroQueryDataSource(Map map)
        {
            Map = map;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the entity, fields and conditions, so CheckRequired fails until an entity is
        /// chosen. _fields and _entity keep whatever they held before.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            base.HandleDerivedSetup();
            PreviewCount = 10;
            _entityName = string.Empty;
            _fieldsString = string.Empty;
            _conditions = new List<XeroDataSourceCondition>();
        }

        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_entityName);
        }

        public virtual string CreateFieldsString(List<string> fields)
        {
            // For example, ["Name", "Contact_Name"] gives "Name,Contact_Name", and a null list
            // gives "".
            return fields == null ? string.Empty : string.Join(",", fields);
        }

        public virtual List<string> CreateFieldsList(string fieldsString)
        {
            // Splitting does no trimming. An empty or null string gives [""], and "Name, Total"
            // gives "Name" and " Total", which matches no property.
            return (fieldsString ?? string.Empty).Split(',').ToList();
        }

        public virtual void FillConditionsSource(BindingSource bindingSource)
        {
            // The source is cleared first so repeated calls don't add conditions twice. It then
            // holds the same condition objects as _conditions.
            bindingSource.Clear();
            foreach (XeroDataSourceCondition condition in _conditions)
            {
                bindingSource.Add(condition);
            }
        }

        public override bool BuildData(out DataTable table)
        {
            table = GetData(-1);
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = GetData(PreviewCount);
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // queryString is ignored. With 0 rows the table has its columns but no records are
            // read.
            table = GetData(0);
            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool RequiredForModify()
        {
            return true;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override string GetDataSourceDetails()
        {
            return _entityName;
        }

        public override string GetDataSourceJson()
        {
            return string.Empty;
        }

        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The entity's records that meet every condition, with the chosen fields as columns: all of
        /// them when rows is negative, the first rows when positive, none (the schema) when 0.
        /// Throws when the connector has no consumer key or certificate stored.
        /// </summary>
        private DataTable GetData(int rows)
        {
            var connector = Connector as XeroConnector;
            if (connector == null || !connector.CheckRequired())
            {
                throw new Exception("The Xero connector has not been set up");
            }
            ModelBase entity = Helper.CreateEntity(_entityName);
            if (entity == null)
            {
                throw new Exception(string.Format("Xero has no entity '{0}'.", _entityName));
            }

            // the entity's own fields, as the field selection screen lists them, then the chosen ones
            var paths = new Dictionary<string, PropertyInfo[]>();
            // The entity's own fields always become columns. This lets a condition name any of
            // them, even one that isn't chosen, because filtering runs before the columns are
            // picked.
            foreach (DataRow property in Helper.GetEntityProperties(entity, true).Rows)
            {
                AddPath(paths, entity.GetType(), property[XeroHelper.ColumnName].ToString());
            }
            // Empty entries are dropped, such as the [""] an empty string gives or the one left by
            // a trailing comma.
            List<string> fields = CreateFieldsList(_fieldsString).Where(f => f != string.Empty).ToList();
            fields.ForEach(f => AddPath(paths, entity.GetType(), f));

            var data = new DataTable();
            foreach (KeyValuePair<string, PropertyInfo[]> path in paths)
            {
                Type type = path.Value.Last().PropertyType;
                // The column takes the last property's type, with Nullable<T> unwrapped to T. Null
                // values are stored as DBNull.
                data.Columns.Add(path.Key, Nullable.GetUnderlyingType(type) ?? type);
            }
            if (rows != 0)
            {
                // Takes the first repository property of a generic type whose first type argument
                // is the entity's type. First throws if there is none. Every record is loaded
                // whatever rows is, and the limit is applied only after filtering.
                PropertyInfo records = Repository.GetType().GetProperties().First(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0] == entity.GetType());
                foreach (ModelBase record in (IEnumerable)records.GetValue(Repository, null))
                {
                    // Values are read in the dictionary's order, the same order in which the
                    // columns were added from it, so each value lands in its own column.
                    data.Rows.Add(paths.Values.Select(p => Value(record, p) ?? DBNull.Value).ToArray());
                }
            }

            // Conditions with no property are skipped. The rest are joined with AND and single
            // quotes are doubled, so Total, >, 100 gives "[Total] > '100'". The DataView compares
            // the quoted text as the column's type, and an empty filter keeps every row.
            var view = new DataView(data)
            {
                RowFilter = string.Join(" AND ", _conditions.Where(c => !string.IsNullOrEmpty(c.EntityProperty))
                    .Select(c => string.Format("[{0}] {1} '{2}'", c.EntityProperty, c.Operator, (c.RowValue ?? string.Empty).Replace("'", "''"))))
            };
            // The output has the chosen fields that resolved to a path, in the order chosen. If
            // none resolved, it has every column. The table is named after the entity type.
            string[] columns = fields.Where(paths.ContainsKey).ToArray();
            DataTable table = view.ToTable(entity.GetType().Name, false, columns.Length > 0 ? columns : data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            // Trimming runs after filtering, so a preview shows the first matches. For example,
            // with rows 10 and 25 matches, index 10 is removed 15 times, which leaves rows 0 to 9.
            while (rows > 0 && table.Rows.Count > rows)
            {
                table.Rows.RemoveAt(rows);
            }
            return table;
        }

        /// <summary>Adds the properties a field reads, when it names a value and not a record or list.</summary>
        private static void AddPath(IDictionary<string, PropertyInfo[]> paths, Type type, string field)
        {
            PropertyInfo property = type.GetProperty(field);
            PropertyInfo[] path = property != null ? new[] { property } : null;
            // Only the first underscore splits, and a leading underscore doesn't. Contact_Name
            // reads Name from the Contact record, while A_B_C looks for a property named B_C on
            // A's type.
            int split = field.IndexOf('_');
            if (path == null && split > 0)
            {
                PropertyInfo parent = type.GetProperty(field.Substring(0, split));
                PropertyInfo child = parent != null && typeof(ModelBase).IsAssignableFrom(parent.PropertyType) ? parent.PropertyType.GetProperty(field.Substring(split + 1)) : null;
                path = child != null ? new[] { parent, child } : null;
            }
            // A field that doesn't resolve, is already present, or ends in a record or a list is
            // skipped without an error.
            if (path != null && !paths.ContainsKey(field) && !typeof(ModelBase).IsAssignableFrom(path.Last().PropertyType) && !typeof(IList).IsAssignableFrom(path.Last().PropertyType))
            {
                paths.Add(field, path);
            }
        }

        private static object Value(object record, PropertyInfo[] path)
        {
            foreach (PropertyInfo property in path)
            {
                // Once a step gives null, the later properties are not read and the result is
                // null, which becomes DBNull in the row.
                record = record == null ? null : property.GetValue(record, null);
            }
            return record;
        }

        #endregion
    }
}
