/*
 * Static helpers for the engine. They format XML, list framework method signatures in a tree view,
 * and build SQL date, time and quoted-string pieces. They also re-sort a DataTable in place, fill
 * fixed lookup tables, load query results through ODBC or OLE DB with sanitised column names, and
 * flatten multi-table DataSets read from XML or XSD into one table. Every loader passes its
 * DataSet through ReplaceInvalidColumnName, which runs ReplaceAllInvalidCSharpChars on each column
 * name. JoinDataSet adds a constant key column to every table so that the relation-based Join
 * pairs each accumulated row with every row of the next table. GetRunnableMaps escapes its SQL
 * values with ReplaceQuoteInString and finishes with SortDataTable.
 */
using System;
using System.Data;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Drawing;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Holds no state: every member is static, so calls can be made in any order without setup.
    /// </summary>
    public class RoutineHelper
    {
        /// <summary>
        /// Parses the string into an XmlDocument, writes its content through an indenting
        /// XmlTextWriter into a UTF-16 MemoryStream, then reads the stream back as text. Any
        /// exception during parsing or writing, such as malformed XML, returns an empty string
        /// instead of propagating.
        /// </summary>
        public static string IndentXMLString(string xml)
        {
            string indentedXml = string.Empty;
            
            MemoryStream ms = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(ms, System.Text.Encoding.Unicode);
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
                writer.Formatting = System.Xml.Formatting.Indented;
                // WriteContentTo writes the document's child nodes, so an XML declaration in the
                // input is written out again rather than dropped.
                doc.WriteContentTo(writer);
                // Flush pushes the writer's buffered output into the stream before it is read.
                // Seek rewinds, because writing leaves the position at the end and ReadToEnd would
                // otherwise return nothing.
                writer.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists the public methods of Convert, Math, String, Decimal and DateTime under the child
        /// node of treeNode keyed by each type's name. Those five keyed children must already
        /// exist: Nodes[key] returns null for a missing key and the following .Nodes access then
        /// throws. DeclaredOnly keeps out members inherited from Object. Each overload and each
        /// property accessor (for example get_Length) gets its own entry.
        /// </summary>
        public static void ShowMethods(TreeNode treeNode)
        {
            Type type = typeof(Convert);
            MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            
            foreach (MethodInfo method in methods)
            {
                // The text imitates a call. Convert.ToInt32(string value) becomes "MyObject =
                // Convert.ToInt32(String value)", because Type.Name gives the short type name
                // without its namespace.
                String info = "MyObject = Convert." + method.Name + "(";
                ParameterInfo[] prms = method.GetParameters();
                string prmInfo = String.Empty;
                
                foreach (ParameterInfo prm in prms)
                {
                    
                    prmInfo = prm.ParameterType.Name + " " + prm.Name;
                    // Every parameter is followed by a comma, and the last one is trimmed below.
                    // Two parameters give "Math.Max(Int32 val1,Int32 val2)", with no space after
                    // the comma.
                    info = info + prmInfo + ",";
                }
                
                // The trim only runs when there were parameters, so a parameterless method keeps
                // its "(" and ends up as "Name()".
                if (prms.Length != 0)
                {
                    info = info.Substring(0, info.Length - 1);
                }
                
                info = info + ")";
                treeNode.Nodes["Convert"].Nodes.Add(info);
            }
            
            type = null;
            methods = null;
            type = typeof(Math);
            methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            
            foreach (MethodInfo method in methods)
            {
                // Same formatting as the Convert loop, but the prefix is the bare type name, as
                // for a static call.
                String info = "Math." + method.Name + "(";
                ParameterInfo[] prms = method.GetParameters();
                string prmInfo = String.Empty;
                
                foreach (ParameterInfo prm in prms)
                {
                    
                    prmInfo = prm.ParameterType.Name + " " + prm.Name;
                    info = info + prmInfo + ",";
                }
                
                if (prms.Length != 0)
                {
                    info = info.Substring(0, info.Length - 1);
                }
                
                info = info + ")";
                treeNode.Nodes["Math"].Nodes.Add(info);
            }

            type = typeof(String);
            // Only Public and Instance are requested here, so static String methods such as Format
            // or Concat are not listed, which fits the instance-style "MyString." prefix.
            methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            
            foreach (MethodInfo method in methods)
            {
                String info = "MyString." + method.Name + "(";
                ParameterInfo[] prms = method.GetParameters();
                string prmInfo = String.Empty;
                
                foreach (ParameterInfo prm in prms)
                {
                    
                    prmInfo = prm.ParameterType.Name + " " + prm.Name;
                    info = info + prmInfo + ",";
                }
                
                if (prms.Length != 0)
                {
                    info = info.Substring(0, info.Length - 1);
                }
                
                info = info + ")";
                treeNode.Nodes["String"].Nodes.Add(info);
            }
            
            type = null;
            methods = null;
            type = typeof(Decimal);
            // Decimal includes static members, so operator methods appear under their runtime
            // names, such as op_Addition(Decimal d1,Decimal d2).
            methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            
            foreach (MethodInfo method in methods)
            {
                String info = "MyDecimal." + method.Name + "(";
                ParameterInfo[] prms = method.GetParameters();
                string prmInfo = String.Empty;
                
                foreach (ParameterInfo prm in prms)
                {
                    
                    prmInfo = prm.ParameterType.Name + " " + prm.Name;
                    info = info + prmInfo + ",";
                }
                
                if (prms.Length != 0)
                {
                    info = info.Substring(0, info.Length - 1);
                }
                
                info = info + ")";
                treeNode.Nodes["Decimal"].Nodes.Add(info);
            }

            type = null;
            methods = null;
            type = typeof(DateTime);
            // As with String, only instance members of DateTime are listed, so static members such
            // as Parse are left out.
            methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            
            foreach (MethodInfo method in methods)
            {
                String info = "MyDateTime." + method.Name + "(";
                ParameterInfo[] prms = method.GetParameters();
                string prmInfo = String.Empty;
                
                foreach (ParameterInfo prm in prms)
                {
                    
                    prmInfo = prm.ParameterType.Name + " " + prm.Name;
                    info = info + prmInfo + ",";
                }
                
                if (prms.Length != 0)
                {
                    info = info.Substring(0, info.Length - 1);
                }
                
                info = info + ")";
                treeNode.Nodes["DateTime"].Nodes.Add(info);
            }
        }

        /// <summary>
        /// Builds year-month-day from the numeric parts without zero padding, so month 3 and day 5
        /// give "-3-5" rather than "-03-05". The time of day is ignored.
        /// </summary>
        public static string ConvertToSQLDate(DateTime Date)
        {
            return Date.Year + "-" + Date.Month + "-" + Date.Day;
        }

        /// <summary>
        /// Trims every leading and trailing apostrophe, not just one pair: "''abc''" becomes "abc",
        /// while inner ones stay, so "'it's'" becomes "it's".
        /// </summary>
        public static string RemoveSingleQuotes(string str)
        {
            str = str.TrimStart(Convert.ToChar("'"));
            str = str.TrimEnd(Convert.ToChar("'"));
            return str;
        }

        /// <summary>
        /// Reorders the rows of dataTable itself, so the caller's reference and any bindings to
        /// that instance see the sorted order. sortColumn is passed as a DataTable.Select sort
        /// expression, so it may also carry a direction or several comma-separated columns.
        /// </summary>
        public static void SortDataTable(DataTable dataTable, string sortColumn)
        {
            // Values are staged in a cloned table because selectedRows are the table's own rows.
            // Once Rows.Clear detaches them, their values can no longer be read.
            DataTable sortTable=dataTable.Clone();
            int rowCount = dataTable.Rows.Count;
            int columnCount = dataTable.Columns.Count;
            // A null filter selects every current row, ordered by sortColumn.
            DataRow[] selectedRows=dataTable.Select(null,sortColumn);

            //First we fill in with all the ordered rows
            for (int i = 0; i < rowCount; i++)
            {
                object[] objArray=new object[columnCount];
                
                for (int j = 0; j < columnCount; j++)
                {
                    objArray[j]=selectedRows[i][j];
                }
                
                DataRow newRow=sortTable.NewRow();
                newRow.ItemArray = objArray;
                sortTable.Rows.Add(newRow);
            }

            //Now clear the actual data table and fill back in the sorted values
            dataTable.Rows.Clear();
            for (int i = 0; i < sortTable.Rows.Count; i++)
            {
                object[] objArray = new object[columnCount];
                
                for (int j = 0; j < columnCount; j++)
                {
                    objArray[j] = sortTable.Rows[i][j];
                }

                DataRow newRow = dataTable.NewRow();
                newRow.ItemArray = objArray;
                dataTable.Rows.Add(newRow);
            }

        }

        /// <summary>
        /// Same in-place sort, with a choice of direction. Descending order is produced by reading
        /// the ascending Select result backwards, not by changing the sort expression.
        /// </summary>
        public static void SortDataTable(DataTable dataTable, string sortColumn,bool asc)
        {
            DataTable sortTable = dataTable.Clone();
            int rowCount = dataTable.Rows.Count;
            int columnCount = dataTable.Columns.Count;
            DataRow[] selectedRows = dataTable.Select(null, sortColumn);

            //First we fill in with all the ordered rows
            if (asc)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    object[] objArray = new object[columnCount];

                    for (int j = 0; j < columnCount; j++)
                    {
                        objArray[j] = selectedRows[i][j];
                    }

                    DataRow newRow = sortTable.NewRow();
                    newRow.ItemArray = objArray;
                    sortTable.Rows.Add(newRow);
                }
            }
            else
            {
                // Walks from the end of the ascending result. With 3 rows, i runs 3, 2, 1 and
                // reads indices 2, 1, 0.
                for (int i = rowCount; i > 0; i--)
                {
                    object[] objArray = new object[columnCount];

                    for (int j = 0; j < columnCount; j++)
                    {
                        objArray[j] = selectedRows[i-1][j];
                    }

                    DataRow newRow = sortTable.NewRow();
                    newRow.ItemArray = objArray;
                    sortTable.Rows.Add(newRow);
                }
            }

            //Now clear the actual data table and fill back in the sorted values
            dataTable.Rows.Clear();
            for (int i = 0; i < sortTable.Rows.Count; i++)
            {
                object[] objArray = new object[columnCount];

                for (int j = 0; j < columnCount; j++)
                {
                    objArray[j] = sortTable.Rows[i][j];
                }

                DataRow newRow = dataTable.NewRow();
                newRow.ItemArray = objArray;
                dataTable.Rows.Add(newRow);
            }

        }

        /// <summary>
        /// Builds hour:minute:second on a 24-hour clock without padding, always followed by ".000".
        /// For example, 9:05:07 with 450 ms becomes "9:5:7.000", so the actual milliseconds are
        /// dropped.
        /// </summary>
        public static string ConvertToSQLTime(DateTime Date)
        {
            return Date.Hour.ToString() + ":" + Date.Minute.ToString() + ":" + Date.Second.ToString() + ".000";
        }

        public static string ReplaceQuoteInString(string replaceString)
        {
            // Doubles each apostrophe, as an SQL string literal requires, so "it's" becomes
            // "it''s". GetRunnableMaps uses this on every value it places inside quotes.
            return replaceString.Replace("'", "''");
        }

        /// <summary>
        /// Returns an ODBC connection string with the given path as the DBQ value. The type must
        /// match exactly, since == on Type does not match subclasses, and any other type returns an
        /// empty string.
        /// </summary>
        public static string ReturnExcelString(Type type, string path) {
            if (type == typeof(Excel2003DataSource))
            {
                // This template differs from the next only by a space after the path and a
                // trailing semicolon.
                return @"DBQ=" + path + " ;DefaultDir=;Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 12.0;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
            }
            else if (type == typeof(Excel2007DataSource))
            {
                return @"DBQ=" + path + ";DefaultDir=;Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 12.0;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes";
            }
            return string.Empty;
        }

        /// <summary>
        /// Replaces all rows of tblColumnTypes with a fixed list of column kinds in display order.
        /// The values used are 0 to 5, 7 and 8, so no row carries value 6 and a lookup for 6 finds
        /// nothing.
        /// </summary>
        public static void FillColumnTypes(dsTables _dsTables)
        {
            _dsTables.tblColumnTypes.Rows.Clear();
            DataRow row = _dsTables.tblColumnTypes.NewRow();

            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Source Field";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 0;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Global Constant";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 1;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Rolling Column";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 2;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Calculated Field";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 3;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Entity Lookup";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 4;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Local Constant";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 5;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "List";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 7;
            _dsTables.tblColumnTypes.Rows.Add(row);
            row = null;

            row = _dsTables.tblColumnTypes.NewRow();
            row[_dsTables.tblColumnTypes.ColumnTypeColumn.ColumnName] = "Translation";
            row[_dsTables.tblColumnTypes.ValueColumn.ColumnName] = 8;
            _dsTables.tblColumnTypes.Rows.Add(row);
        }

        public static void FillFunctions(dsTables _dsTables)
        {
            // Clear removes every existing row, so repeated calls do not pile up duplicate
            // entries.
            _dsTables.tblFunctions.Clear();
                
            // NewRow only creates a detached row. The one made here is replaced on the next line
            // without being added, so the table gets just the five rows below.
            DataRow row = _dsTables.tblFunctions.NewRow();

                row = _dsTables.tblFunctions.NewRow();
                row[_dsTables.tblFunctions.FunctionColumn.ColumnName] = "Sum";
                // Values 1 to 5 line up with the codes that ReturnFunctionString maps back to
                // these same names.
                row[_dsTables.tblFunctions.ValueColumn.ColumnName] = 1;
                _dsTables.tblFunctions.Rows.Add(row);
                row = null;

                row = _dsTables.tblFunctions.NewRow();
                row[_dsTables.tblFunctions.FunctionColumn.ColumnName] = "Min";
                row[_dsTables.tblFunctions.ValueColumn.ColumnName] = 2;
                _dsTables.tblFunctions.Rows.Add(row);
                row = null;

                row = _dsTables.tblFunctions.NewRow();
                row[_dsTables.tblFunctions.FunctionColumn.ColumnName] = "Max";
                row[_dsTables.tblFunctions.ValueColumn.ColumnName] = 3;
                _dsTables.tblFunctions.Rows.Add(row);
                row = null;

                row = _dsTables.tblFunctions.NewRow();
                row[_dsTables.tblFunctions.FunctionColumn.ColumnName] = "First";
                row[_dsTables.tblFunctions.ValueColumn.ColumnName] = 4;
                _dsTables.tblFunctions.Rows.Add(row);
                row = null;

                row = _dsTables.tblFunctions.NewRow();
                row[_dsTables.tblFunctions.FunctionColumn.ColumnName] = "Last";
                row[_dsTables.tblFunctions.ValueColumn.ColumnName] = 5;
                _dsTables.tblFunctions.Rows.Add(row);
                row = null;
        }

        /// <summary>
        /// Maps a function code to the name that FillFunctions stores for it. For example, 3 gives
        /// "Max", while 0 and any code outside 1 to 5 give an empty string.
        /// </summary>
        public static string ReturnFunctionString(int Position) {
            switch (Position)
	        {
                case 0:
                return string.Empty;
            case 1:
                return "Sum";
            case 2:
                return "Min";
            case 3:
                return "Max";
            case 4:
                return "First";
            case 5:
                return "Last";
            default:
                return string.Empty;
	        }
        }

        /// <summary>
        /// Appends document-type rows for the given series to tblDocType, which must have "Display"
        /// and "Value" columns. Existing rows are not cleared, so calling this twice adds the same
        /// rows again. An unlisted series adds nothing.
        /// </summary>
        public static void AddDocumentTypes(DataTable tblDocType, Map.RollingColumnSeries type)
        {
            DataRow row = null;
            switch (type)
            {
                case Map.RollingColumnSeries.Inventory:
                    row = tblDocType.NewRow();
                    row["Display"] = "Adjustment";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Variance";
                    row["Value"] = 2;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Transfer";
                    row["Value"] = 3;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                case Map.RollingColumnSeries.PayablesManagment:
                    row = tblDocType.NewRow();
                    row["Display"] = "Voucher Number";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                // The values in this series run 1 and then 3 to 9, with 2 not used.
                case Map.RollingColumnSeries.ReceivablesManagement:
                    row = tblDocType.NewRow();
                    row["Display"] = "Sales Invoice";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Debit Memo";
                    row["Value"] = 3;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Finance Charge";
                    row["Value"] = 4;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Service Repair";
                    row["Value"] = 5;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Warranty";
                    row["Value"] = 6;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Credit Memo";
                    row["Value"] = 7;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Return";
                    row["Value"] = 8;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Cash Receipt";
                    row["Value"] = 9;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                case Map.RollingColumnSeries.SalesOrderProcessing:
                    row = tblDocType.NewRow();
                    row["Display"] = "Quote";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Order";
                    row["Value"] = 2;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Invoice";
                    row["Value"] = 3;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Return";
                    row["Value"] = 4;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Back order";
                    row["Value"] = 5;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Fulfillment order";
                    row["Value"] = 6;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                case Map.RollingColumnSeries.PurchaseOrderProcessing:
                    row = tblDocType.NewRow();
                    row["Display"] = "PO Number";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;

                    row = tblDocType.NewRow();
                    row["Display"] = "Receipt Number";
                    row["Value"] = 2;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                case Map.RollingColumnSeries.Financial:
                    row = tblDocType.NewRow();
                    row["Display"] = "Journal Number";
                    row["Value"] = 1;
                    tblDocType.Rows.Add(row);
                    row = null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs executeString through ODBC and returns the first result table with its column names
        /// sanitised. DbDataAdapter.Fill opens a closed connection and closes it again afterwards.
        /// If the command yields no result set, Tables[0] throws.
        /// </summary>
        public static DataTable FillTableFromODBC(string connectionString,string executeString) {
            OdbcConnection connect = new OdbcConnection(connectionString);
            OdbcCommand command = new OdbcCommand();
            command.Connection = connect;
            OdbcDataAdapter adapter = new OdbcDataAdapter(command);
            adapter.SelectCommand.CommandText = executeString;
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            // Sanitising runs over every table the query returned, though only the first is handed
            // back.
            ReplaceInvalidColumnName(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Renames the columns of every table in the set, one table at a time, through the
        /// DataTable overload.
        /// </summary>
        public static void ReplaceInvalidColumnName(DataSet ds) {
            foreach (DataTable table in ds.Tables)
            {
                ReplaceInvalidColumnName(table);
            }
        }

        /// <summary>
        /// Strips spaces, then turns listed punctuation into underscores: "Unit Price ($)" becomes
        /// "UnitPrice___". If two columns end up with the same name, setting ColumnName throws
        /// DuplicateNameException.
        /// </summary>
        public static void ReplaceInvalidColumnName(DataTable table) {
            foreach (DataColumn column in table.Columns)
            {
                column.ColumnName = ReplaceAllInvalidCSharpChars(column.ColumnName.Replace(" ", ""));
            }
        }

        /// <summary>
        /// A rowCount of 0 loads only the schema: "Table" gets columns and source key information
        /// but no rows. A positive rowCount reads at most that many records, starting from the
        /// first.
        /// </summary>
        public static DataTable FillTableFromODBC(string connectionString, string executeString,int rowCount)
        {
            OdbcConnection connect = new OdbcConnection(connectionString);
            OdbcCommand command = new OdbcCommand();
            command.Connection = connect;
            OdbcDataAdapter adapter = new OdbcDataAdapter(command);
            adapter.SelectCommand.CommandText = executeString;
            DataSet ds = new DataSet();
            if (rowCount == 0)
            {
                adapter.FillSchema(ds, SchemaType.Source, "Table");               
            }
            else
            {
                adapter.Fill(ds, 0, rowCount, "Table");
            }
            
            ReplaceInvalidColumnName(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// OLE DB counterpart of the limited ODBC loader, with the same rule that 0 means schema
        /// only.
        /// </summary>
        public static DataTable FillTableFromOLEDB(string connectionString,string executeString,int rowCount) {
            OleDbConnection connect = new OleDbConnection(connectionString);
            OleDbCommand command = new OleDbCommand();
            command.Connection = connect;
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            adapter.SelectCommand.CommandText = executeString;
            DataSet ds = new DataSet();
            if (rowCount == 0)
            {
             adapter.FillSchema(ds, SchemaType.Source, "Table");               
            }
            else
            {
                adapter.Fill(ds, 0, rowCount, "Table");
            }
            
            ReplaceInvalidColumnName(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// OLE DB counterpart of the unlimited ODBC loader. It fills every row, sanitises every
        /// table and returns the first one.
        /// </summary>
        public static DataTable FillTableFromOLEDB(string connectionString, string executeString)
        {
            OleDbConnection connect = new OleDbConnection(connectionString);
            OleDbCommand command = new OleDbCommand();
            command.Connection = connect;
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            adapter.SelectCommand.CommandText = executeString;
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            ReplaceInvalidColumnName(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Deletes, rather than replaces, each character that Path reports as invalid in a file
        /// name. That set depends on the platform and includes the directory separators. On
        /// Windows, "a/b:c" becomes "abc".
        /// </summary>
        public static string ReplaceAllInvalidFileChars(string str)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char invalidChar in invalidChars)
            {
                str = str.Replace(invalidChar.ToString(), "");
            }
            return str;
        }

        /// <summary>
        /// Replaces each listed character with an underscore, keeping the length: "Qty.On-Hand"
        /// becomes "Qty_On_Hand". Letters, digits, underscores and any character not listed, such
        /// as '[' or '~', pass through unchanged. Spaces are not handled here;
        /// ReplaceInvalidColumnName removes them first.
        /// </summary>
        public static string ReplaceAllInvalidCSharpChars(string str) {
            #region MSAccess
            str = str.Replace("+", "_");
            str = str.Replace("-", "_");
            #endregion
            #region Invalid C# Chars
            str = str.Replace("!", "_");
            str = str.Replace("&", "_");
            str = str.Replace("*", "_");
            str = str.Replace(">", "_");
            str = str.Replace("<", "_");
            str = str.Replace("%", "_");
            str = str.Replace("^", "_");
            str = str.Replace("=", "_");
            str = str.Replace("|", "_");
            str = str.Replace("\\", "_");
            str = str.Replace("/", "_");
            str = str.Replace("?", "_");
            str = str.Replace("@", "_");
            str = str.Replace("#", "_");
            str = str.Replace("$", "_");
            str = str.Replace("(", "_");
            str = str.Replace(")", "_");
            str = str.Replace("{", "_");
            str = str.Replace("}", "_");
            str = str.Replace(";", "_");
            str = str.Replace(":", "_");
            str = str.Replace("\"", "_");
            str = str.Replace("'", "_");
            str = str.Replace(".", "_");
            str = str.Replace(",", "_");
            #endregion
            return str;
        }

        /// <summary>
        /// ReadXmlSchema builds the tables and relations from the schema file without loading any
        /// rows. The joined result therefore has columns but no rows, except in the single-table
        /// fallback in JoinDataSet, which also has none.
        /// </summary>
        public static DataTable FillTableFromXSD(string Path)
        {
            DataSet output = new DataSet();
            output.ReadXmlSchema(Path);
            return JoinDataSet(output);
        }

        public static DataTable FillTableFromXML(string xml)
        {
            DataSet output = new DataSet();
            // ReadXml infers tables when no schema is present. Nested elements usually become
            // separate tables linked by generated key columns, and JoinDataSet strips those
            // columns out through each table's PrimaryKey.
            output.ReadXml(new StringReader(xml));
            return JoinDataSet(output);
        }

        /// <summary>
        /// Flattens every table of ds into one by chaining cross joins in table order. It adds a
        /// "PelroTecKey" column to each table of the caller's DataSet as a side effect. Afterwards
        /// it drops every primary-key column name found in any table, plus all key-derived columns.
        /// If ds has no tables, Tables[0] throws.
        /// </summary>
        public static DataTable JoinDataSet(DataSet ds)
        {
            // This column is never added to a table; only its name is used later. A DataColumn can
            // belong to just one table, so each table gets its own copy below.
            DataColumn joinKeyColumn=new DataColumn("PelroTecKey");
            joinKeyColumn.DataType = System.Type.GetType("System.String");
            foreach (DataTable table in ds.Tables)
            {
                DataColumn joinKey = new DataColumn("PelroTecKey");
                joinKey.DataType=System.Type.GetType("System.String");
                table.Columns.Add(joinKey);
                foreach (DataRow row in table.Rows)
                {
                    // Every row gets the same key value, so joining on it pairs each row of one
                    // side with each row of the other. For example, 2 rows joined with 3 rows give
                    // 6 rows.
                    row["PelroTecKey"] = "1";
                }
            }
            // The copy of the first table starts the accumulation. Each later table is joined onto
            // the result so far, so N tables need N-1 joins.
            DataTable table1 = ds.Tables[0].Copy();
            DataTable output=new DataTable();
            ArrayList primaryKeys=new ArrayList();
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataColumn column in table.PrimaryKey)
                {
                    // Key names are collected from all tables, the first one included, before it
                    // is skipped for joining.
                    primaryKeys.Add(column.ColumnName);
                }
                if (table.TableName != ds.Tables[0].TableName)
                {
                    DataTable table2 = table.Copy();
                    // The string overload resolves to the four-argument Join, which spares
                    // "PelroTecKey" from duplicate-column removal. A column name shared with the
                    // accumulated table keeps the accumulated table's values.
                    output = Join(table1, table2, joinKeyColumn.ColumnName, joinKeyColumn.ColumnName);
                    table1 = null;
                    table1 = output;
                }
            }

            for(int i=primaryKeys.Count-1;i>=0;i--) {
                if (output.Columns.Contains(primaryKeys[i].ToString()))
                {
                    output.Columns.Remove(primaryKeys[i].ToString());
                }
            }
            // Iterates backwards because each removal shifts the indexes of later columns.
            // Contains also catches the renamed "<TableName>_PelroTecKey" columns that Join
            // creates when both sides carry the key.
            for(int i=output.Columns.Count-1;i>=0;i--){
                if (output.Columns[i].ColumnName.Contains("PelroTecKey"))
                {
                    output.Columns.Remove(output.Columns[i].ColumnName);
                }
            }

            // Output has no columns when ds held a single table, because no join ever ran, or when
            // every column was removed. The fallback copies the first table and drops only the
            // added key, so its own primary-key columns remain.
            if (output.Columns.Count == 0)
            {
                output = ds.Tables[0].Copy();
                output.Columns.Remove("PelroTecKey");
            }
            return output;
        }

        /// <summary>
        /// Chains inner joins of every table onto the first through a fixed key column name, using
        /// the overload that keeps that key when both sides share it. Each table after the first
        /// must contain the column. Tables are copied before joining, so ds itself is not altered.
        /// Primary-key columns and any column whose name contains the key name are then removed. If
        /// nothing is left, the first table is returned whole.
        /// </summary>
        public static DataTable JoinDataSetNew(DataSet ds)
        {
            DataTable table1 = ds.Tables[0].Copy();
            DataTable output = new DataTable();
            ArrayList primaryKeys = new ArrayList();
            string primaryKeyColumnName = "GLTransactionType_Id";
            foreach (DataTable table in ds.Tables)
            {
                foreach (DataColumn column in table.PrimaryKey)
                {
                    primaryKeys.Add(column.ColumnName);
                }
                if (table.TableName != ds.Tables[0].TableName)
                {
                    DataTable table2 = table.Copy();
                    // The second table's copy of the key survives duplicate removal and is renamed
                    // "<TableName>_GLTransactionType_Id". The Contains check below removes it.
                    output = Join(table1, table2, primaryKeyColumnName, primaryKeyColumnName, primaryKeyColumnName);
                    table1 = null;
                    table1 = output;
                }
            }

            for (int i = primaryKeys.Count - 1; i >= 0; i--)
            {
                if (output.Columns.Contains(primaryKeys[i].ToString()))
                {
                    output.Columns.Remove(primaryKeys[i].ToString());
                }
            }
            for (int i = output.Columns.Count - 1; i >= 0; i--)
            {
                if (output.Columns[i].ColumnName.Contains(primaryKeyColumnName))
                {
                    output.Columns.Remove(output.Columns[i].ColumnName);
                }
            }

            return output.Columns.Count == 0 ? ds.Tables[0].Copy() : output;
        }

        /// <summary>
        /// Inner-joins Second onto First through a DataRelation built on the given key columns,
        /// matched by name. It first removes from the caller's Second table every column whose name
        /// also exists in First, except "PelroTecKey". So the Second key column must not share a
        /// name with a First column unless that name is "PelroTecKey". The result has First's
        /// columns followed by Second's remaining ones, with one row per matching parent and child
        /// pair.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC)
        {
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //remove duplicate columns in joining table
            foreach (DataColumn dc in First.Columns)
            {
                if (Second.Columns.Contains(dc.ColumnName) && dc.ColumnName != "PelroTecKey")
                {
                    // Removal happens before Second is copied, so the copy in ds and Second have
                    // the same columns in the same order. The positional row assembly below relies
                    // on that.
                    Second.Columns.Remove(dc.ColumnName);
                }
            }

            using (DataSet ds = new DataSet())
            {
                try
                {
                    //Use DataRelation to join two tables
                    ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                    DataColumn[] parentcolumn = new DataColumn[FJC.Length];
                    for (int i = 0; i < parentcolumn.Length; i++)
                    {
                        parentcolumn[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                    }

                    DataColumn[] childcolumn = new DataColumn[SJC.Length];
                    for (int i = 0; i < childcolumn.Length; i++)
                    {
                        childcolumn[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                    }
                    // Passing false creates no unique or foreign-key constraints. Duplicate parent
                    // keys and child rows without a parent are allowed, and each parent row still
                    // gets every child whose key values are equal.
                    DataRelation relation = new DataRelation(string.Empty, parentcolumn, childcolumn, false);
                    ds.Relations.Add(relation);

                    //Create Columns for New Table
                    for (int i = 0; i < First.Columns.Count; i++)
                    {
                        table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
                    }

                    for (int i = 0; i < Second.Columns.Count; i++)
                    {
                        if (!table.Columns.Contains(Second.Columns[i].ColumnName))
                        {
                            table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                        }
                        else
                        {
                            // A remaining name clash, which after the removal above is only the
                            // spared key, becomes "<Second.TableName>_<column>", for example
                            // "Lines_PelroTecKey".
                            table.Columns.Add((Second.TableName + "_" + Second.Columns[i].ColumnName), Second.Columns[i].DataType);
                        }
                    }

                    //Get only the linked row and insert into new table
                    table.BeginLoadData();
                    foreach (DataRow firstrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = firstrow.GetChildRows(relation);
                        // Parent rows with no matching child are skipped, so unmatched rows from
                        // either side never reach the result.
                        if (childrows != null && childrows.Length > 0)
                        {
                            object[] parentarray = firstrow.ItemArray;
                            foreach (DataRow childrow in childrows)
                            {
                                object[] childarray = childrow.ItemArray;
                                // Values are placed by position: the parent's values first, then
                                // the child's, matching the column order built above.
                                object[] newarray = new object[parentarray.Length + childarray.Length];
                                Array.Copy(parentarray, 0, newarray, 0, parentarray.Length);
                                Array.Copy(childarray, 0, newarray, parentarray.Length, childarray.Length);
                                // The result table has no primary key, so LoadDataRow always adds
                                // a new row. With acceptChanges true, each row ends in the
                                // Unchanged state.
                                table.LoadDataRow(newarray, true);
                            }
                        }
                    }

                   
                    table.EndLoadData();
                }
                finally
                {
                    ds.Dispose();
                }
            }

            return table;
        }

        /// <summary>
        /// Same relation join, except that the column name spared from duplicate removal is
        /// keyColumnName. That lets a key column with the same name on both sides serve as the join
        /// column, as JoinDataSetNew needs.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC,string keyColumnName)
        {
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //remove duplicate columns in joining table
            foreach (DataColumn dc in First.Columns)
            {
                if (Second.Columns.Contains(dc.ColumnName) && dc.ColumnName != keyColumnName)
                {
                    Second.Columns.Remove(dc.ColumnName);
                }
            }

            using (DataSet ds = new DataSet())
            {
                try
                {
                    //Use DataRelation to join two tables
                    ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                    DataColumn[] parentcolumn = new DataColumn[FJC.Length];
                    for (int i = 0; i < parentcolumn.Length; i++)
                    {
                        parentcolumn[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                    }

                    DataColumn[] childcolumn = new DataColumn[SJC.Length];
                    for (int i = 0; i < childcolumn.Length; i++)
                    {
                        childcolumn[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                    }
                    DataRelation relation = new DataRelation(string.Empty, parentcolumn, childcolumn, false);
                    ds.Relations.Add(relation);

                    //Create Columns for New Table
                    for (int i = 0; i < First.Columns.Count; i++)
                    {
                        table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
                    }

                    for (int i = 0; i < Second.Columns.Count; i++)
                    {
                        if (!table.Columns.Contains(Second.Columns[i].ColumnName))
                        {
                            table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                        }
                        else
                        {
                            table.Columns.Add((Second.TableName + "_" + Second.Columns[i].ColumnName), Second.Columns[i].DataType);
                        }
                    }

                    //Get only the linked row and insert into new table
                    table.BeginLoadData();
                    foreach (DataRow firstrow in ds.Tables[0].Rows)
                    {
                        DataRow[] childrows = firstrow.GetChildRows(relation);
                        if (childrows != null && childrows.Length > 0)
                        {
                            object[] parentarray = firstrow.ItemArray;
                            foreach (DataRow childrow in childrows)
                            {
                                object[] childarray = childrow.ItemArray;
                                object[] newarray = new object[parentarray.Length + childarray.Length];
                                Array.Copy(parentarray, 0, newarray, 0, parentarray.Length);
                                Array.Copy(childarray, 0, newarray, parentarray.Length, childarray.Length);
                                table.LoadDataRow(newarray, true);
                            }
                        }
                    }

                    table.EndLoadData();
                }
                finally
                {
                    ds.Dispose();
                }
            }

            return table;
        }

        /// <summary>
        /// Wraps single key columns into one-element arrays for the array-based join.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn FJC, DataColumn SJC)
        {
            return Join(First, Second, new DataColumn[] { FJC }, new DataColumn[] { SJC });
        }

        /// <summary>
        /// Column names are resolved on the original tables before Join runs. A name missing from
        /// its table yields null, and Join then throws on reading its ColumnName.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second, string FJC, string SJC)
        {
            return Join(First, Second, new DataColumn[] { First.Columns[FJC] }, new DataColumn[] { Second.Columns[SJC] });
        }

        /// <summary>
        /// Same lookup as the string overload, passing keyColumnName through so a shared key name
        /// is spared from duplicate removal.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second, string FJC, string SJC,string keyColumnName)
        {
            return Join(First, Second, new DataColumn[] { First.Columns[FJC] }, new DataColumn[] { Second.Columns[SJC] }, keyColumnName);
        }

        #region Windows Form Control
        public static void CentreWindowsForm(Form form)
        {
            // GetBounds returns the bounds of the screen that holds the largest part of the form.
            Rectangle scrn = Screen.GetBounds(form.Bounds);
            // Centres using ClientSize, so the border and title bar are left out of the offset. On
            // a 1920x1080 screen at the origin, an 800x600 client area gives Location (560, 240),
            // with integer division.
            form.Location = new Point(scrn.X + scrn.Width / 2 - form.ClientSize.Width / 2, scrn.Y + scrn.Height / 2 - form.ClientSize.Height / 2);
        }
        #endregion

        #region Additional Scripting Functions
        /// <summary>
        /// Builds one tree node "fn.&lt;Name&gt;" for each public static method declared on
        /// functionObject's runtime type. Each node's tooltip is built from the public
        /// "Description" field of the method's first custom attribute, then its parameters and
        /// return type. The try block wraps the whole loop, so the first failure stops it and
        /// returns the nodes built so far; a null object returns an empty list. Failures include a
        /// method with no attributes, or an attribute without that field.
        /// </summary>
        public static List<TreeNode> GetPredefinedScriptFunctions(object functionObject)
        {
            List<TreeNode> returnNodes=new List<TreeNode>();
            try
            {
                Type type = functionObject.GetType();
                MethodInfo[] methods = type.GetMethods(BindingFlags.Static | BindingFlags.Public);
                
                foreach (MethodInfo method in methods)
                {
                    TreeNode count=new TreeNode("fn." + method.Name);
                    string tooltip=string.Empty;
                    object[] attributes = method.GetCustomAttributes(false);
                    object attribute = attributes[0];
                    // Resulting tooltip layout: "Description : text", a line "Parameters : "
                    // followed by one indented "Type name" line per parameter, then "Returns :
                    // TypeName".
                    tooltip += "Description : " + (string)attribute.GetType().InvokeMember("Description", BindingFlags.GetField, null, attribute, null) + Environment.NewLine;
                    tooltip += "Parameters : ";
                    ParameterInfo[] parameters=method.GetParameters();
                    foreach(ParameterInfo parameter in parameters){
                        tooltip+=Environment.NewLine + "    " + parameter.ParameterType.Name + " " + parameter.Name;
                    }
                    tooltip+=Environment.NewLine;
                    tooltip+="Returns : " + method.ReturnType.Name;

                    count.ToolTipText = tooltip;
                    returnNodes.Add(count);
                }
                type = null;
                methods = null;
            }
            catch (Exception)
            {
            }
            return returnNodes;
        }

        /// <summary>
        /// Looks up a public method by exact name on the instance's runtime type. Returns null when
        /// no method matches, when GetMethod throws AmbiguousMatchException because the name is
        /// overloaded, or when classInstance is null.
        /// </summary>
        public static System.Reflection.MethodInfo GetMethodInfo(object classInstance, string methodName)
        {
            try
            {
                Type type = classInstance.GetType();
                System.Reflection.MethodInfo methodInfo = type.GetMethod(methodName);
                type = null;
                return methodInfo;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Get Methods

        /// <summary>
        /// Collects MAPID and MAPDESC rows across every runnable data source type for the given
        /// user and company. For each type it sets helper.Execute and then calls FillDataSet, so
        /// that order must be kept. Types that return no rows are skipped, and the combined rows
        /// are sorted by MAPID at the end.
        /// </summary>
        public static DataTable GetRunnableMaps(DataHelper helper,string userID,string companyId) {
            string MAPID = "MAPID";
            string MAPDESC = "MAPDESC";

            DataTable mapTable = new DataTable();
            mapTable.Columns.Add(MAPID);
            // Columns added by name alone are string-typed, so the final sort is textual: "10"
            // comes before "9".
            mapTable.Columns.Add(MAPDESC);

            foreach(DataRow types in DataSource.GetRunableTypes().Rows){
                string type=types["Type"].ToString();
                
                DataSet ds = new DataSet();
                // Each quoted value goes through ReplaceQuoteInString, and a null user or company
                // id becomes an empty string before escaping.
                helper.Execute = "    SELECT MAPID,MAPDESC    FROM SC40100    WHERE DataSourceType = '" + ReplaceQuoteInString(type) + "'" + "  AND MAPID IN ( \t" +
	                             "                                   SELECT MAPID FROM DYNAMICS.dbo.SC60600 A\t" +
	                             "                                   INNER JOIN DYNAMICS.dbo.SY01500 B\t" +
	                             "                                   ON A.CMPANYID = B.CMPANYID\t" +
	                             "                                   WHERE INTERID = '" + ReplaceQuoteInString(companyId ?? string.Empty) + "' AND USERID = '" + ReplaceQuoteInString(userID ?? string.Empty) + "'" +
                                 "                                     )" + "     ORDER BY MAPID";
                ds = helper.FillDataSet();
               
                // A null DataSet, a set with no tables or an empty first table all mean this type
                // contributes no maps.
                if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                {
                    foreach (DataRow ROW in ds.Tables[0].Rows)
                    {
                        DataRow row = mapTable.NewRow();
                        row[MAPID] = ROW[MAPID];
                        row[MAPDESC] = ROW[MAPDESC];
                        mapTable.Rows.Add(row);
                    }
                }
            }
            // Each query is ordered on its own, so this sort is what merges the results from all
            // types into a single MAPID order.
            SortDataTable(mapTable, MAPID);
            return mapTable;
        }
        #endregion
    }
}
