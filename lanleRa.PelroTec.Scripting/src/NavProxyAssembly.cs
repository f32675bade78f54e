/*
 * Exposes a page web service to a host through remoting calls, with every member working through
 * the lazily built NavPageServiceHelper and the proxy assembly it wraps. The discovery methods
 * turn proxy types into DataTables of fields, parameters, destination lines and option values, and
 * _sequenceNumber numbers their rows. GetData reads records and flattens each entity with its
 * nested arrays into one wide table, one row per innermost line. Send first resolves lookup values
 * through extra service helpers, then deletes, updates or creates each message's entity. Entities
 * that have line arrays go through a chain of Update calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using lanleRa.PelroTec.Connectors.Nav;
using System.Text.RegularExpressions;
using System.Data;

namespace lanleRa.PelroTec.Scripting
{
    /// <summary>
    /// Deriving from MarshalByRefObject means a caller in another application domain works on this
    /// instance through a proxy, and the lease override below controls how long that instance
    /// lives.
    /// </summary>
    [Serializable]
    public class NavProxyAssembly : MarshalByRefObject, RemoteLoader.IRemoteInterface
    {
        /// <summary>
        /// Passed unchanged to the proxy build and to every helper created here; its meaning is
        /// decided inside those calls.
        /// </summary>
        private int _authtype;
        private string _serviceName;
        private string _url;
        private bool _useCredentials;
        private string _domain;
        private string _username;
        private string _password;
        private NavPageServiceHelper _navPageServiceHelper;
        private Assembly _navPageReference;
        /// <summary>
        /// Shared row counter for GetDestinationLines and the GetLineParameters methods; each of
        /// them resets it before use, so concurrent calls on one instance would interleave numbers.
        /// </summary>
        private int _sequenceNumber;
        /// <summary>
        /// Handed to the main helper only; helpers built for lookups always get 1 instead.
        /// </summary>
        private int _proxyType;
        private bool _useNtlm;

        public NavPageServiceHelper NavPageServiceHelper
        {
            // The first read builds the helper, and its first argument reads NavPageReference, so
            // the service description is fetched and compiled at that moment; any member that
            // touches this property can therefore be the one that does network work or throws.
            get
            {
                if (_navPageServiceHelper == null)
                {
                    // The helper is cached for the life of the instance; the settings fields are
                    // written only in the constructor, so it never needs rebuilding.
                    _navPageServiceHelper = new NavPageServiceHelper(this.NavPageReference, _authtype, _serviceName, _url, _useCredentials,_useNtlm, _domain, _username, _password, _proxyType);
                }
                return _navPageServiceHelper;
            }
        }

        public Assembly NavPageReference
        {
            // Built once per instance from _url with the stored credentials; 5000 is passed
            // through as it stands.
            get
            {
                if (_navPageReference == null)
                {
                    _navPageReference = NavPageDynamicWebReference.BuildAssemblyFromWSDL(new Uri(_url), _authtype, _useCredentials, _useNtlm, _domain, _username, _password, 5000);
                }
                return _navPageReference;
            }
        }

        // Needs authtype as Ntlm or Basic and service name so we can get the correct instance
        // back from the web service.
        public NavProxyAssembly(int authtype, string serviceName, string url, bool useCredentials, bool useNtlm, string domain, string username, string password, int proxyType)
        {
            // Only stores settings; no service call happens until NavPageServiceHelper or
            // NavPageReference is read for the first time.
            _authtype = authtype;
            _serviceName = serviceName;
            _url = url;
            _useCredentials = useCredentials;
            _useNtlm = useNtlm;
            _domain = domain;
            _username = username;
            _password = password;
            _proxyType = proxyType;
        }

        /// <summary>
        /// Cache of helpers for header lookups keyed by lookup URL, so several messages in one
        /// Send, or several Send calls, that use the same lookup service reuse one generated proxy.
        /// </summary>
        IList<KeyValuePair<string, NavPageServiceHelper>> _helpers = new List<KeyValuePair<string, NavPageServiceHelper>>();

        /// <summary>
        /// Lists the names of the helper's FieldsType enum, one row each, with No holding the
        /// name's position in that list rather than the enum's numeric value.
        /// </summary>
        public DataTable GetMethodFields()
        {
            var dt = new DataTable("Fields");
            dt.Columns.Add("Name");
            dt.Columns.Add("No");
            int i = 0;
            // GetEnumNames returns the names in the order of their underlying values, so No is 0,
            // 1, 2 in that order.
            foreach (var value in this.NavPageServiceHelper.FieldsType.GetEnumNames())
            {
                dt.Rows.Add(value, i);
                i++;
            }
            return dt;
        }

        /// <summary>
        /// Describes the parameters of the read method or of the create and update methods, so a
        /// caller can map source columns to them.
        /// </summary>
        public DataTable GetMethodRequiredParams(int methodType)
        {
            var dt = new DataTable("Fields");
            dt.Columns.Add("Name");
            dt.Columns.Add("Type");
            dt.Columns.Add("No");
            int i = 0;
            IList<ParameterInfo> parameters;
            // Only 0 selects the read parameters; every other value, including negatives, selects
            // the create and update list.
            if (methodType == 0)
            {
                parameters = this.NavPageServiceHelper.ReadParamater;
            }
            else
            {
                parameters = this.NavPageServiceHelper.CreateUpdateParamater;
            }
            foreach (var parameter in parameters)
            {
                dt.Rows.Add(parameter.Name, parameter.ParameterType, i);
                i++;
            }
            return dt;
        }

        /// <summary>
        /// This returns the results of a read multiple based upon the filters sent in.
        /// The Fields array is the list of fields we need to return in our results set.
        /// </summary>
        /// <param name="filterFields"></param>
        /// <param name="company"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable GetData(IList<KeyValuePair<string, string>> filterFields,string company, IList<KeyValuePair<string, string>> parameters)
        {
            // Each key and value pair becomes one service filter, for example ("No", "1000..2000")
            // passed to CreateFilter as given; an empty list reads without filters.
            ArrayList filter = new ArrayList();
            foreach (var field in filterFields)
            {
                filter.Add(this.NavPageServiceHelper.CreateFilter(field.Key, field.Value));
            }
            // Values go in the order of the parameters list, not in the order of the method
            // signature, so callers must send them in signature order.
            object[] parms = new object[parameters.Count];
            int ctr = 0;
            foreach (var pair in parameters)
            {
                // First throws InvalidOperationException when a name matches no read parameter, so
                // an unknown parameter name fails the whole read.
                var param = this.NavPageServiceHelper.ReadParamater.First(x => x.Name == pair.Key);
                parms[ctr] = CheckColumnType(param.ParameterType, pair.Value);
                ctr++;
            }
            object entities = this.NavPageServiceHelper.ReadMultiple(filter, company, parms);

            // An empty result has no values to flatten, so the columns are taken from the element
            // type instead and the caller still gets a table with the expected columns.
            if (entities.GetType().IsArray && ((Array)entities).Length == 0)
            {
                return GetDataSchema(filterFields, company, parameters);
            }
            
            return BuildDataTableFromObject(entities,false);
        }

        //Create a schema for the object based upon the results of a vaild query
        public DataTable GetDataSchema(IList<KeyValuePair<string, string>> filterFields, string company, IList<KeyValuePair<string, string>> parameters)
        {
            // Runs the same read as GetData, because the element type is taken from the runtime
            // type of the returned array.
            ArrayList filter = new ArrayList();
            foreach (var field in filterFields)
            {
                filter.Add(this.NavPageServiceHelper.CreateFilter(field.Key, field.Value));
            }
            object[] parms = new object[parameters.Count];
            int ctr = 0;
            foreach (var pair in parameters)
            {
                var param = this.NavPageServiceHelper.ReadParamater.First(x => x.Name == pair.Key);
                parms[ctr] = CheckColumnType(param.ParameterType, pair.Value);
                ctr++;
            }
            object entities = this.NavPageServiceHelper.ReadMultiple(filter, company, parms);

            var dt = new DataTable();
            // A non-array result leaves the table with no name and no columns.
            if (entities.GetType().IsArray)
            {
                Type classType = entities.GetType().GetElementType();
                dt.TableName = classType.FullName;
                foreach (var prop in classType.GetProperties())
                {
                    // Value-type and string properties become columns named after the property,
                    // with the property name kept as the column's parent.
                    if (prop.PropertyType.IsPrimitive || prop.PropertyType.IsValueType || prop.PropertyType == typeof(string))
                    {
                        string err;
                        dt.Columns.Add(CreateDataColumn(prop.Name, prop.Name, prop.PropertyType, out err));
                    }
                    else if (prop.PropertyType.IsArray)
                    {
                        // Array properties add their element's fields as prefixed columns, so a
                        // header with SalesLines gains columns such as SalesLines_Quantity.
                        Type arrayType = prop.PropertyType.GetElementType();
                        AddChildrenToSchema(dt, prop.Name,arrayType);
                    }
                }
            }
            return dt;
        }

        private void AddChildrenToSchema(DataTable dt, string headerName, Type objectType)
        {
            // Columns are named headerName_Property; a deeper array uses its own property name as
            // the prefix rather than the full path, so two levels give SalesLines_Quantity and
            // Dimensions_Code.
            foreach (var prop in objectType.GetProperties())
            {
                if (prop.PropertyType.IsPrimitive || prop.PropertyType.IsValueType || prop.PropertyType == typeof(string))
                {
                    string err;
                    dt.Columns.Add(CreateDataColumn(headerName + "_" + prop.Name, prop.Name, prop.PropertyType, out err));
                }
                else if (prop.PropertyType.IsArray)
                {
                    Type arrayType = prop.PropertyType.GetElementType();
                    AddChildrenToSchema(dt, prop.Name, arrayType);
                }
            }
        }

        private DataTable BuildDataTableFromObject(object returnClass,bool returnObject)
        {
            // Turns a service result into a table named Data: core-library values become one
            // column, enums one column, and proxy entities are flattened into one row per
            // innermost line.
            DataTable returnTable = new DataTable("Data");
            string error;
            // A full name without an assembly resolves here only for types the runtime finds by
            // name alone, such as String or Int32[]; generated proxy types give null and fall to
            // the enum or flattening branches.
            Type simpleType = Type.GetType(returnClass.GetType().FullName);
            if (simpleType != null)
            {
                if (simpleType.IsArray)
                {
                    // The column is named after the element type without the brackets, so a
                    // String[] result becomes a column String with one row per element.
                    returnTable.Columns.Add(simpleType.Name.Replace("[]", string.Empty));
                    foreach (var value in (Array)returnClass)
                    {
                        returnTable.Rows.Add(value);
                    }
                    
                }
                else
                {
                    // When returnObject is false, a single string result yields null instead of a
                    // table; GetData always passes false.
                    if (!returnObject && simpleType == typeof(string))
                    {
                        return null;
                    }
                    returnTable.Columns.Add(simpleType.Name);
                    returnTable.Rows.Add(returnClass);
                }
            }
            else if (returnClass.GetType().IsEnum)
            {
                returnTable.Columns.Add(returnClass.GetType().Name);
                returnTable.Rows.Add(returnClass);
            }
            else
            {
                // Nested entities are flattened by AddMainObjectTable, whose rows are detached
                // until they are added here.
                foreach (var row in AddMainObjectTable(returnTable, returnClass, out error))
                {
                    returnTable.Rows.Add(row);
                }                
            }

            var strWriter = new System.IO.StringWriter();
            returnTable.WriteXml(strWriter, XmlWriteMode.WriteSchema);
            return returnTable;
        }

        //Add the Main entity fields
        private IList<DataRow> AddMainObjectTable(DataTable table, object o,out string error)
        {
            IList<DataRow> rows = new List<DataRow>();
            // The seed is one blank row; each top-level element starts from a copy of it, so every
            // entity begins with empty values.
            DataRow row = table.NewRow();
            rows.Add(row);
            // A non-array input is not expanded: the caller gets the single blank row back.
            if (o.GetType().IsArray)
            {
                IList<DataRow> returnRows = new List<DataRow>();
                foreach (object value in (Array)o)
                {
                    IList<DataRow> myRows = new List<DataRow>();
                    // Copies every current column of the seed rows, so the element's rows start
                    // with whatever the seed holds.
                    foreach (var myRow in rows)
                    {
                        var newRow = table.NewRow();
                            foreach (DataColumn col in myRow.Table.Columns)
                            {
                                newRow[col.ColumnName] = myRow[col.ColumnName];
                            }
                        myRows.Add(newRow);
                    }
                    foreach (PropertyInfo pInfo in value.GetType().GetProperties())
                    {
                        // Simple properties are written to every current row of this element with
                        // no prefix, so header fields repeat on each of its line rows.
                        if (pInfo.PropertyType.IsPrimitive || pInfo.PropertyType.IsValueType || pInfo.PropertyType == typeof(string))
                        {
                            AddFieldValue(table, o, "", pInfo.Name, pInfo.PropertyType, pInfo.GetValue(value, null),myRows, out error, false);
                        }
                        else
                        {
                            object subValue = pInfo.GetValue(value, null);
                            if (subValue != null)
                            {
                                // The header path is the array's full type name and the property
                                // name joined by semicolons; for an array of complex elements the
                                // property name is repeated, for example
                                // Ns.Order[];SalesLines;SalesLines.
                                string headerName = o.GetType().FullName + ";" + pInfo.Name;
                                if (subValue.GetType().IsArray)
                                {
                                    Type elementType = subValue.GetType().GetElementType();
                                    if (!(elementType.IsPrimitive || elementType.IsValueType || elementType == typeof(string)))
                                    {
                                        headerName = headerName + ";" + pInfo.Name;
                                    }
                                }
                                // The call returns a new list, because each element of a nested
                                // array turns every incoming row into one row per element.
                                myRows = AddSubClassToDataTable(table, headerName, subValue, value.GetType().FullName,myRows, out error);
                            }
                        }
                    }
                    foreach (var myRow in myRows)
                    {
                        // Rows from all top-level elements are collected in order, so the table
                        // lists entity one's rows before entity two's.
                        returnRows.Add(myRow);
                    }
                }
                error = string.Empty;
                return returnRows;
            }
            error = string.Empty;
            return rows;

        }

        /// <summary>
        /// Expands rows for a nested value: for an array, every incoming row is copied once per
        /// element and filled, so three lines on two incoming rows give six rows; for a single
        /// object the rows are copied once and filled.
        /// </summary>
        private IList<DataRow> AddSubClassToDataTable(DataTable table, string headerName, object o, string headerType, IList<DataRow> rows, out string error)
        {
            IList<DataRow> tempRows;
            var returnRows = new List<DataRow>();
            error = string.Empty;
            
            int ctr = 0;
            if (o.GetType().IsArray)
            {
                // An empty array returns the incoming rows untouched, so a header with no lines
                // keeps exactly one row; for example orders with 3 and 0 lines give 3 + 1 = 4
                // rows.
                if (((Array)o).Length == 0)
                {
                    return rows;
                }
                foreach (object value in (Array)o)
                {
                    tempRows = new List<DataRow>();
                    foreach (var prevRow in rows)
                    {
                        var newRow = table.NewRow();
                        // Each copy takes all current columns of the previous row, so values
                        // filled at higher levels carry down into every line row.
                        foreach (DataColumn col in prevRow.Table.Columns)
                        {
                            newRow[col.ColumnName] = prevRow[col.ColumnName];
                        }
                        tempRows.Add(newRow);
                    }
                    //This is a simple data element
                    if (value.GetType().IsPrimitive || value.GetType().IsValueType || value is string)
                    {
                        // For arrays of simple values, the column name is the last segment of the
                        // path, so Ns.Order[];Tags gives the element name Tags.
                        string columnName = headerName.Substring(headerName.LastIndexOf(";") + 1);

                        // Here headerName is passed as the column parent and as the prefix, so the
                        // column header becomes the full path followed by an underscore and the
                        // last segment.
                        AddFieldValue(table, headerName, headerName, columnName, value.GetType(), value, tempRows, out error, true);

                    }
                    else
                    {
                        foreach (PropertyInfo pInfo in value.GetType().GetProperties())
                        {
                            if (pInfo.PropertyType.IsPrimitive || pInfo.PropertyType.IsValueType || pInfo.PropertyType == typeof(string))
                            {
                                // Only the last path segment is used as the prefix, so
                                // Ns.Order[];SalesLines;SalesLines gives columns such as
                                // SalesLines_Quantity.
                                string[] parts = headerName.Split(';');
                                string tempHeader = parts[parts.Length - 1];
                                AddFieldValue(table, value, tempHeader, pInfo.Name, pInfo.PropertyType, pInfo.GetValue(value, null), tempRows, out error, true);
                            }
                            else
                            {
                                object newObject = pInfo.GetValue(value, null);
                                if (newObject != null)
                                {
                                    // The child path extends the current one; an array child
                                    // repeats its own property name so its elements again take
                                    // that name as their last segment.
                                    string tempHeaderName = pInfo.Name;
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        tempHeaderName = headerName + ";" + pInfo.Name;
                                    }
                                    if (newObject.GetType().IsArray)
                                    {
                                        tempHeaderName = string.Format("{0};{1}", pInfo.Name,pInfo.Name);
                                        if (!string.IsNullOrEmpty(headerName))
                                        {
                                            tempHeaderName = headerName + ";" + string.Format("{0};{1}", pInfo.Name, pInfo.Name);
                                        }
                                    }
                                    // The returned rows replace the current copies, so the next
                                    // property of this element writes into the rows already
                                    // expanded by the deeper array.
                                    tempRows = AddSubClassToDataTable(table, tempHeaderName, newObject, headerType + ";" + value.GetType().FullName,tempRows, out error);
                                }
                            }
                        }
                    }
                    foreach (var myRow in tempRows)
                    {
                        returnRows.Add(myRow);
                    }
                    // ctr counts processed elements but does not feed any result.
                    ctr++;
                }
            }
            else
            {
                tempRows = new List<DataRow>();
                // A single nested object does not multiply rows; the incoming rows are copied once
                // and extended with its fields.
                foreach (var prevRow in rows)
                {
                    DataRow newRow = table.NewRow();
                    foreach (DataColumn col in prevRow.Table.Columns)
                    {
                        newRow[col.ColumnName] = prevRow[col.ColumnName];
                    }
                    tempRows.Add(newRow);
                }
                foreach (PropertyInfo pInfo in o.GetType().GetProperties())
                {
                    if (pInfo.PropertyType.IsPrimitive || pInfo.PropertyType.IsValueType || pInfo.PropertyType == typeof(string))
                    {
                        // Unlike array elements, a single object's fields use the whole header
                        // path as their prefix.
                        AddFieldValue(table, o, headerName, pInfo.Name, pInfo.PropertyType, pInfo.GetValue(o, null), tempRows, out error,true);
                    }
                    else
                    {
                        object newObject = pInfo.GetValue(o, null);
                        if (newObject != null)
                        {
                            string tempHeaderName = pInfo.Name;
                            if (!string.IsNullOrEmpty(headerName))
                            {
                                tempHeaderName = headerName + ";" + pInfo.Name;
                            }
                            if (newObject.GetType().IsArray)
                            {
                                // The property name is repeated only for arrays of complex
                                // elements, matching the path rule used in AddMainObjectTable.
                                Type elementType = newObject.GetType().GetElementType();
                                if (!(elementType.IsPrimitive || elementType.IsValueType || elementType == typeof(string)))
                                {
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        tempHeaderName = string.Format("{0};{1};{2}", headerName,pInfo.Name, pInfo.Name);
                                    }
                                    else
                                    {
                                        tempHeaderName = string.Format("{0};{1}", pInfo.Name,pInfo.Name);
                                    }
                                }
                            }
                            // headerType grows with each level's type name but only travels down
                            // through the calls.
                            tempRows = AddSubClassToDataTable(table,tempHeaderName,newObject,headerType + ";" + o.GetType().FullName, tempRows, out error);
                        }
                    }
                }
                foreach (var row in tempRows)
                {
                    returnRows.Add(row);
                }
                ctr++;
            }
            return returnRows;
        }

        private void AddFieldValue(DataTable table, object objectName, string headerName, string elementName, Type elementType, object elementValue, IList<DataRow> rows, out string error,bool isSub)
        {
            string columnName;
            // Top-level fields use the property name as the column, for example Amount; nested
            // fields use prefix_name, for example SalesLines_Quantity.
            string columnHeader = isSub ? string.Format("{0}_{1}", headerName, elementName) : elementName;
            if (!table.Columns.Contains(columnHeader))
            {
                try
                {
                    // The parent extended property records which object created the column; later
                    // calls compare it to tell same-named fields of different objects apart.
                    table.Columns.Add(CreateDataColumn(columnHeader, objectName.ToString(), elementType, out error));
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }
                try
                {
                    foreach (var row in rows)
                    {
                        // The value is written to every row in the list, so one field value fills
                        // all rows that share this object.
                        if (elementValue == null)
                        {
                            row[columnHeader] = DBNull.Value;
                        }
                        else
                            if (elementType == typeof(DateTime))
                            {
                                // DateTime.MinValue (1/1/0001) is stored as 1900-01-01, so empty
                                // service dates arrive as 1900-01-01.
                                if (Convert.ToDateTime(elementValue) == new DateTime(1, 1, 1))
                                {
                                    row[columnHeader] = new DateTime(1900, 1, 1);
                                }
                                else
                                {
                                    row[columnHeader] = elementValue;
                                }
                            }
                            else
                            {
                                row[columnHeader] = elementValue;
                            }
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }

                error = string.Empty;
                return;
            }

            var parentColumns = new List<DataColumn>();
            var containsColumnName = false;
            // Collects the columns whose parent matches this object's text, stopping as soon as
            // the exact column header is found among them.
            foreach (DataColumn col in table.Columns)
            {
                // Every column built by CreateDataColumn carries a parent entry, which this
                // comparison relies on.
                if (col.ExtendedProperties["parent"].ToString() == objectName.ToString())
                {
                    parentColumns.Add(col);
                    if (col.ColumnName == columnHeader)
                    {
                        containsColumnName = true;
                        break;
                    }
                }
            }
            // The column exists and belongs to this object, so the rows are filled with the same
            // null and date handling as a new column.
            if (containsColumnName)
            {
                try
                {
                    foreach (var row in rows)
                    {
                        if (elementValue == null)
                        {
                            row[columnHeader] = DBNull.Value;
                        }
                        else
                            if (elementType == typeof(DateTime))
                            {
                                if (Convert.ToDateTime(elementValue) == new DateTime(1, 1, 1))
                                {
                                    row[columnHeader] = new DateTime(1900, 1, 1);
                                }
                                else
                                {
                                    row[columnHeader] = elementValue;
                                }
                            }
                            else
                            {
                                row[columnHeader] = elementValue;
                            }
                    }
                    error = string.Empty;
                }
                catch(Exception ex)
                {
                    error = ex.Message;
                }
                
            }
            else
            {
                //See if the alternate header exists
                int suffix = 1;
                // The name is taken by another object's column, so suffixed names are tried,
                // starting with Amount__1, then Amount__2 and so on, until one belongs to this
                // object or is free.
                columnName = columnHeader + "__" + suffix;
                while (table.Columns.Contains(columnName))
                {
                    // A suffixed column owned by this object is reused, so repeated calls for the
                    // same object write to the same column.
                    if (parentColumns.Where(c => c.ColumnName == columnName).Count() > 0)
                    {
                        foreach (var row in rows)
                        {
                            row[columnName] = elementValue;
                        }
                        error = string.Empty;
                        return;
                    }
                    suffix++;
                    // After the first try the candidate is built from elementName rather than
                    // columnHeader.
                    columnName = elementName + "__" + suffix;
                }

                //If we got to here then we can just add a new column as we don't have another column
                //for this property
                table.Columns.Add(CreateDataColumn(columnName, objectName.ToString(), elementType, out error));
                // A free suffix becomes a new column whose parent is this object, and every
                // row is filled with the raw value, without the date mapping used above.
                foreach (var row in rows)
                {
                    row[columnName] = elementValue;
                }
                error = string.Empty;
            }
        }

        private DataColumn CreateDataColumn(string name, string objectName, Type o, out string error)
        {
            try
            {
                // Each column records its parent and a systemField flag of false in its extended
                // properties, and always allows null so missing values can be DBNull.
                var returnColumn = new DataColumn(name);
                returnColumn.ExtendedProperties.Add("parent", objectName);
                // The column type comes from GetFieldType, so enums are stored as their text and
                // nullable types as their underlying type.
                returnColumn.DataType = GetFieldType(o);
                returnColumn.AllowDBNull = true;
                returnColumn.ExtendedProperties.Add("systemField", false);
                error = string.Empty;
                return returnColumn;
            }
            catch (Exception ex)
            {
                // On failure the error text is set and null is returned instead of a column.
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Maps a property type to a column type: an enum gives String, Nullable&lt;int&gt; gives
        /// Int32, a nullable enum gives String, and anything else is kept as is.
        /// </summary>
        private Type GetFieldType(Type o)
        {
            if(o.IsEnum)
            {
                return typeof(string);
            }
            else if (o.FullName.StartsWith("System.Nullable"))
            {
                if (Nullable.GetUnderlyingType(o).IsEnum)
                {
                    return typeof(string);
                }
                return Nullable.GetUnderlyingType(o);
            }


            return o;
        }

        //Used to get fields for delete specification
        public DataTable GetTypeFields(string type)
        {
            // One row per field that the helper reports for the named type, with the field type as
            // text; used to list the fields for a delete setup.
            var dt = new DataTable("Fields");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("FieldType");
            var info = this.NavPageServiceHelper.GetFields(type);
            foreach (NavPageFieldInfo fieldInfo in info)
            {
                dt.Rows.Add(fieldInfo.Field, fieldInfo.FieldType);
            }
            return dt;
        }


        public DataTable GetDestinationLines()
        {

            // Numbering starts at 1 on every call, so the same service always gives the same
            // sequence numbers.
            _sequenceNumber = 1;
            var lines = new DataTable("DestinationLines");
            lines.Columns.Add("DisplayName");
            lines.Columns.Add("TechnicalName");
            lines.Columns.Add("HeaderProperty");
            lines.Columns.Add("HeaderLine");
            lines.Columns.Add("SequenceNumber");
            lines.Columns.Add("IsMainLine");
            lines.Columns.Add("IsDelete");

            // The display name drops underscores and then spaces each capital: Sales_Order becomes
            // SalesOrder and then Sales Order, while a run of capitals such as VATEntry becomes V
            // A T Entry.
            string mainDisplay = this.NavPageServiceHelper.ObjectType.Name.Replace("_", string.Empty);
            mainDisplay = Regex.Replace(mainDisplay, "([A-Z])", " $1", RegexOptions.Compiled).Trim();

            // The main line has empty HeaderProperty and HeaderLine and is flagged as main and not
            // a delete.
            lines.Rows.Add(mainDisplay, this.NavPageServiceHelper.ObjectType.Name, "", "", _sequenceNumber, true, false);
            _sequenceNumber++;
            // Line rows are added before delete rows, so with two line arrays the main line is 1,
            // the lines are 2 and 3 and the main delete is 4.
            AddArrayLines(lines, this.NavPageServiceHelper.ObjectType, this.NavPageServiceHelper.ObjectType.Name);
            AddDeleteLines(lines, this.NavPageServiceHelper.ObjectType.Name, mainDisplay);
            return lines;
        }

        private void AddArrayLines(DataTable lines, Type objectType, string headerLine)
        {
            // Only the entity's own array properties are checked, one level deep; arrays inside
            // line types are not listed.
            foreach (PropertyInfo pInfo in objectType.GetProperties())
            {
                if (pInfo.PropertyType.IsArray)
                {
                    Type elementType = pInfo.PropertyType.GetElementType();
                    // Arrays whose element type is not among the service types are skipped.
                    if (this.NavPageServiceHelper.AllServiceTypes.Contains(elementType))
                    {
                        string displayName = elementType.Name.Replace("_", string.Empty);
                        displayName = Regex.Replace(displayName, "([A-Z])", " $1", RegexOptions.Compiled).Trim();
                        // HeaderProperty holds the entity property holding the array and
                        // HeaderLine the main type name, which Send later uses to attach lines.
                        lines.Rows.Add(displayName, elementType.Name, pInfo.Name, headerLine, _sequenceNumber, false, false);
                        _sequenceNumber++;
                    }
                }
            }
        }
      
        //Add the Delete methods to the lines
        private void AddDeleteLines(DataTable lines, string mainTechnical, string mainDisplay)
        {
            //Add simple delete using only the keys that come from the incoming table
            if (this.NavPageServiceHelper.DeleteMethod != null)
            {
                // A main delete line exists only when the helper has a delete method, and it is
                // flagged as both main and delete.
                lines.Rows.Add("Delete " + mainDisplay, "Delete_" + mainTechnical, "", "", _sequenceNumber, true, true);
            }
            // The counter moves on even without a delete method, so numbers stay the same: with
            // two line arrays and no delete method the additional deletes still start at 5.
            _sequenceNumber++;

            //Add the rest of the deletes based upon the line name they are defined in
            foreach (var deleteInfo in this.NavPageServiceHelper.AdditionalDeleteList)
            {
                // Additional delete methods get the same spacing rule as the other display names.
                string displayName = deleteInfo.Name.Replace("_", string.Empty);
                displayName = Regex.Replace(displayName, "([A-Z])", " $1", RegexOptions.Compiled).Trim();
                lines.Rows.Add(displayName, deleteInfo.Name, "", "", _sequenceNumber, false, true);
                _sequenceNumber++;
            }
        }

        /// <summary>
        /// Lists the inputs of one destination line: its fields for a normal line, the delete
        /// method's parameters for a main delete, or the named additional delete's parameters
        /// otherwise.
        /// </summary>
        public DataTable GetLineParameters(string lineTechnicalName, string technicalValues)
        {
            var lines = new DataTable("Parameters");
            lines.Columns.Add("DisplayName");
            lines.Columns.Add("TechnicalName");
            lines.Columns.Add("PropertyType");
            lines.Columns.Add("SequenceNumber");
            _sequenceNumber = 0;
            // technicalValues must split into at least four semicolon parts, or the index throws;
            // part 3 is read as the delete flag and part 2 as the main-line flag.
            string[] parts = technicalValues.Split(';');
            //isDelete is false
            if (parts[3] == "False")
            {
                foreach (NavPageFieldInfo info in this.NavPageServiceHelper.GetFields(lineTechnicalName))
                {
                    // Field display names only swap underscores for spaces, so Sell_to_Customer_No
                    // shows as Sell to Customer No.
                    lines.Rows.Add(info.Field.Replace("_", " "), info.Field, info.FieldType.ToString(), _sequenceNumber);
                    _sequenceNumber++;
                }
            }
            //isDelete is true and the type is simple delete
            else if (parts[2] == "True")
            {
                // The main delete's parameters are listed under their own names with full type
                // names, numbered from 0.
                foreach (var pInfo in this.NavPageServiceHelper.DeleteMethod.GetParameters())
                {
                    lines.Rows.Add(pInfo.Name, pInfo.Name, pInfo.ParameterType.FullName, _sequenceNumber);
                    _sequenceNumber++;
                }
            }
            //isDelete is true and the type is delete from line
            else
            {
                //Get the latest version of the method
                foreach (var pInfo in this.NavPageServiceHelper.AdditionalDeleteList.First(x => x.Name == lineTechnicalName).GetParameters())
                {
                    // First throws when no additional delete has this technical name, so the name
                    // must come from GetDestinationLines.
                    string displayName = pInfo.Name.Replace("_", string.Empty);
                    displayName = Regex.Replace(displayName, "([A-Z])", " $1", RegexOptions.Compiled).Trim(); ;
                    lines.Rows.Add(displayName, pInfo.Name, pInfo.ParameterType.FullName, _sequenceNumber);
                    _sequenceNumber++;
                }
            }
            return lines;
        }

        /// <summary>
        /// Works like GetLineParameters but numbers from startSequence and also returns the allowed
        /// values of option fields in a second table.
        /// </summary>
        public DataSet GetLineParametersWithOptions(string lineTechnicalName, string technicalValues, int startSequence)
        {
            var ds = new DataSet("AllData");

            var lines = new DataTable("Parameters");
            lines.Columns.Add("DisplayName");
            lines.Columns.Add("TechnicalName");
            lines.Columns.Add("PropertyType");
            lines.Columns.Add("SequenceNumber");

            var options = new DataTable("ParameterOptions");
            options.Columns.Add("FieldName");
            options.Columns.Add("Option");

            _sequenceNumber = startSequence;
            string[] parts = technicalValues.Split(';');
            //isDelete is false
            if (parts[3] == "False")
            {
                foreach (NavPageFieldInfo info in this.NavPageServiceHelper.GetFields(lineTechnicalName))
                {
                    lines.Rows.Add(info.Field.Replace("_", " "), info.Field, info.FieldType.ToString(), _sequenceNumber);
                    // Only OptionFieldInfo fields add rows to the ParameterOptions table; other
                    // fields add only a parameter row.
                    if (info is OptionFieldInfo)
                    {
                        AddFieldOptions(info, options);
                    }
                    _sequenceNumber++;
                }
            }
            //isDelete is true and the type is simple delete
            else if (parts[2] == "True")
            {
                foreach (var pInfo in this.NavPageServiceHelper.DeleteMethod.GetParameters())
                {
                    lines.Rows.Add(pInfo.Name, pInfo.Name, pInfo.ParameterType.FullName, _sequenceNumber);
                    _sequenceNumber++;
                }
            }
            //isDelete is true and the type is delete from line
            else
            {
                //Get the latest version of the method
                foreach (var pInfo in this.NavPageServiceHelper.AdditionalDeleteList.First(x => x.Name == lineTechnicalName).GetParameters())
                {
                    string displayName = pInfo.Name.Replace("_", string.Empty);
                    displayName = Regex.Replace(displayName, "([A-Z])", " $1", RegexOptions.Compiled).Trim(); ;
                    lines.Rows.Add(displayName, pInfo.Name, pInfo.ParameterType.FullName, _sequenceNumber);
                    _sequenceNumber++;
                }
            }
            ds.Tables.Add(lines);
            ds.Tables.Add(options);
            return ds;
        }

        /// <summary>
        /// Writes one row per allowed value, each carrying the field name, so a field with three
        /// choices gives three rows.
        /// </summary>
        private void AddFieldOptions(NavPageFieldInfo field, DataTable options)
        {
            OptionFieldInfo optionField = ((object)field as OptionFieldInfo);
            if (optionField != null)
            {
                foreach (var restriction in optionField.Restrictions)
                {
                    options.Rows.Add(field.Field, restriction);
                }
            }
        }

        /// <summary>
        /// Processes messages in order; each message first builds its key text for errors, fills
        /// lookup values, and then runs exactly one of delete, update or create, any of which
        /// throws with the keys in the message when the service call fails.
        /// </summary>
        public void Send(IList<NavMessage> messages, string company, int authtype, bool usecredentials, bool useNtlm, string domain, string username, string password)
        {
            foreach (var message in messages)
            {
                object navEntity = null;
                var isEdit = false;
                var keyFieldString = string.Empty;
                // The key text reads like No = 1000 and Line_No = 10000; First throws when a key
                // has no matching field in the message.
                foreach (var keyName in message.KeyNames)
                {
                    var keyValue = message.Fields.First(x => x.NavFieldName == keyName.KeyName).FieldValue;

                    if (!string.IsNullOrEmpty(keyFieldString))
                    {
                        keyFieldString += " and ";
                    }
                    keyFieldString += keyName.KeyName + " = " + keyValue;
                }
                #region LOOKUP PROCESSING
                //Loop through the lookups and fill out fields
                foreach (var lookup in message.NavLookups)
                {
                    NavPageServiceHelper tempHelper;
                    // A header lookup reuses the cached helper for its URL, so only the first
                    // lookup on each URL builds a proxy.
                    if (_helpers.Any(x => x.Key.ToString() == lookup.Url))
                    {
                        var thePair = _helpers.First(x => x.Key.ToString() == lookup.Url);
                        tempHelper = thePair.Value;
                    }
                    else
                    {
                        // Lookup helpers use the instance's auth type with the credentials passed
                        // to Send, and always proxy type 1.
                        tempHelper = new NavPageServiceHelper(NavPageDynamicWebReference.BuildAssemblyFromWSDL(new Uri(lookup.Url), _authtype, usecredentials, useNtlm, domain, username, password, 5000), _authtype, lookup.ServiceName, lookup.Url, usecredentials, useNtlm, domain, username, password, 1);
                        _helpers.Add(new KeyValuePair<string, NavPageServiceHelper>(lookup.Url,tempHelper));
                    }

                    
                    ArrayList lookupFilter = new ArrayList();
                    //Get the simple filters
                    foreach (var lookupField in lookup.LookupFields.Where(x => !x.IsParameter))
                    {
                        // Fields not marked as parameters become filters on the lookup service,
                        // each value passed as text.
                        lookupFilter.Add(tempHelper.CreateFilter(lookupField.FieldName, lookupField.RowValue.ToString()));
                    }
                    

                    object[] parms = new object[lookup.LookupFields.Count(x => x.IsParameter)];
                    int ctr = 0;
                    foreach (var pair in lookup.LookupFields.Where(x => x.IsParameter))
                    {
                        // Parameter values are converted using the read parameter types of the
                        // lookup's own helper.
                        var param = tempHelper.ReadParamater.First(x => x.Name == pair.FieldName);
                        parms[ctr] = CheckColumnType(param.ParameterType, pair.RowValue);
                        ctr++;
                    }
                    object[] results = tempHelper.ReadMultiple(lookupFilter, company, parms);
                    // Only the first returned record is used; with no result the lookup value and
                    // the message fields keep their earlier values.
                    if (results.Length > 0)
                    {
                        var lookupResult = results[0];
                        // The value of the ReturnField property becomes the lookup value as text,
                        // and null becomes an empty string.
                        var lookupValue = lookupResult.GetType().GetProperty(lookup.ReturnField).GetValue(lookupResult);
                        lookup.LookupValue = lookupValue == null ? string.Empty : lookupValue.ToString();
                        // Every message field whose source column carries the lookup's name
                        // receives the value, so lookups must run before the field values are used
                        // below.
                        foreach (var fld in message.Fields.Where(x => x.DataSourceColumnName == lookup.Name))
                        {
                            fld.FieldValue = lookup.LookupValue;
                        }
                    }
                }
                #endregion LOOKUP PROCESSING

                #region LINE LOOKUP PROCESSING
                //Loop through the lookups and fill out fields
                if (message.ClassLines != null)
                {
                    // Lookups on each line message are resolved the same way, but the fields
                    // filled are those of that line message.
                    foreach (var immessage in message.ClassLines)
                    {
                        foreach (var lookup in immessage.NavLookups)
                        {
                            // A helper is built for each line lookup from its URL, using the
                            // authtype argument rather than the stored one.
                            var tempHelper = new NavPageServiceHelper(NavPageDynamicWebReference.BuildAssemblyFromWSDL(new Uri(lookup.Url), authtype, usecredentials, useNtlm, domain, username, password, 5000), authtype, lookup.ServiceName, lookup.Url, usecredentials, useNtlm, domain, username, password, 1);
                            ArrayList lookupFilter = new ArrayList();
                            //Get the simple filters
                            foreach (var lookupField in lookup.LookupFields.Where(x => !x.IsParameter))
                            {
                                lookupFilter.Add(tempHelper.CreateFilter(lookupField.FieldName, lookupField.RowValue.ToString()));
                            }


                            object[] parms = new object[lookup.LookupFields.Count(x => x.IsParameter)];
                            int ctr = 0;
                            foreach (var pair in lookup.LookupFields.Where(x => x.IsParameter))
                            {
                                var param = tempHelper.ReadParamater.First(x => x.Name == pair.FieldName);
                                parms[ctr] = CheckColumnType(param.ParameterType, pair.RowValue);
                                ctr++;
                            }
                            object[] results = tempHelper.ReadMultiple(lookupFilter, company, parms);
                            if (results.Length > 0)
                            {
                                var lookupResult = results[0];
                                var lookupValue = lookupResult.GetType().GetProperty(lookup.ReturnField).GetValue(lookupResult);
                                lookup.LookupValue = lookupValue == null ? string.Empty : lookupValue.ToString();
                                foreach (var fld in immessage.Fields.Where(x => x.DataSourceColumnName == lookup.Name))
                                {
                                    fld.FieldValue = lookup.LookupValue;
                                }
                            }
                        }
                    }
                }
                #endregion LINE LOOKUP PROCESSING
                //This is a delete operation
                if (message.ForDelete)
                {
                    //Simple delete operation based upon Keys
                    if (message.IsMainLine)
                    {
                        try
                        {
                            // Field values are sent as strings in the message's field order, so
                            // that order must match the delete method's parameters.
                            string[] parameters = new string[message.Fields.Count];
                            int ctr = 0;
                            foreach (var field in message.Fields)
                            {
                                parameters[ctr] = field.FieldValue;
                                ctr++;
                            }
                            this.NavPageServiceHelper.Delete(parameters, company);
                            // Continuing here moves on to the next message, so messages after a
                            // delete in the same list are still processed.
                            continue;
                        }
                        catch (Exception ex)
                        {
                            var errors = string.Empty;
                            // That text is the standard message of a TargetInvocationException,
                            // which only wraps the real error in InnerException, so it is dropped
                            // and the inner message kept.
                            if (!(ex.Message.Contains("Exception has been thrown by the target of an invocation")))
                            {
                                errors += ex.Message + System.Environment.NewLine;
                            }
                            if (ex.InnerException != null)
                            {
                                errors += ex.InnerException.Message;
                            }
                            throw new Exception(string.Format("Failed to delete record with keys '{0}'", keyFieldString) + System.Environment.NewLine + errors);

                        }

                    }

                    //This will be a delete from line
                    //Get the keys from the parent line
                    try
                    {
                        // A delete from a line builds the key text again before calling the
                        // service, so a failure message lists these keys.
                        keyFieldString = string.Empty;
                        foreach (var keyName in message.KeyNames)
                        {
                            var keyValue = message.Fields.First(x => x.NavFieldName == keyName.KeyName).FieldValue;
                            if (!string.IsNullOrEmpty(keyFieldString))
                            {
                                keyFieldString += " and ";
                            }
                            keyFieldString += keyName.KeyName + " = " + keyValue;
                        }
                        // Only the value of the first key field is passed, along with the entity
                        // name that selects the additional delete method.
                        this.NavPageServiceHelper.AdditionalDelete(message.EntityName,
                            message.Fields.First(x => x.NavFieldName == message.KeyNames.First().KeyName).FieldValue, company);

                        continue;

                    }
                    catch (Exception ex)
                    {
                        var errors = string.Empty;
                        if (!(ex.Message.Contains("Exception has been thrown by the target of an invocation")))
                        {
                            errors += ex.Message + System.Environment.NewLine;
                        }
                        if (ex.InnerException != null)
                        {
                            errors += ex.InnerException.Message;
                        }
                        throw new Exception(string.Format("Failed to delete record with keys '{0}'", keyFieldString) + System.Environment.NewLine + errors);

                    }


                }

                //don't know if this a create or update until we query
                if (message.UpdateExisting)
                {

                    // Each key becomes a filter, so the read looks for a record with exactly these
                    // key values.
                    ArrayList filter = new ArrayList();
                    keyFieldString = string.Empty;
                    foreach (var keyName in message.KeyNames)
                    {
                        var keyValue = message.Fields.First(x => x.NavFieldName == keyName.KeyName).FieldValue;
                        filter.Add(this.NavPageServiceHelper.CreateFilter(keyName.KeyName, keyValue));
                        if (!string.IsNullOrEmpty(keyFieldString))
                        {
                            keyFieldString += " and ";
                        }
                        keyFieldString += keyName.KeyName + " = " + keyValue;
                    }
                    // The read gets the create and update parameters, since parameter type 1 is
                    // passed.
                    var parameters = GetDestinationParameters(message, 1);
                    var existingObjects = this.NavPageServiceHelper.ReadMultiple(filter, company, parameters);
                    // No match means the record is created as new; otherwise the first match is
                    // edited.
                    if (!existingObjects.Any())
                    {
                        //Create new Object
                        navEntity = CreateEntity();
                    }
                    else
                    {
                        navEntity = existingObjects[0];
                        isEdit = true;
                    }
                }
                else
                {
                    keyFieldString = string.Empty;
                    foreach (var keyName in message.KeyNames)
                    {
                        var keyValue = message.Fields.First(x => x.NavFieldName == keyName.KeyName).FieldValue;

                        if (!string.IsNullOrEmpty(keyFieldString))
                        {
                            keyFieldString += " and ";
                        }
                        keyFieldString += keyName.KeyName + " = " + keyValue;
                    }
                    //Create new Object
                    navEntity = CreateEntity();
                }

                //This is an edit of an existing header
                if (isEdit)
                {
                    // Header values are set and saved first; line handling below works on the
                    // entity that Update returns, not on the local copy.
                    SetObjectValues(message, navEntity);
                    bool needsSecondEdit = false;
                    try
                    {
                        object[] parameters = GetDestinationParameters(message, 1);
                        navEntity = this.NavPageServiceHelper.Update(navEntity, company, parameters);
                        //message has lines
                        if (message.ClassLines != null && message.ClassLines.Count != 0)
                        {
                            needsSecondEdit = true;
                            var innerMessages = new List<NavMessage>();
                            //need to know if we have to add a sub entity (this is an edit of an existing one)
                            foreach (var classMessage in message.ClassLines)
                            {
                                // HeaderProperty names the entity's array property that holds this
                                // kind of line.
                                var header = navEntity.GetType().GetProperty(classMessage.HeaderProperty);
                                //header of entity is an array value
                                object tempObject = null;
                                if (classMessage.UpdateExisting)
                                {
                                    // When the line message allows updates, its line is found by
                                    // comparing every key property with the message's key value as
                                    // text, and the first full match wins.
                                    foreach (var subvalue in ((Array) (header.GetValue(navEntity, null)) ?? new object[0]))
                                    {
                                        bool found = true;
                                        foreach (var keyName in classMessage.KeyNames)
                                        {
                                            var tempValue =
                                                subvalue.GetType().GetProperty(keyName.KeyName).GetValue(subvalue);
                                            var keyValue = classMessage.Fields.First(x => x.NavFieldName == keyName.KeyName).FieldValue;
                                            // A null key property never matches, so lines without
                                            // keys are always treated as new.
                                            if (tempValue == null || tempValue.ToString() != keyValue.ToString())
                                            {
                                                found = false;
                                                break;
                                            }
                                        }
                                        if (found)
                                        {
                                            tempObject = subvalue;
                                            break;
                                        }
                                    }
                                }
                                // An unmatched line gets a blank element appended to the array and
                                // is queued, so its values are set only after the next Update
                                // returns it.
                                if (tempObject == null)
                                {
                                    innerMessages.Add(classMessage);
                                    tempObject = NavPageReference.CreateInstance(classMessage.EntityName);
                                    Type arrayObjectType = header.PropertyType.GetElementType();
                                    header.SetValue(navEntity,
                                        AddToArray(arrayObjectType, tempObject, (Array) header.GetValue(navEntity, null)), null);
                                }
                                else
                                {
                                    // A matched line is changed in place on the entity and saved
                                    // by the next Update.
                                    SetObjectValues(classMessage, tempObject);
                                }
                            }
                            //update the one we added new object to added new lines
                            navEntity = this.NavPageServiceHelper.Update(navEntity, company, parameters);

                            //loop through all the lines that we added new rows too
                            //loop through the messages, looking for the headers that match so we can add
                            //new values to the line
                            foreach (var innerMessage in innerMessages)
                            {
                                // After the Update, the new lines are found as the first elements
                                // whose key properties are all still null, which are the blank
                                // elements just appended.
                                var header = navEntity.GetType().GetProperty(innerMessage.HeaderProperty);
                                object tempObject = null;
                                foreach (var subvalue in ((Array) (header.GetValue(navEntity, null))))
                                {
                                    bool found = true;
                                    foreach (var keyName in innerMessage.KeyNames)
                                    {
                                        var tempValue =
                                            subvalue.GetType().GetProperty(keyName.KeyName).GetValue(subvalue);
                                        if (tempValue != null)
                                        {
                                            found = false;
                                            break;
                                        }
                                    }
                                    if (found)
                                    {
                                        tempObject = subvalue;
                                        break;
                                    }
                                }
                                // The blank element is filled with the queued message's values;
                                // the third Update saves them.
                                SetObjectValues(innerMessage, tempObject);
                            }

                        }

                        //Check to see if we need to update again for lines
                        if (needsSecondEdit)
                        {
                            // Any message with lines gets this further Update, so lines changed in
                            // place and lines just filled are both saved.
                            navEntity = this.NavPageServiceHelper.Update(navEntity, company, parameters);
                        }


                        // continue skips the create path so an edited record is not also created.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        var errors = string.Empty;
                        if (!(ex.Message.Contains("Exception has been thrown by the target of an invocation")))
                        {
                            errors += ex.Message + System.Environment.NewLine;
                        }
                        if (ex.InnerException != null)
                        {
                            errors += ex.InnerException.Message;
                        }
                        // The key text in the message is the one built at the start of this
                        // message.
                        throw new Exception(string.Format("Failed to update record with keys '{0}'", keyFieldString) + System.Environment.NewLine + errors);

                    }

                }
                try
                {
                    //This is a Create
                    //Get the parameters
                    object[] parameters = GetDestinationParameters(message, 1);
                    bool needsSecondEdit = false;
                    //if we pass the parameters in, we need to create the object first
                    if (parameters.Length > 0)
                    {
                        // With parameters, an empty entity is created first, then values are set
                        // on the returned entity and saved by a later Update.
                        navEntity = this.NavPageServiceHelper.Create(navEntity, company, parameters);
                        SetObjectValues(message, navEntity);
                        needsSecondEdit = true;

                    }
                    else //normal create
                    {
                        // Without parameters, values are set before Create, so one call saves the
                        // header.
                        SetObjectValues(message, navEntity);
                        navEntity = this.NavPageServiceHelper.Create(navEntity, company, parameters);
                    }


                    //message has lines
                    if (message.ClassLines != null && message.ClassLines.Count != 0)
                    {
                        needsSecondEdit = true;
                        for (int i = 0; i < message.ClassLines.Count; i++)
                        {
                            //header of entity is an array value
                            var header = navEntity.GetType().GetProperty(message.ClassLines[i].HeaderProperty);
                            // One blank element per line message is appended to its header array,
                            // then one Update saves them all.
                            object tempObject = NavPageReference.CreateInstance(message.ClassLines[i].EntityName);
                            Type arrayObjectType = header.PropertyType.GetElementType();
                            header.SetValue(navEntity, AddToArray(arrayObjectType, tempObject, (Array)header.GetValue(navEntity, null)), null);
                        }
                        navEntity = this.NavPageServiceHelper.Update(navEntity, company, parameters);
                        var ctrs = new Dictionary<string, int>();

                        //loop through the messages, adding new values to the line
                        foreach (var innerMessage in message.ClassLines)
                        {
                            // ctr counts per header array, so the n-th line message of an array
                            // is paired with element n of that array; this matches only when the
                            // arrays held no earlier elements.
                            int ctr;
                            ctrs.TryGetValue(innerMessage.HeaderProperty, out ctr);
                            var tempObject = ((Array)navEntity.GetType().GetProperty(innerMessage.HeaderProperty).GetValue(navEntity, null)).GetValue(ctr);
                            SetObjectValues(innerMessage, tempObject);
                            ctr++;
                            ctrs[innerMessage.HeaderProperty] = ctr;
                        }
                    }

                    if (needsSecondEdit)
                    {
                        // The last Update saves the line values and, when parameters were used,
                        // the header values set after Create.
                        this.NavPageServiceHelper.Update(navEntity, company, parameters);
                    }
                }
                catch (Exception ex)
                {
                    var errors = string.Empty;
                    if (!(ex.Message.Contains("Exception has been thrown by the target of an invocation")))
                    {
                        errors += ex.Message + System.Environment.NewLine;
                    }
                    if (ex.InnerException != null)
                    {
                        errors += ex.InnerException.Message;
                    }
                    // Without key text the error carries only the service messages.
                    if (!string.IsNullOrEmpty(keyFieldString))
                    {
                        throw new Exception(string.Format("Failed to create record with keys '{0}'", keyFieldString) + System.Environment.NewLine + errors);
                    }
                    throw new Exception(errors);
                    
                }
            }

        }

        private object[] GetDestinationParameters(NavMessage message, int parameterType)
        {
            // Type 0 takes the read parameters and any other value the create and update
            // parameters.
            IList<ParameterInfo> parameters = (parameterType == 0
                ? this.NavPageServiceHelper.ReadParamater
                : this.NavPageServiceHelper.CreateUpdateParamater);
            // Only fields marked as parameters count; for example three fields with one parameter
            // give a one-element array.
            object[] outParameters = new object[message.Fields.Count(x => x.IsParameter)];
            int ctr = 0;
            foreach (var pair in message.Fields.Where(x => x.IsParameter))
            {
                // Each value is converted to the matching parameter's type, and an unknown name
                // makes First throw.
                var param = parameters.First(x => x.Name == pair.NavFieldName);
                outParameters[ctr] = CheckColumnType(param.ParameterType, pair.FieldValue);
                ctr++;
            }
            return outParameters;
        }

        private void SetObjectValues(NavMessage line, object lineObject)
        {
            // Only non-parameter fields are set, each on the property with the same name; a name
            // with no property leaves lineInfo null, so the next access throws.
            foreach (var lineField in line.Fields.Where(x => !x.IsParameter))
            {
                PropertyInfo lineInfo = lineObject.GetType().GetProperty(lineField.NavFieldName);
                //This handles enums
                if (lineInfo.PropertyType.IsEnum)
                {
                    if (lineField.FieldValue == null)
                    {
                        throw new Exception(string.Format("Field {0} is an enum and cannot be null.",lineField.NavFieldName));
                    }
                    // Enum.Parse here is case-sensitive and also takes numeric text, so Open or 0
                    // work while open throws.
                    object result = Enum.Parse(lineInfo.PropertyType, lineField.FieldValue);
                    lineInfo.SetValue(lineObject, result);
                }
                else    //Handles other object types
                {
                    // Other properties get the message text converted by CheckColumnType, and null
                    // stays null.
                    lineInfo.SetValue(lineObject, CheckColumnType(lineInfo.PropertyType, lineField.FieldValue));
                }
                
            }
        }

        private static Array ReturnBlankArray(object o)
        {
            //Create the list with the type of the underlying element stored inside
            //so later methods can retrieve it when calling GetType()
            var type = typeof(List<>).MakeGenericType(new[] { o.GetType() });
            var genericEmptyList = Activator.CreateInstance(type);

            var list = genericEmptyList.GetType();
            var addMethod = list.GetMethod("Add");
            return (Array)(list.InvokeMember("ToArray", BindingFlags.InvokeMethod, null, genericEmptyList, null));

        }

        private static Array AddToArray(Type t, object newObj, Array o)
        {
            // A List of the element type is built so that ToArray returns a typed array, such as
            // Line[], which the property setter accepts.
            var type = typeof(List<>).MakeGenericType(new[] { t });
            var genericEmptyList = Activator.CreateInstance(type);
            var method = genericEmptyList.GetType().GetMethod("Add");
            // A null existing array is allowed and yields a one-element array.
            if (o != null)
            {
                foreach (var value in o)
                {
                    method.Invoke(genericEmptyList, new object[] {value});
                }
            }
            // The new element is appended last, so a two-line array becomes three with the new
            // line at index 2.
            method.Invoke(genericEmptyList, new[] { newObj });
            return (Array)(genericEmptyList.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null,
                genericEmptyList, null));
            
        }

        /// <summary>
        /// Casts the objectValue to the correct format. Some types are directly casted to while others
        /// require a conversion.
        /// </summary>
        /// <param name="memberType"></param>
        /// <param name="objectValue"></param>
        /// <returns></returns>
        private object CheckColumnType(Type memberType, object objectValue)
        {
            // Null passes through unchanged, so a null message value clears the target.
            if (objectValue == null)
            {
                return null;
            }
            if (memberType.Name == "Decimal")
            {
                return Convert.ToDecimal(objectValue);
            }
            if (memberType.Name == "String")
            {
                return objectValue.ToString();
            }
            // Nullable targets convert to their underlying type, so text 5 for an int? becomes
            // Int32 5.
            if (memberType.Name == "Nullable`1")
            {
                Type t = Nullable.GetUnderlyingType(memberType);
                return CheckColumnType(t, objectValue);
            }
            if (memberType.Name == "DateTime")
            {
                // Dates are parsed from the value's text using the current culture.
                return Convert.ToDateTime(objectValue.ToString());       
            }
            if (memberType.Name == "Boolean")
            {
                try
                {
                    // Text such as True converts directly; text 1 fails that parse and then
                    // succeeds as Int32 1, giving true.
                    return Convert.ToBoolean(objectValue);
                }
                catch
                {
                    //try the int to bool if string to bool fails
                    try
                    {
                        return Convert.ToBoolean(Convert.ToInt32(objectValue));
                    }
                    catch
                    {
                        
                    }
                }
            }
            // When both Boolean conversions fail, the checks go on and the value ends up returned
            // as text.
            if (memberType.Name == "UInt16")
            {
                return Convert.ToUInt16(objectValue.ToString());
            }
            if (memberType.Name == "Int16")
            {
                return Convert.ToInt16(objectValue.ToString());
            }
            if (memberType.Name == "UInt32")
            {
                return Convert.ToUInt32(objectValue.ToString());
            }
            if (memberType.Name == "Int32")
            {
                return Convert.ToInt32(objectValue.ToString());
            }
            if (memberType.Name == "Int64")
            {
                return Convert.ToInt64(objectValue.ToString());
            }
            if (memberType.Name == "UInt64")
            {
                return Convert.ToUInt64(objectValue.ToString());
            }
            if (memberType.Name == "SByte")
            {
                return Convert.ToSByte(objectValue.ToString());
            }
            if (memberType.Name == "Byte")
            {
                return Convert.ToByte(objectValue.ToString());
            }
            if (memberType.Name == "Char")
            {
                return Convert.ToChar(objectValue.ToString());
            }
            if (memberType.Name == "Single")
            {
                return Convert.ToSingle(objectValue.ToString());
            }
            if (memberType.Name == "Double")
            {
                return Convert.ToDouble(objectValue.ToString());
            }
            // Any type not listed, including enums, receives the value's text.
            return objectValue.ToString();
        }

        public object CreateEntity()
        {
            try
            {
                // The instance is made from the full name of the helper's object type in the proxy
                // assembly; any error gives null.
                return NavPageReference.CreateInstance(this.NavPageServiceHelper.ObjectType.ToString());
            }

            catch (Exception)
            {
            }

            return null;
            
        }

        // RemoteLoader.IRemoteInterface
        public object Invoke(string lcMethod, object[] parameters)
        {
            // The host calls methods by name; InvokeMember finds a matching public method, and
            // exceptions from it reach the caller wrapped in TargetInvocationException.
            return this.GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);
        }

        public override object InitializeLifetimeService()
        {
            // The lease can only be changed while it is still in its initial state, hence the
            // check.
            var lease = base.InitializeLifetimeService() as System.Runtime.Remoting.Lifetime.ILease;

            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                // An initial lease time of zero means the lease never expires, so the remote
                // instance is not collected between calls.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
        }

        public void Dispose()
        {
            
        }

    }
}
