/*
 * Resolves a column's value to the Id of a CRM record by querying the object named in Entity. Each
 * SalesForceLookupField pairs a map column (SourceField) with a field of that object
 * (TargetField). For every field, ProcessLookup takes the value from the source row, from values
 * other columns already produced for this row, or by evaluating an earlier column on the spot. If
 * that fails and the source is another lookup column, it nests that column's lookup. The equality
 * clauses are joined with "and" and run through the destination connector's Help; the first
 * match's Id is returned. ValidateColumnOrder checks that each referenced column exists and is
 * ordered no later than this one.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using System.Web.Script.Serialization;
using System.Web;
using lanleRa.PelroTec.Connectors.SalesForce.Online;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    [DataContract, Serializable,
      Column("Entity Lookup", true, 6, "fa fa-table", "../../SalesForce/SFLookupColumn")]
    public class SalesForceLookupColumn : ColumnBase
    {
        /// <summary>
        /// Name of the CRM object that the select statement reads Id from.
        /// </summary>
        private string _entity;
        private string _entityColumn;
        /// <summary>
        /// Match conditions for the query, each pairing a source map column with a field of Entity.
        /// </summary>
        private IList<SalesForceLookupField> _fields;

        #region .ctor
        /// <summary>
        /// initializes a new instance
        /// </summary>
        /// <param name="map">The map.</param>
        public SalesForceLookupColumn(Map map)
            : base(map)
        {
            _entity = string.Empty;
            _entityColumn = string.Empty;
            _fields = new List<SalesForceLookupField>();
        }

        public SalesForceLookupColumn()
        {
        }
        #endregion

        [DataMember]
        public string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        [DataMember]
        public string EntityColumn
        {
            get { return _entityColumn; }
            set { _entityColumn = value; }
        }

        [DataMember]
        public virtual IList<SalesForceLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }
        #region overrides
        /// <summary>
        /// Gets a value indicating whether column is a grouping column.
        /// </summary>
        /// <value></value>
        public override bool AllowGroupBy
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the image index.
        /// </summary>
        /// <value>The image index.</value>
        public override int ImageIndex
        {
            get
            {

                return 6;
            }
        }

        public override string GetColumnUrl()
        {
            return "../../SalesForce/SalesForceLookupColumn/" + Id.ToString();
        }
        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }
        /// <summary>
        /// Copies the column.
        /// </summary>
        /// <returns></returns>
        public override ColumnBase CopyColumn()
        {
            // Copies Name, Entity, EntityColumn and the Fields onto an instance created with the
            // parameterless constructor.
            SalesForceLookupColumn result = new SalesForceLookupColumn();
            result.Name = this.Name;
            result.Entity = this.Entity;
            result.EntityColumn = this.EntityColumn;
            result.Fields = this.Fields.Select(f => new SalesForceLookupField(result) { SourceField = f.SourceField, TargetField = f.TargetField, Operator = f.Operator }).ToList<SalesForceLookupField>();
            return result;
        }

        /// <summary>
        /// Gets the column value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="parameterRow">The parameter row.</param>
        /// <param name="executer">The remote interface executer.</param>
        /// <returns></returns>
        public override object GetColumnValue
            (MapLineParameter parameter , DataRow parameterRow, IRemoteInterface executer , IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            // The column value is the matched record's Id, or an empty string when no record
            // matches.
            return this.ProcessLookup(parameterRow, parameter, executer, processingValues, tenantName);
        }

        public override void ValidateImportColumn()
        {

        }

        /// <summary>
        /// Returns an empty string when every field's source exists and its Sequence is not greater
        /// than this column's, so equal sequences pass. Leading and trailing underscores are
        /// trimmed from the source name before the search. A missing source ends the check at once
        /// and returns only that message, while ordering problems for several fields accumulate
        /// into one string.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            StringBuilder result = new StringBuilder();
            foreach (SalesForceLookupField field in this.Fields)
            {
                ColumnBase fieldSource = Map.FindColumnByName(field.SourceField.Trim('_'));
                if (fieldSource == null)
                {
                    result.AppendFormat("Cannot find referenced field '{0}'. Please check if this field exists in the data source."
                        , field.SourceField);
                    return result.ToString();
                }
                if (fieldSource.Sequence > this.Sequence)
                {
                    result.AppendFormat("Value of field '{0}' is invalid as it is not set until after this lookup column."
                        , field.SourceField);
                }
            }
            return result.ToString();
        }
        #endregion


        /// <summary>
        /// Builds one clause per field, in Fields order, then queries the destination connector.
        /// With Entity Account and fields AcctName→Name and Town→BillingCity, the row values X and
        /// Y give "select Id from Account where Name = 'X'  and BillingCity = 'Y' ".
        /// </summary>
        public string ProcessLookup(DataRow parameterRow,
            MapLineParameter parameter, IRemoteInterface executer, 
            IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            // The connector comes from the map's destination and supplies both the value cleaning
            // and the query call.
            SalesForceConnector connector = parameter.MapLine.Map.Destination.Connector as SalesForceConnector;
            System.Text.StringBuilder query = new StringBuilder();
            query.AppendFormat("select Id from {0} where ", Entity);

            int i = 0;

            foreach (SalesForceLookupField field in this.Fields)
            {
                int length = query.Length;
                try
                {
                    // Columns read straight from the data source take their value from the row,
                    // trimmed of surrounding spaces.
                    if (Map.FindColumnByName(field.SourceField) is DataSourceColumn)
                    {
                        string wherePart = parameterRow[field.SourceField].ToString().Trim();
                        // Values pass through connector.Help.RemoveSpecialCharacters before they
                        // go between single quotes. Only the first clause has no " and " prefix.
                        query.AppendFormat("{0}{1} = '{2}' ", i == 0 ? "" : " and ",
                        field.TargetField, connector.Help.RemoveSpecialCharacters(wherePart));

                    }
                    else if (processingValues.Any(t => t.Key == field.SourceField))
                    {
                        // The value was already produced for this row by a column processed
                        // earlier; the first entry with that key is used.
                        string wherePart = processingValues.First(t => t.Key == field.SourceField).Value.ToString();
                        query.AppendFormat("{0}{1} = '{2}' ", i == 0 ? "" : " and ",
                        field.TargetField, connector.Help.RemoveSpecialCharacters(wherePart));
                    }
                    else if (!(Map.FindColumnByName(field.SourceField) is SalesForceLookupColumn) && parameter.MapLine.Parameters.All(t => t.ColumnSetting == null || t.ColumnSetting.ColumnName != field.SourceField)) 
                    {
                        // The source is not a raw column, has no value yet and is not a parameter
                        // of this map line. It is evaluated now only if it comes earlier in
                        // Sequence and is not itself a lookup column. Its result is then read from
                        // processingValues, and if nothing was recorded the field adds no clause.
                        // First throws when no column has that name, which sends control to the
                        // catch.
                        ColumnBase sourceColumn = this.Map.Columns.First (t => t.Name == field.SourceField);
                        if (sourceColumn.Sequence < this.Sequence && !(sourceColumn is SalesForceLookupColumn))
                        {
                            sourceColumn.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                            if (processingValues.Any(t => t.Key == field.SourceField))
                            {
                                string wherePart = processingValues.First(t => t.Key == field.SourceField).Value.ToString();
                                query.AppendFormat("{0}{1} = '{2}' ", i == 0 ? "" : " and ",
                                field.TargetField, connector.Help.RemoveSpecialCharacters(wherePart));
                            }
                            
                        }
                    }
                    else
                    {
                        // Raised when the source is one of this line's parameters but has no value
                        // yet, or is another lookup column; the catch below receives it.
                        throw new Exception(string.Format("Could not determine lookup value for field '{0}'", field.SourceField));
                    }
                }
                catch
                {
                    // Any failure in the try arrives here. If the source is another Entity Lookup
                    // column, its own ProcessLookup runs and the Id it returns becomes the value,
                    // so one lookup can match on another's result. Any other failure is raised
                    // again.
                    if (this.Map.Columns.Any(t => t.Name == field.SourceField && t.TypeDisplayName == "Entity Lookup"))
                    {
                        SalesForceLookupColumn referenceColumn = this.Map.Columns.First(t => t.Name == field.SourceField) as SalesForceLookupColumn;
                        if (referenceColumn != null)
                        {
                            query.AppendFormat("{0}{1} = '{2}' ", i == 0 ? "" : " and ",
                            field.TargetField, connector.Help.RemoveSpecialCharacters(referenceColumn.ProcessLookup(parameterRow, parameter, executer, processingValues, tenantName)));
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
                // i counts clauses written; it only decides whether "
                // and " is prefixed.
                if (query.Length > length)
                {
                    i++;
                }
            }

            if (i == 0)
            {
                throw new Exception(string.Format("SalesForce Lookup Column '{0}' : no lookup condition could be determined", this.Name));
            }

            string errorMessage;
            // Any errorMessage other than an empty string is raised as an exception that names
            // this column.
            QueryResult queryResult = connector.Help.GetQueryResult(query.ToString(), out errorMessage);
            if (errorMessage != string.Empty)
            {
                throw new Exception(string.Format("SalesForce Lookup Column '{0}' : {1}", this.Name, errorMessage));
            }
            
            // No matching record gives an empty string rather than an error.
            if (queryResult.size == 0)
            {
                return string.Empty;
            }
            if (errorMessage != string.Empty)
            {
                throw new Exception(string.Format("SalesForce Lookup Column '{0}' : {1}", this.Name, errorMessage));
            }
            // When several records match, only the first record's Id is returned, formatted with
            // the invariant culture.
            return queryResult.records[0].Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Refills the binding source with the fields sorted by TargetField, so the editor lists
        /// them in target order, not stored order.
        /// </summary>
        public virtual void FillFieldSource(BindingSource source)
        {
            source.Clear();
            foreach (SalesForceLookupField field in Fields.OrderBy(o => o.TargetField))
            {
                source.Add(field);
            }
        }
    }
    /// <summary>
    /// One match condition: the value of the map column named in SourceField must equal TargetField
    /// on the looked-up object.
    /// </summary>
    [DataContract , Serializable]
    public class SalesForceLookupField : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// Owning lookup column; CheckRequired treats a field without one as incomplete.
        /// </summary>
        private SalesForceLookupColumn _sFLookup;
        private string _sourceField;
        private string _targetField;
        private string _operator;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        [DataMember]
        public SalesForceLookupColumn SalesForceLookupColumn
        {
            get { return _sFLookup; }
            set { _sFLookup = value; }
        }

        [DataMember]
        public virtual string SourceField
        {
            get { return _sourceField; }
            set { _sourceField = value; }
        }
        [DataMember]
        public virtual string TargetField
        {
            get { return _targetField; }
            set { _targetField = value; }
        }
        [DataMember]
        public virtual string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public SalesForceLookupField()
        {
        }

        public SalesForceLookupField(SalesForceLookupColumn column)
        {
            _sFLookup = column;
        }

        /// <summary>
        /// Handles the derived setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Starts with blank source and target and "=" as the operator, so CheckRequired stays
            // false until both names are filled in.
            _sourceField = string.Empty;
            _targetField = string.Empty;
            _operator = "=";
        }

        /// <summary>
        /// Checks the required entity values.
        /// </summary>
        /// <returns></returns>
        public override bool CheckRequired()
        {

            // A field is complete only when source, target and operator are non-empty and it
            // belongs to a lookup column.
            return ! string.IsNullOrEmpty(this.SourceField) && 
                ! string.IsNullOrEmpty(this.TargetField) &&
                ! string.IsNullOrEmpty(this.Operator) &&
                this.SalesForceLookupColumn != null;
        }
        
    }
}
