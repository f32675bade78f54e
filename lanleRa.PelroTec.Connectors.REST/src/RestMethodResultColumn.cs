/*
 * Supplies a map column's value by running a configured web service method and reading one JSON
 * path from its result. The method is looked up by name among the destination provider's methods
 * on every access, so only the name is stored. When IsList is set, the result must be a JSON
 * array, and the first element that passes every filter rule supplies the value. Otherwise the
 * result is read as a single object. Each produced value is also recorded in the shared processing
 * values under the column name, where filters of later columns can refer to it.
 */
using lanleRa.PelroTec.Connectors.REST.Helpers;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    [Column("REST Method Result", true, 14, "fa fa-table", "../../Rest/RestMethodResultColumn")]
    [DataContract]
    [Serializable]
    public class RestMethodResultColumn : ColumnBase
    {
        /// <summary>
        /// Key used to find the method in the destination provider's method list. Matching is exact
        /// and case-sensitive.
        /// </summary>
        string _methodName;
        string _selectToken;
        IList<RestMethodResultColumnFilter> _filters;
        bool _isList;
        bool _updateUrl;

        [XmlIgnore]
        public virtual RestMethod RestMethod
        {
            get
            {
                // Casts the map's destination to RestDestination and takes the first method whose
                // name matches. First throws when nothing matches. It is recomputed on each access
                // and excluded from XML, so renaming a method breaks existing columns.
                return ((RestDestination)Map.Destination).RestProvider.ProviderMethods.First(t => t.MethodName == _methodName);
            }
        }


        /// <summary>
        /// Newtonsoft JSON path read from the result object, or from the matching list element, for
        /// example "address.city".
        /// </summary>
        [DataMember]
        public virtual string SelectToken
        {
            get { return _selectToken; }
            set { _selectToken = value; }
        }

        [DataMember]
        public virtual string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        /// <summary>
        /// Rules are combined with AND. An element is chosen only if every rule compares true, and
        /// an empty list makes the first element match.
        /// </summary>
        [DataMember]
        public virtual IList<RestMethodResultColumnFilter> ResultFilters
        {
            get { return _filters; }
            set { _filters = value; }
        }

        /// <summary>
        /// Selects how GetColumnValue parses the result: a JSON array when true, a single JSON
        /// object when false.
        /// </summary>
        [DataMember]
        public virtual bool IsList
        {
            get { return _isList; }
            set { _isList = value; }
        }

        [DataMember]
        public virtual bool UpdateUrl
        {
            get { return _updateUrl; }
            set { _updateUrl = value; }
        }
        #region Default Constructors
        public RestMethodResultColumn() : base()
        {

        }

        public RestMethodResultColumn(Map map) : base(map)
        {

        }
        #endregion

        /// <summary>
        /// The filter list is assigned by reference, so both columns share the same list instance.
        /// </summary>
        public RestMethodResultColumn(RestMethodResultColumn oldColumn)
        {
            Name = oldColumn.Name;
            SelectToken = oldColumn.SelectToken;
            MethodName = oldColumn.MethodName;
            IsList = oldColumn.IsList;
            ResultFilters = oldColumn.ResultFilters;
        }

        /// <summary>
        /// Resets the stored settings to empty defaults before the base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _selectToken = string.Empty;
            _isList = false;
            _filters = new List<RestMethodResultColumnFilter>();
            _updateUrl = false;
            base.HandleDerivedSetup();
        }
        public override bool CheckRequired()
        {
            return base.CheckRequired();
        }

        public override bool AllowGroupBy
        {
            get { return false; }
        }

        public override ColumnBase CopyColumn()
        {
            return new RestMethodResultColumn()
            {
                Name = this.Name,
                SelectToken = this.SelectToken,
                MethodName = this.MethodName,
                IsList = IsList,
                ResultFilters = this.ResultFilters == null ? null : new List<RestMethodResultColumnFilter>(this.ResultFilters)
            };
        }

        /// <summary>
        /// Calls the method on every invocation; nothing is cached between rows. Example: with
        /// result [{"id":1,"name":"A"},{"id":2,"name":"B"}], a filter id = CustId and a row whose
        /// CustId is "2", element 2 matches and SelectToken "name" returns "B". Any failure,
        /// including a non-object array element, is rethrown as a new exception carrying the column
        /// name and the original message.
        /// </summary>
        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            try
            {
                string jsonData = RestHelper.GetJsonMethodResult(RestMethod);

                if (IsList)
                {
                    JArray jsonObjectList = JArray.Parse(jsonData);

                    foreach (JObject obj in jsonObjectList)
                    {
                        bool filterOk = true;

                        foreach (RestMethodResultColumnFilter filter in ResultFilters)
                        {
                            // Left side comes from the element; right side is resolved from the
                            // row, then from earlier processing values, and otherwise used as
                            // literal text.
                            if (!CompareString(GetLeftString(obj, filter.SelectToken), GetRightString(filter.SelectValue, parameterRow, processingValues), filter.FilterOperator))
                                filterOk = false;
                        }

                        if (filterOk)
                        {
                            // Only the first value recorded under this name is kept, so a key that
                            // already exists is left unchanged.
                            if (processingValues.All(t => t.Key != Name))
                                processingValues.Add(new KeyValuePair<string, object>(Name, obj.SelectToken(SelectToken)));

                            // Returns the JToken found by the path, or null when the path matches
                            // nothing in the chosen element.
                            return obj.SelectToken(SelectToken);
                        }
                    }

                    // Reached when the array is empty or no element passes all rules.
                    throw new Exception(string.Format("Failed to find data to match Rest Method column '{0}'", Name));
                }
                else
                {
                    // Parse fails if the result's root is not a JSON object.
                    JObject jsonObject = JObject.Parse(jsonData);
                    if (processingValues.All(t => t.Key != Name))
                        processingValues.Add(new KeyValuePair<string, object>(Name, jsonObject.SelectToken(SelectToken)));

                    return jsonObject.SelectToken(SelectToken);
                }            
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to process Rest method result column '{0}' : {1}  ", Name, ex.Message));
            }
        }

        public override void ValidateImportColumn()
        {

        }

        public override string ValidateColumnOrder()
        {
            return string.Empty;
        }

        public override string GetColumnUrl()
        {
            return "../../Rest/RestMethodResultColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-table";
        }

        #region Internal Methods

        /// <summary>
        /// Exact, case-sensitive string comparison. An operator other than "=" or "!=" makes the
        /// rule always fail.
        /// </summary>
        private bool CompareString(string left, string right, string op)
        {
            switch (op)
            {
                case "=":
                    return left == right;
                case "!=":
                    return left != right;
                default:
                    return false;
            }
        }

        private string GetLeftString(JObject obj, string selectToken)
        {
            // For a JSON number 2 this gives "2"; for a JSON string it gives the text without
            // quotes.
            JToken token = obj.SelectToken(selectToken);
            return token == null ? null : token.ToString();
        }

        /// <summary>
        /// Resolution order matters: a row column with that name wins over an earlier column's
        /// value. For example, "ACTIVE" matches neither, so the literal "ACTIVE" is compared. A
        /// DBNull cell is not null and becomes an empty string.
        /// </summary>
        private string GetRightString(string fieldName, DataRow parameterRow, IList<KeyValuePair<string, object>> processingValues)
        {
            if (parameterRow.Table.Columns.Contains(fieldName) && parameterRow[fieldName] != null)
                return parameterRow[fieldName].ToString();
            else if (processingValues.Any(t => t.Key == fieldName))
            {
                object value = processingValues.First(t => t.Key == fieldName).Value;
                return value == null ? null : value.ToString();
            }

            return fieldName;
        }

        /// <summary>
        /// Refills the binding source with the current filters so a grid can edit them; earlier
        /// items are cleared first.
        /// </summary>
        public virtual void FillFieldSource(BindingSource bindingSource)
        {
            bindingSource.Clear();

            foreach (RestMethodResultColumnFilter filter in _filters)
            {
                bindingSource.Add(filter);
            }
        }
        #endregion
    }
}
