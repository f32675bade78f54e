/*
 * Collects static helpers that the engine shares. Loaders fill a DataTable from ODBC, OLE DB, SQL
 * Server, XML or XSD sources, then rename its columns to identifier-safe names. JoinDataSet adds a
 * shared string key to every table and calls Join to flatten a multi-table DataSet into one table.
 * The map-listing methods build SQL text, run it through EntityBase.ReturnSQLResults, keep the
 * rows the caller may see, and sort the result by MapId with SortDataTable. The remaining helpers
 * pretty-print XML, build Excel ODBC connection strings, list reflected method signatures into
 * tree nodes and centre forms on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Holds no fields, so every helper works only on its arguments and on the shared Setup and
    /// EntityBase state it reads.
    /// </summary>
    public static class RoutineHelper
    {
        /// <summary>
        /// Chooses which ODBC connection string ReturnExcelString builds. Excel2003 selects the
        /// .xls-only driver, and the other values select the multi-format driver with a different
        /// FIL value.
        /// </summary>
        public enum ExcelType
        {
            Excel2016,
            Excel2013,
            Excel2010,
            Excel2007,
            Excel2003
        }

        //Make XML text indented, with each node slightly indented from the node above it.
        public static string IndentXMLString(string xml)
        {
            string outXml = String.Empty;
            // The writer and the stream are disposed by the using blocks on every path, including
            // the early return from the catch.
            using (MemoryStream ms = new MemoryStream())
            {
                // Create a XMLTextWriter that will send its output to a memory stream (file)
                using (XmlTextWriter xtw =
                new XmlTextWriter(ms, Encoding.Unicode))
                {
                    // Any failure while parsing or writing is swallowed, so a caller gets an empty
                    // string both for malformed XML and for a null argument, and cannot tell these
                    // apart from empty output.
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        // Load the XmlDocument with the XML.
                        doc.LoadXml(xml);

                        // Indented formatting places each child element on its own line, one
                        // indent level deeper than its parent.
                        xtw.Formatting = Formatting.Indented;
                        // Write the XML into a formatting XmlTextWriter
                        doc.WriteContentTo(xtw);
                        // Flushing before the rewind is required, or output still buffered in the
                        // writer would be missing from what the reader returns.
                        xtw.Flush();
                        // Have to rewind the MemoryStream in order to read
                        // its contents.
                        ms.Seek(0, SeekOrigin.Begin);
                        // Read MemoryStream contents into a StreamReader.
                        StreamReader sr = new StreamReader(ms);
                        // Extract the text from the StreamReader.
                        return sr.ReadToEnd();
                    }
                    catch (Exception)
                    {
                        // Returning an empty string instead of rethrowing means callers must check
                        // for an empty result to detect failure.
                        return(String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one child node per public method signature under the existing child nodes of
        /// treeNode keyed "Convert", "Math", "String", "Decimal" and "DateTime". Each of those keys
        /// must already exist, because a missing key makes Nodes[key] null and the Add call throws.
        /// Every overload and every property accessor that GetMethods returns becomes its own
        /// entry.
        /// </summary>
        public static void ShowMethods(TreeNode treeNode)
        {
            //Get all the methods
            foreach (MethodInfo mi in typeof(Convert).GetMethods(
                        BindingFlags.Static
                        | BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.DeclaredOnly))
            {
                //Show the function declaration
                string s;
                // Builds text such as "MyObject = Convert.ToInt32(String value)". The parameter
                // types appear under their framework names, so decimal shows as "Decimal".
                s = "MyObject = Convert." + mi.Name + "(";
                ParameterInfo[] pis = mi.GetParameters();
                string param = string.Empty;
                foreach (ParameterInfo pi in pis)
                {
                    param = pi.ParameterType.Name + " " + pi.Name;
                    // Each parameter is followed by a comma, so the last comma has to be cut off
                    // once the loop ends.
                    s += param + ",";
                }
                // The trim runs only when there were parameters, so a parameterless method ends as
                // "Name()" and never loses its opening bracket.
                if (pis.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                s += ")";
                treeNode.Nodes["Convert"].Nodes.Add(s);
            }
                        //Get all the methods
            foreach (MethodInfo mi in typeof(Math).GetMethods(
                        BindingFlags.Static
                        | BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.DeclaredOnly))
            {
                //Show the function declaration
                string s;
                // For example, Math.Abs taking a decimal becomes "Math.Abs(Decimal value)" after
                // the trailing comma is trimmed.
                s = "Math." + mi.Name + "(";
                ParameterInfo[] pis = mi.GetParameters();
                string param = string.Empty;
                foreach (ParameterInfo pi in pis)
                {
                    param = pi.ParameterType.Name + " " + pi.Name;
                    s += param + ",";
                }
                if (pis.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                s += ")";
                treeNode.Nodes["Math"].Nodes.Add(s);
            }
            //Get all the methods
            foreach (MethodInfo mi in typeof(System.String).GetMethods(
                        BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.DeclaredOnly))
            {
                //Show the function declaration
                string s;
                // Leaving BindingFlags.Static out of this lookup means only instance methods of
                // String are listed, unlike Convert, Math and decimal, whose static methods are
                // also included.
                s = "MyString." + mi.Name + "(";
                ParameterInfo[] pis = mi.GetParameters();
                string param = string.Empty;
                foreach (ParameterInfo pi in pis)
                {
                    param = pi.ParameterType.Name + " " + pi.Name;
                    s += param + ",";
                }
                if (pis.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                s += ")";
                treeNode.Nodes["String"].Nodes.Add(s);
            }
            //Get all the methods
            foreach (MethodInfo mi in typeof(decimal).GetMethods(
                        BindingFlags.Static
                        | BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.DeclaredOnly))
            {
                //Show the function declaration
                string s;
                s = "MyDecimal." + mi.Name + "(";
                ParameterInfo[] pis = mi.GetParameters();
                string param = string.Empty;
                foreach (ParameterInfo pi in pis)
                {
                    param = pi.ParameterType.Name + " " + pi.Name;
                    s += param + ",";
                }
                if (pis.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                s += ")";
                treeNode.Nodes["Decimal"].Nodes.Add(s);
            }
            // As with String, only instance members of DateTime are listed here, so static members
            // such as Parse do not appear.
            foreach (MethodInfo mi in typeof(System.DateTime).GetMethods(
                        BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.DeclaredOnly))
            {
                //------------------------------------------------------
                //Show the function declaration
                //------------------------------------------------------
                string s;
                s = "MyDateTime." + mi.Name + "(";
                ParameterInfo[] pis = mi.GetParameters();
                string param = string.Empty;
                foreach (ParameterInfo pi in pis)
                {
                    param = pi.ParameterType.Name + " " + pi.Name;
                    s += param + ",";
                }
                if (pis.Length > 0)
                    s = s.Substring(0, s.Length - 1);
                s += ")";
                treeNode.Nodes["DateTime"].Nodes.Add(s);
            }

        }

        public static string ConvertToSQLDate(DateTime Date)
        {
            // The parts are not zero-padded, so year Y, month 3 and day 5 give "Y-3-5" rather than
            // a fixed-width date.
            return(Date.Year + @"-" + Date.Month + @"-" + Date.Day);            
        }

        public static string RemoveSingleQuotes(string str)
        {
            // TrimStart and TrimEnd strip every leading and trailing quote, not just one pair, so
            // "''abc'" becomes "abc". Quotes inside the text are kept, and a null argument throws.
            str = str.TrimStart(Convert.ToChar(@"'"));
            str = str.TrimEnd(Convert.ToChar(@"'"));

            return str;
        }

        /// <summary>
        /// Sorts the caller's own DataTable instance in place, ascending by the given DataView sort
        /// expression. Every row is replaced by a new row in the Added state, so the original row
        /// objects and their RowState values are not kept.
        /// </summary>
        public static void SortDataTable(this DataTable dataTable, string sortColumn)
        {          
               // Clone copies only the schema, so the sorted rows can be staged in copyDataTable
               // before the original is emptied.
               DataTable copyDataTable = dataTable.Clone();
               int rows = dataTable.Rows.Count;
               int columns = dataTable.Columns.Count;
               // A null filter with a sort expression returns the current rows already ordered,
               // for example "MapId" ascending or "MapId DESC".
               DataRow[] foundRows = dataTable.Select(null, sortColumn);

               for (int i = 0; i < rows; i++)
               {
                   object[] fields = new object[columns];
                   for (int ii = 0; ii < columns; ii++)
                   {
                       // Values are copied into a fresh array because a DataRow belongs to one
                       // table and cannot be added to the clone directly.
                       fields[ii] = foundRows[i][ii];
                   }
                   DataRow copyRow = copyDataTable.NewRow();
                   copyRow.ItemArray = fields;
                   copyDataTable.Rows.Add(copyRow);
               }
               // The original is emptied only after every value has been copied out, since
               // clearing it earlier would detach the rows that foundRows refers to.
               dataTable.Rows.Clear();
               for (int i = 0; i < copyDataTable.Rows.Count; i++)
               {
                   object[] fields = new object[columns];
                   for (int ii = 0; ii < columns; ii++)
                   {
                       fields[ii] = copyDataTable.Rows[i][ii];
                   }
                   DataRow copyRow = dataTable.NewRow();
                   copyRow.ItemArray = fields;
                   dataTable.Rows.Add(copyRow);
               }                      
        }

        /// <summary>
        /// Works like the two-argument overload, but for asc false it copies the ascending result
        /// in reverse to produce descending order.
        /// </summary>
        public static void SortDataTable(DataTable dataTable, string sortColumn, bool asc)
        {
            DataTable copyDataTable = dataTable.Clone();
            int rows = dataTable.Rows.Count;
            int columns = dataTable.Columns.Count;
            DataRow[] foundRows = dataTable.Select(null, sortColumn);

            if (asc)
            {
                for (int i = 0; i < rows; i++)
                {
                    object[] fields = new object[columns];
                    for (int ii = 0; ii < columns; ii++)
                    {
                        fields[ii] = foundRows[i][ii];
                    }
                    DataRow copyRow = copyDataTable.NewRow();
                    copyRow.ItemArray = fields;
                    copyDataTable.Rows.Add(copyRow);
                }
            }
            else
            {
                // The loop counts down from rows to 1 and reads index i-1. With 3 rows it reads
                // foundRows[2], then [1], then [0], which reverses the ascending order.
                for (int i = rows; i > 0; i--)
                {
                    object[] fields = new object[columns];
                    for (int ii = 0; ii < columns; ii++)
                    {
                        fields[ii] = foundRows[(i-1)][ii];
                    }
                    DataRow copyRow = copyDataTable.NewRow();
                    copyRow.ItemArray = fields;
                    copyDataTable.Rows.Add(copyRow);
                }
            }

            // Writing the staged rows back into the same instance keeps existing references to the
            // table, such as data bindings, pointing at the sorted data.
            dataTable.Rows.Clear();
            for (int i = 0; i < copyDataTable.Rows.Count; i++)
            {
                object[] fields = new object[columns];
                for (int ii = 0; ii < columns; ii++)
                {
                    fields[ii] = copyDataTable.Rows[i][ii];
                }
                DataRow copyRow = dataTable.NewRow();
                copyRow.ItemArray = fields;
                dataTable.Rows.Add(copyRow);
            }
        }

        public static string ConvertToSQLTime(DateTime Date)
        {
            // No part is padded, and the milliseconds are always ".000", so 9 hours, 5 minutes and
            // 7 seconds give "9:5:7.000".
            return(Date.Hour.ToString() + ":" + Date.Minute.ToString() + ":"
            + Date.Second.ToString() + ".000");
        }

        public static string ReplaceQuoteInString(string replaceString)
        {
            // Doubles every single quote, so "it's" becomes "it''s". Unlike EscapeSqlValue, this
            // throws on null.
            return(replaceString.Replace(@"'",@"''"));
        }

        //Double single quotes so a value stays inside its SQL literal
        private static string EscapeSqlValue(string value)
        {
            // Null passes through unchanged. AppendFormat then renders it as an empty string, so a
            // null argument ends up as the empty literal '' in the built query.
            return (value == null ? null : value.Replace(@"'", @"''"));
        }

        public static string ReturnExcelString(ExcelType type, string path)
        {
            // For Excel2003, DefaultDir is the folder part of path, cut at the last backslash, so
            // "C:\data\book.xls" gives "C:\data". A path with no backslash makes Substring throw.
            if(type == ExcelType.Excel2003)
                return("DBQ=" + path + 
                ";DefaultDir=" + path.Substring(0,path.LastIndexOf("\\")) + 
                ";Driver={Microsoft Excel Driver (*.xls)};DriverId=790;FIL=excel 8.0;MaxBufferSize=2048;MaxScanRows=8" +
                ";PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;");
            else if(type == ExcelType.Excel2007)
                return("DBQ=" + path + ";DefaultDir=" + @";Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 12.0;MaxBufferSize=2048;MaxScanRows=8" +
                @";PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes");
            else if (type == ExcelType.Excel2010)
                return ("DBQ=" + path + ";DefaultDir=" + @";Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 14.0;MaxBufferSize=2048;MaxScanRows=8" +
	            @";PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;FirstRowHasNames=0;");
            else if (type == ExcelType.Excel2013)
                return ("DBQ=" + path + ";DefaultDir=" + @";Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 15.0;MaxBufferSize=2048;MaxScanRows=8" +
                @";PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;FirstRowHasNames=0;");
            else if(type == ExcelType.Excel2016)
                return ("DBQ=" + path + ";DefaultDir=" + @";Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DriverId=1046;FIL=excel 16.0;MaxBufferSize=2048;MaxScanRows=8" +
           @";PageTimeout=5;ReadOnly=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;FirstRowHasNames=0;");
            else
                return(String.Empty);

        }

        /// <summary>
        /// Maps a position number to a ColumnSetting.ColumnFunction name: 1 gives "Sum", 2 "Min", 3
        /// "Max", 4 "First" and 5 "Last". Position 0, and any value outside 1 to 5, gives an empty
        /// string.
        /// </summary>
        public static string ReturnFunctionString(int Position)
        {
            //Get the function name based on Position
            switch (Position)
            {
                case 0:
                    return(String.Empty);
      
                case 1:
                    return(ColumnSetting.ColumnFunction.Sum.ToString());       
                    
                case 2:
                    return(ColumnSetting.ColumnFunction.Min.ToString());

                case 3:
                    return(ColumnSetting.ColumnFunction.Max.ToString());

                case 4:
                    return(ColumnSetting.ColumnFunction.First.ToString());

                case 5:
                    return(ColumnSetting.ColumnFunction.Last.ToString());

                default:
                    return(String.Empty);
            }  
  
        }

        /// <summary>
        /// Runs executeString and returns the first result table after its column names have been
        /// made identifier-safe. The adapter opens and closes the connection itself. A statement
        /// that returns no result set leaves the DataSet without tables, so ds.Tables[0] throws.
        /// </summary>
        public static DataTable FillTableFromODBC(string connectionString, string executeString)
        {
            //Open the connection
            using (OdbcConnection Con = new OdbcConnection(connectionString))
            {
                //Run the Execute
                using (OdbcCommand Command = new OdbcCommand
                    { Connection = Con, CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout), })
                {
                    // The adapter's SelectCommand is this same Command object, so setting its
                    // CommandText below gives the command both its text and the connection and
                    // timeout already set on it.
                    using (OdbcDataAdapter da = new OdbcDataAdapter(Command))
                    {
                        //Load the data into the data adapter
                        da.SelectCommand.CommandText = executeString;

                        //Create the dataset and fill
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        // Every table in the DataSet is renamed, even though only the first one is
                        // returned.
                        ReplaceInvalidColumnName(ds);
                        return (ds.Tables[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the ODBC loader for OLE DB providers and uses the same timeout from Setup.
        /// </summary>
        public static DataTable FillTableFromOLEDB(string connectionString, string executeString)
        {
            //Open the connection
            using (OleDbConnection Con = new OleDbConnection(connectionString))
            {
                //Run the Execute
                using (OleDbCommand Command = new OleDbCommand
                    { Connection = Con, CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout), })
                {
                    using (OleDbDataAdapter da = new OleDbDataAdapter(Command))
                    {
                        //Load the data into the data adapter
                        da.SelectCommand.CommandText = executeString;

                        //Create the dataset and fill
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        ReplaceInvalidColumnName(ds);
                        return (ds.Tables[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the column-name cleanup to every table in the DataSet.
        /// </summary>
        public static void ReplaceInvalidColumnName(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                ReplaceInvalidColumnName(table);
            }
        }

        /// <summary>
        /// Column names are changed in place, so two source names that collapse to the same result,
        /// such as "A-B" and "A+B" both becoming "A_B", make the rename throw a
        /// DuplicateNameException.
        /// </summary>
        public static void ReplaceInvalidColumnName(this DataTable table)
        {
            foreach (DataColumn c in table.Columns)
            {
                // Spaces are removed before the other characters are replaced, so "Unit Price ($)"
                // becomes "UnitPrice($)" and then "UnitPrice___".
                c.ColumnName = RoutineHelper.ReplaceAllInvalidCSharpChars(c.ColumnName.Replace(" ",""));
            }
        }

        /// <summary>
        /// Gives the same result for a single name that the table version gives for a column, so
        /// callers can predict a renamed column's name before loading any data.
        /// </summary>
        public static string ReplaceInvalidColumnName(string name)
        {
            return RoutineHelper.ReplaceAllInvalidCSharpChars(name.Replace(" ", ""));
        }


        /// <summary>
        /// When rowCount is 0, only the schema is loaded, giving the columns with no rows.
        /// Otherwise at most rowCount rows are read from the start. In both cases the table is
        /// named "Table".
        /// </summary>
        public static DataTable FillTableFromODBC(string connectionString, string executeString, int rowCount)
        {
            //Open the connection
            using (OdbcConnection Con = new OdbcConnection(connectionString))
            {
                using (OdbcCommand Command = new OdbcCommand())
                {
                    Command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                    Command.Connection = Con;
                    using (OdbcDataAdapter da = new OdbcDataAdapter(Command))
                    {
                        //Load the data into the data adapter
                        da.SelectCommand.CommandText = executeString;

                        //Create the dataset and fill
                        DataSet ds = new DataSet();
                        // FillSchema reads the result's column metadata without fetching any rows.
                        // This is the preview path that callers reach by passing 0.
                        if (rowCount == 0)
                            da.FillSchema(ds, System.Data.SchemaType.Source, "Table");
                        else
                        da.Fill(ds, 0, rowCount, "Table");
                        // The using block would also close the connection. This explicit Close
                        // ends it before the column renaming runs.
                        Con.Close();
                        ReplaceInvalidColumnName(ds);
                        return (ds.Tables[0]);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the ODBC row-limited loader, but for OLE DB. A rowCount of 0 returns the schema
        /// only, and a larger value caps the number of rows read.
        /// </summary>
        public static DataTable FillTableFromOLEDB(string connectionString, string executeString, int rowCount)
        {
            //Open the connection
            using (OleDbConnection Con = new OleDbConnection(connectionString))
            {
                using (OleDbCommand Command = new OleDbCommand())
                {
                    Command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                    Command.Connection = Con;
                    using (OleDbDataAdapter da = new OleDbDataAdapter(Command))
                    {
                        //Load the data into the data adapter
                        da.SelectCommand.CommandText = executeString;

                        //Create the dataset and fill
                        DataSet ds = new DataSet();
                        if (rowCount == 0)
                            da.FillSchema(ds, System.Data.SchemaType.Source, "Table");
                        else
                            da.Fill(ds, 0, rowCount, "Table");

                        ReplaceInvalidColumnName(ds);
                        return (ds.Tables[0]);
                    }
                }
            }
        }

        /// <summary>
        /// SQL Server variant. The query text and the connection are passed straight into the
        /// SqlCommand constructor, and the timeout is taken from Setup like the other loaders.
        /// </summary>
        public static DataTable FillTableFromMssql(string connectionString, string executeString)
        {
            //Open the connection
            using (SqlConnection Con = new SqlConnection(connectionString))
            {
                //Run the Execute
                using (SqlCommand Command = new SqlCommand(executeString, Con) 
                    { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout), })
                {
                    using (SqlDataAdapter da = new SqlDataAdapter(Command))
                    {
                        //Create the dataset and fill
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        // Naming the first table "Table" matches the name the row-limited loaders
                        // give their result.
                        ds.Tables[0].TableName = "Table";
                        ReplaceInvalidColumnName(ds);
                        return (ds.Tables[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Removes, rather than replaces, every character that Path.GetInvalidFileNameChars lists,
        /// so "a/b:c.txt" becomes "abc.txt" on Windows.
        /// </summary>
        public static string ReplaceAllInvalidFileChars(string str)
        {
            //Loop through each invalid char for filenames
            foreach (char chInvalid in Path.GetInvalidFileNameChars())
            {
                str = str.Replace(chInvalid.ToString(), "");
            }

            //Return the string with no invalid chars
            return (str);
        }

        /// <summary>
        /// Replaces each listed punctuation character with one underscore, so the length of the
        /// string never changes. Characters not in the list, including spaces, pass through
        /// unchanged, which is why callers remove spaces first.
        /// </summary>
        public static string ReplaceAllInvalidCSharpChars(string str)
        {
            //Replace each invalid char for C# names
            str = str.Replace("+", "_");
            str = str.Replace("-", "_");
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

            //Return the string with no invalid chars
            return (str);
        }
        /// <summary>
        /// Returns true when the name holds any listed punctuation or any space. "Net Amount"
        /// becomes "NetAmount", which differs from the input, so the result is true. "Amount" is
        /// unchanged, so the result is false.
        /// </summary>
        public static bool HasInvalidCSharpChars(string str)
        {
            string cleanedName = ReplaceAllInvalidCSharpChars(str);
            cleanedName = cleanedName.Replace(" ", string.Empty);
            return cleanedName != str;
        }


        /// <summary>
        /// ReadXmlSchema builds the tables and columns without any rows, so the joined result
        /// describes the column layout and has no data rows.
        /// </summary>
        public static DataTable FillTableFromXSD(string Path)
        {
            //Create the dataset
            DataSet ds = new DataSet();

            //Read the XSD into the DataSet
            ds.ReadXmlSchema(Path);

            return(JoinDataSet(ds));
        }

        public static DataTable FillTableFromXML(string xml)
        {
            DataSet ds = new DataSet();
            // ReadXml infers a schema when the XML carries none, so nested elements become
            // separate related tables. JoinDataSet then flattens them into one table.
            ds.ReadXml(new StringReader(xml));
            return (JoinDataSet(ds));
        }

        /// <summary>
        /// Flattens every table of the DataSet into one table. Each table gets a string column
        /// "PelroTecKey" set to "1", and joining on that column pairs every row so far with
        /// every row of the next table. A first table with 2 rows and a second with 3 rows
        /// therefore give 6 rows. The key columns and any primary-key columns are dropped
        /// afterwards.
        /// </summary>
        public static DataTable JoinDataSet(DataSet ds)
        {
            //Create a Temp column to Join on
            DataColumn keyColumn = new DataColumn("PelroTecKey");
            // keyColumn is never added to a table. Only its name is used, as the join column name.
            keyColumn.DataType = System.Type.GetType("System.String");
            //Need to add to all tables
            foreach (DataTable dataTable in ds.Tables)
            {
                // A new DataColumn is created for each table because one column object cannot
                // belong to two tables.
                DataColumn keyColumnForEach = new DataColumn("PelroTecKey");
                keyColumnForEach.DataType = System.Type.GetType("System.String");
                dataTable.Columns.Add(keyColumnForEach);

                foreach(DataRow row in dataTable.Rows)
                {
                    // Every row gets the same value, so the key matches all rows. This is what
                    // makes each join a cross product rather than a lookup.
                    row["PelroTecKey"] = "1";
                }
            }

            //Loop each table, used the standard dataset generated from the connector 
            //to hold all the changes
            DataTable dataTablePotential = ds.Tables[0].Copy();
            DataTable dataTableNew = dataTablePotential;

            //Need Ids to Remove Later
            System.Collections.ArrayList ids = new System.Collections.ArrayList();

            // This loop also visits the first table, so its primary-key names are collected for
            // removal even though it is never joined as a child.
            for (int I = 0; I < ds.Tables.Count; I++)
            {
                //Check to see if we are dealing with the first table
                foreach (DataColumn column in ds.Tables[I].PrimaryKey)
                {
                    ids.Add(column.ColumnName);
                }
                // Skips the first table, which already serves as the starting parent. Every other
                // table is joined onto the accumulated result in DataSet order.
                if (ds.Tables[I].TableName != ds.Tables[0].TableName)
                {
                    //Create the DataTable to be Added
                    DataTable dataTableAdd = ds.Tables[I].Copy();

                    //Join Two Tables

                    //Get the DataTable to work with
                    dataTableNew = RoutineHelper.Join(dataTablePotential, dataTableAdd,
                        keyColumn.ColumnName, keyColumn.ColumnName);

                    //Clear Potential and Make Equal to New Table
                    dataTablePotential = null;
                    dataTablePotential = dataTableNew;
                }
            }

            //Remove Any Ids
            dataTableNew.Constraints.Clear();
            for (int I = ids.Count - 1; I >= 0; I--)
            {
                // Removes columns named after any table's primary key, such as key columns added
                // when a schema is inferred, so they do not appear in the flattened output.
                if (dataTableNew.Columns.Contains(ids[I].ToString()))
                    dataTableNew.Columns.Remove(ids[I].ToString());
            }

            //Remove the PelroTecKey columns
            for (int I = dataTableNew.Columns.Count - 1; I >= 0; I--)
            {
                // Contains rather than an exact match also catches the prefixed copies such as
                // "Lines_PelroTecKey" that Join creates when the key name already exists.
                if (dataTableNew.Columns[I].ColumnName.Contains("PelroTecKey"))
                {
                    dataTableNew.Columns.Remove(dataTableNew.Columns[I].ColumnName);
                }
            }

            //Return the new DataTable if we have columns
            if (dataTableNew.Columns.Count > 0)
                return(dataTableNew);
            else
                return (ds.Tables[0].Copy());
        }

        /// <summary>
        /// Flattens the DataSet like JoinDataSet, but joins on the existing column
        /// "GLTransactionType_Id" instead of adding a key. Every joined table and the accumulated
        /// result must contain that column, or the column lookup inside Join yields null and a
        /// NullReferenceException follows.
        /// </summary>
        public static DataTable JoinDataSetNew(DataSet ds)
        {
            DataTable dataTablePotential = ds.Tables[0].Copy();
            DataTable dataTableNew = new DataTable();
            //Need Ids to Remove Later
            System.Collections.ArrayList ids = new System.Collections.ArrayList();
            // Passing this name as keyColumnName also stops Join from stripping it from the child
            // table, so the relation can be built on both sides.
            var joinColumn = "GLTransactionType_Id";

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                //Check to see if we are dealing with the first table
                foreach (DataColumn column in ds.Tables[i].PrimaryKey)
                {
                    ids.Add(column.ColumnName);
                }
                if (ds.Tables[i].TableName != ds.Tables[0].TableName)
                {
                    //Create the DataTable to be Added
                    DataTable dataTableAdd = ds.Tables[i].Copy();

                    //Join Two Tables

                    //Get the DataTable to work with
                    dataTableNew = RoutineHelper.Join(dataTablePotential, dataTableAdd, joinColumn, joinColumn, joinColumn);

                    //Clear Potential and Make Equal to New Table
                    dataTablePotential = null;
                    dataTablePotential = dataTableNew;
                }
            }

            //Remove Any Ids
            for (int i = ids.Count - 1; i >= 0; i--)
            {
                if (dataTableNew.Columns.Contains(ids[i].ToString()))
                    dataTableNew.Columns.Remove(ids[i].ToString());
            }

            //Remove the join columns
            for (int i = dataTableNew.Columns.Count - 1; i >= 0; i--)
            {
                // Any column whose name contains the join column name is dropped, including the
                // prefixed copy that Join creates for the child table.
                if (dataTableNew.Columns[i].ColumnName.Contains(joinColumn))
                {
                    dataTableNew.Columns.Remove(dataTableNew.Columns[i].ColumnName);
                }
            }

            //Return the new DataTable if we have columns
            if (dataTableNew.Columns.Count > 0)
                return (dataTableNew);
            else
                return (ds.Tables[0].Copy());
        }

        //Function joins two DataTables to create a Distinct list from First on Union from two
        #region Public DataTable Join

        public static DataTable Join(DataTable First, DataTable Second,
        DataColumn[] FJC, DataColumn[] SJC)
        {//-----------------------------------------------------------------------------
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //Remove Duplicates in Second
            foreach (DataColumn col in First.Columns)
            {
                // Columns that the child shares with First are deleted from the caller's Second
                // table itself, not from a copy. The key column named "PelroTecKey" is kept so
                // it can be related. This must happen before the copies and the output columns are
                // built, or the merged row arrays would not line up with the output columns.
                if (Second.Columns.Contains(col.ColumnName))
                    if (col.ColumnName != "PelroTecKey")
                    {
                        Second.Columns.Remove(col.ColumnName);
                    }
            }

            //Use DataSet to make Use of Relations
            //Note: Relations are easier to use then Merge when using multiple-columns
            using (DataSet ds = new DataSet())
            {
                //Add Copies of Both Datatable
                ds.Tables.AddRange(new DataTable[] {First.Copy(), Second.Copy()});

                //Relate Bot DataSet Tables
                DataColumn[] parentcolumns = new DataColumn[FJC.Length];
                // The relation is built on the copies inside the local DataSet. Only each column's
                // name is used to find it there, so the passed DataColumn objects may belong to
                // other tables.
                for (int i = 0; i < parentcolumns.Length; i++) { parentcolumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName]; }

                DataColumn[] childcolumns = new DataColumn[SJC.Length];
                for (int i = 0; i < childcolumns.Length; i++) { childcolumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName]; }

                // Passing false creates no constraints, so the parent key does not need to be
                // unique. This is what lets every "1" row of JoinDataSet match every child row.
                // Adding the relation throws if the parent and child column types differ.
                DataRelation relation = new DataRelation(string.Empty, parentcolumns, childcolumns, false);
                ds.Relations.Add(relation);

                //Create Columns for New Table
                for (int colI = 0; colI < First.Columns.Count; colI++)
                { table.Columns.Add(First.Columns[colI].ColumnName, First.Columns[colI].DataType); }

                // The output lists First's columns, then Second's, in the same order as the merged
                // arrays below.
                for (int colJ = 0; colJ < Second.Columns.Count; colJ++)
                {
                    if (!table.Columns.Contains(Second.Columns[colJ].ColumnName))
                    {
                        table.Columns.Add(Second.Columns[colJ].ColumnName, Second.Columns[colJ].DataType);
                    }
                    else
                    {
                        // A Second column whose name already exists in the output, normally only
                        // the kept key, is prefixed with the child table name. For example,
                        // "PelroTecKey" becomes "Lines_PelroTecKey".
                        table.Columns.Add(Second.TableName + "_" + Second.Columns[colJ].ColumnName, Second.Columns[colJ].DataType);
                    }
                }

                //To Reduce the Amount of memory Allocated to the Final Table
                table.BeginLoadData();

                //Write Values to Table
                foreach (DataRow parentRow in ds.Tables[0].Rows)
                {
                    // Only parent rows with at least one child produce output, so this is an inner
                    // join, and a parent row with no match is dropped.
                    DataRow[] childRows = parentRow.GetChildRows(relation);      

                    if (childRows != null && childRows.Length > 0)
                    {
                        object[] parentArray = parentRow.ItemArray;

                        foreach (DataRow childRow in childRows)
                        {
                            object[] childArray = childRow.ItemArray;

                            // The merged length always equals the output column count, because
                            // both are First's columns plus the pruned Second's columns.
                            object[] mergedArray = new object[parentArray.Length + childArray.Length];
                            Array.Copy(parentArray, 0, mergedArray, 0, parentArray.Length);
                            Array.Copy(childArray, 0, mergedArray, parentArray.Length, childArray.Length);

                            // The output has no primary key, so LoadDataRow appends a new row
                            // every time. Passing true accepts it, leaving the row Unchanged.
                            table.LoadDataRow(mergedArray, true);
                        }
                    }
                }

                //To Reduce the Amount of Memory Allocated to the Final Table
                table.EndLoadData();
            }

            //Output Final Join
            return table;
        }

        /// <summary>
        /// Same inner join as the array overload, except that the kept shared column is the one
        /// named keyColumnName instead of "PelroTecKey". Second is pruned in place in the same
        /// way.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second,
        DataColumn[] FJC, DataColumn[] SJC, string keyColumnName)
        {//-----------------------------------------------------------------------------
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //Remove Duplicates in Second
            foreach (DataColumn col in First.Columns)
            {
                if (Second.Columns.Contains(col.ColumnName))
                    if (col.ColumnName != keyColumnName)
                    {
                        // Shared columns other than keyColumnName are removed from the caller's
                        // Second, so its values come only from First in the result.
                        Second.Columns.Remove(col.ColumnName);
                    }
            }

            //Use DataSet to make Use of Relations
            //Note: Relations are easier to use then Merge when using multiple-columns
            using (DataSet ds = new DataSet())
            {
                //Add Copies of Both Datatable
                ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                //Relate Bot DataSet Tables
                DataColumn[] parentcolumns = new DataColumn[FJC.Length];
                for (int i = 0; i < parentcolumns.Length; i++) { parentcolumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName]; }

                DataColumn[] childcolumns = new DataColumn[SJC.Length];
                for (int i = 0; i < childcolumns.Length; i++) { childcolumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName]; }

                // With no constraints, duplicate key values on either side are allowed, and each
                // parent row is joined to all of its matching child rows.
                DataRelation relation = new DataRelation(string.Empty, parentcolumns, childcolumns, false);
                ds.Relations.Add(relation);

                //Create Columns for New Table
                for (int colI = 0; colI < First.Columns.Count; colI++)
                { table.Columns.Add(First.Columns[colI].ColumnName, First.Columns[colI].DataType); }

                for (int colJ = 0; colJ < Second.Columns.Count; colJ++)
                {
                    if (!table.Columns.Contains(Second.Columns[colJ].ColumnName))
                    {
                        table.Columns.Add(Second.Columns[colJ].ColumnName, Second.Columns[colJ].DataType);
                    }
                    else
                    {
                        // A duplicate name, in practice keyColumnName, is stored as the child
                        // table name, then "_", then the column name. JoinDataSetNew removes it
                        // later by substring match.
                        table.Columns.Add(Second.TableName + "_" + Second.Columns[colJ].ColumnName, Second.Columns[colJ].DataType);
                    }
                }

                //To Reduce the Amount of memory Allocated to the Final Table
                table.BeginLoadData();

                //Write Values to Table
                foreach (DataRow parentRow in ds.Tables[0].Rows)
                {
                    // Parents without matching children are skipped, so they do not appear in the
                    // result.
                    DataRow[] childRows = parentRow.GetChildRows(relation);

                    if (childRows != null && childRows.Length > 0)
                    {
                        object[] parentArray = parentRow.ItemArray;

                        foreach (DataRow childRow in childRows)
                        {
                            object[] childArray = childRow.ItemArray;

                            // The parent values are copied first and the child values follow,
                            // matching the order in which the output columns were added.
                            object[] mergedArray = new object[parentArray.Length + childArray.Length];
                            Array.Copy(parentArray, 0, mergedArray, 0, parentArray.Length);
                            Array.Copy(childArray, 0, mergedArray, parentArray.Length, childArray.Length);

                            table.LoadDataRow(mergedArray, true);
                        }
                    }
                }

                //To Reduce the Amount of Memory Allocated to the Final Table
                table.EndLoadData();
            }

            //Output Final Join
            return table;
        }

        /// <summary>
        /// Wraps the single parent and child columns in one-element arrays for the array overload.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second,
        DataColumn FJC, DataColumn SJC)
        {//-----------------------------------------------------------------------------
            return Join(First, Second,
                new DataColumn[] { FJC },
                new DataColumn[] { SJC });
        }

        /// <summary>
        /// FJC is looked up in First and SJC in Second. The array overload uses only their names
        /// to find the columns in each copy.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second,
        string FJC, string SJC)
        {//-----------------------------------------------------------------------------
            return Join(First, Second,
                new DataColumn[] { First.Columns[FJC] },
                new DataColumn[] { Second.Columns[SJC] });
        }

        /// <summary>
        /// Same as the string overload above, and also passes keyColumnName through so that column
        /// is kept in Second.
        /// </summary>
        public static DataTable Join(DataTable First, DataTable Second,
        string FJC, string SJC, string keyColumnName)
        {//-----------------------------------------------------------------------------
            return Join(First, Second,
                new DataColumn[] { First.Columns[FJC] },
                new DataColumn[] { Second.Columns[SJC] }, keyColumnName);
        }

        #endregion

        public static void CentreWindowsForm(this Form form)
        {
            // Determines the size of the entire working area
            Rectangle bounds = Screen.GetBounds(form.Bounds);
            // Adds the origin of the bounds, so a form on a second screen stays there, and centres
            // by ClientSize rather than the outer size. On a 1920 by 1080 screen at (0, 0), an 800
            // by 600 client area is placed at (560, 240).
            form.Location = new System.Drawing.Point(bounds.X + (bounds.Width / 2) - (form.ClientSize.Width / 2),
                          bounds.Y + (bounds.Height / 2) - (form.ClientSize.Height / 2));
        }

        /// <summary>
        /// Centres form within the working area of the screen that shows parent, so the taskbar is
        /// excluded.
        /// </summary>
        public static void CentreWindowsForm(this Form form, Form parent)
        {
            // Determines the size of the entire working area
            form.StartPosition = FormStartPosition.Manual;
            Screen mScreen = Screen.FromControl(parent);
            if (mScreen.Primary)
            {
                Rectangle workingArea = mScreen.WorkingArea;
                form.Location = new Point()
                {
                    X = Math.Max(workingArea.X, workingArea.X + (workingArea.Width - form.Width) / 2),
                    Y = Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - form.Height) / 2)
                };
            }
            else
            {
                Rectangle workingArea = mScreen.WorkingArea;
                form.Location = new Point()
                {
                    X = Math.Max(workingArea.X, workingArea.X + (workingArea.Width - form.Width) / 2),
                    Y = Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - form.Height) / 2)
                };

            }
        }

        /// <summary>
        /// Lists published maps as MapId and MapDescription pairs. Only maps that
        /// Setup.User.AccessMap allows are kept.
        /// </summary>
        public static DataTable GetPublishedMaps()
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";

            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            // Each result item is expected to be an object array whose first two elements hold the
            // map id and the description, in the order selected here.
            IList list = EntityBase.ReturnSQLResults("Select Map.MapId, Map.MapDescription from Map where Map.IsPublished = 1");
            foreach (object[] obj in list)
            {
                if (Setup.User.AccessMap(obj[0].ToString()))
                {
                    ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString()});
                }
            }

            // The columns are untyped and so hold strings, which makes the sort textual: "10"
            // sorts before "9".
            SortDataTable(ds, MapId);
            return (ds);
        }

        /// <summary>
        /// Same as GetPublishedMaps but for maps whose IsPublished flag is 0, again filtered by
        /// Setup.User.AccessMap and sorted by MapId.
        /// </summary>
        public static DataTable GetPendingMaps()
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";

            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            IList list = EntityBase.ReturnSQLResults("Select Map.MapId, Map.MapDescription from Map where Map.IsPublished = 0");
            foreach (object[] obj in list)
            {
                if (Setup.User.AccessMap(obj[0].ToString()))
                {
                    ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString() });
                }
            }

            SortDataTable(ds, MapId);
            return (ds);
        }
        /// <summary>
        /// Lists published maps that can be run, filtered by Setup.User.AccessMap. With smartList
        /// true, only maps whose bulk data source is the SmartList source type are listed. With
        /// false, all other bulk sources are listed together with every map that has a change data
        /// source.
        /// </summary>
        public static DataTable GetRunnableMaps(bool smartList)
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";


            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            IList list;
            if (smartList)
            {
                list = EntityBase.ReturnSQLResults(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase
	                    inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1
                        where DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource'");
            }
            else
            {
                // UNION also removes duplicate rows, so a map that appears in both the bulk and
                // change source tables with the same description is listed once.
                list = EntityBase.ReturnSQLResults(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase
	                    inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1
                        where DataSourceType <> 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource'
                    UNION
                    Select ChangeDataSourceBase.MapId, Map.MapDescription from ChangeDataSourceBase
	                    inner join Map on ChangeDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1");
            }
            foreach (object[] obj in list)
            {
                // Access is checked in code, row by row, rather than in the SQL, so the query
                // returns every published map of that source kind.
                if (Setup.User.AccessMap(obj[0].ToString()))
                {
                    ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString() });
                }
            }

            SortDataTable(ds, MapId);
            return (ds);
        }

        /// <summary>
        /// Returns one row per data source column of the map, with IsRequired taken from
        /// map.IsKeyColumn. The untyped column stores that value as the text "True" or "False". An
        /// unknown map id gives an empty table with both columns.
        /// </summary>
        public static DataTable GetMapColumns(string mapId)
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("ColumnName");
            ds.Columns.Add("IsRequired");

            Map map = EntityBase.Get<Map>(mapId);
            if (map != null)
            {
                // Only columns of type DataSourceColumn are listed, so other ColumnBase kinds on
                // the map are skipped.
                foreach (ColumnBase column in map.Columns.Where(t => t is DataSourceColumn))
                {
                    ds.Rows.Add(new object[] { column.Name, map.IsKeyColumn(column.Name) });
                }

            }

            return (ds);

        }

        /// <summary>
        /// Like GetMapColumns, but keeps only data source columns that at least one line parameter
        /// refers to by ColumnSettingColumnName. The match is an exact, case-sensitive string
        /// comparison.
        /// </summary>
        public static DataTable GetMappedMapColumns(string mapId)
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("ColumnName");
            ds.Columns.Add("IsRequired");

            Map map = EntityBase.Get<Map>(mapId);
            if (map != null)
            {
                foreach (ColumnBase column in map.Columns.Where(t => t is DataSourceColumn))
                {
                    // The found flag makes each column appear at most once, even if many lines or
                    // parameters use it. Once it is set, the remaining loops run without doing
                    // anything.
                    bool found = false;
                    foreach (MapLine line in map.Lines)
                    {
                        if (!found)
                        {
                            foreach (lanleRa.PelroTec.Engine.Entities.MapLineParameter param in line.Parameters)
                            {
                                if (!found)
                                {
                                    if (param.ColumnSettingColumnName == column.Name)
                                    {
                                        ds.Rows.Add(new object[] { column.Name, map.IsKeyColumn(column.Name) });
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            return (ds);

        }

        /// <summary>
        /// Lists published maps tied to one extender, in three tiers. An unknown user sees only
        /// maps marked AllowAnyRun. An admin sees every matching map. Any other user sees maps with
        /// a MapPermission row for adUser or marked AllowAnyRun. No Setup.User.AccessMap check is
        /// applied here.
        /// </summary>
        public static DataTable GetExtenderMapsByUser(string adUser, ExtenderType extenderType, string extenderId)
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";


            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            IList list;
            User user = null;
            // A failed or throwing user lookup leaves user null, which sends the call down the
            // AllowAnyRun-only branch.
            try
            {
                user = User.GetByAdUser(adUser);
            }
            catch { }
            if (user == null)
            {
                StringBuilder sb = new StringBuilder();
                // With an empty argument array the text is still treated as a format string, so
                // these fixed fragments must not contain braces.
                sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 and Map.AllowAnyRun = 1 ", Array.Empty<object>());
                sb.AppendFormat(@"inner join ExtenderBulkDataSource on ExtenderBulkDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId ", Array.Empty<object>());
                // The enum is embedded as its integer value, unquoted, to match the numeric
                // ExtenderType column.
                sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderType = {0} ", (int)extenderType);
                // extenderId goes through EscapeSqlValue, so a quote inside it is doubled and
                // stays within the literal.
                sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderId = '{0}' ", EscapeSqlValue(extenderId));
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                if (user.IsAdmin)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join ExtenderBulkDataSource on ExtenderBulkDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId ", Array.Empty<object>());
                    sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderType = {0} ", (int)extenderType);
                    sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderId = '{0}' ", EscapeSqlValue(extenderId));
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join ExtenderBulkDataSource on ExtenderBulkDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId ", Array.Empty<object>());
                    sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderType = {0} ", (int)extenderType);
                    sb.AppendFormat(@"and ExtenderBulkDataSource.ExtenderId = '{0}' ", EscapeSqlValue(extenderId));
                    // The left join keeps maps that have no permission row, and the where clause
                    // below then admits a map only if such a row exists for this user or the map
                    // is marked AllowAnyRun.
                    sb.AppendFormat(@"left join MapPermission on MapPermission.Map = Map.MapId and MapPermission.UserId = '{0}' ", EscapeSqlValue(adUser));
                    sb.AppendFormat(@"where (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)", Array.Empty<object>());
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
            }
            // Rows are added as returned by the query, with no further access filtering, because
            // each branch's SQL already decides visibility.
            foreach (object[] obj in list)
            {
                ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString() });
            }

            SortDataTable(ds, MapId);
            return (ds);

        }

        /// <summary>
        /// Same three-tier visibility as GetExtenderMapsByUser, applied to maps whose SmartList
        /// data source matches both the SmartList name and the favourite name.
        /// </summary>
        public static DataTable GetSmartListMapsByUser(string adUser, string smartListName, string favoriteName)
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";


            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            IList list;
            User user = null;
            try
            {
                user = User.GetByAdUser(adUser);
            }
            catch { }  
            
            if (user == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 and Map.AllowAnyRun = 1 ", Array.Empty<object>());
                // This fragment ends with "and" so that the name conditions on the next line
                // become part of the same join condition.
                sb.AppendFormat(@"inner join SmartListDataSource on SmartListDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and ", Array.Empty<object>());
                sb.AppendFormat(@"SmartListName = '{0}' and SmartListFavoriteName = '{1}' ", EscapeSqlValue(smartListName), EscapeSqlValue(favoriteName));
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                if (user.IsAdmin)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join SmartListDataSource on SmartListDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and ", Array.Empty<object>());
                    sb.AppendFormat(@"SmartListName = '{0}' and SmartListFavoriteName = '{1}' ", EscapeSqlValue(smartListName), EscapeSqlValue(favoriteName));
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join SmartListDataSource on SmartListDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and ", Array.Empty<object>());
                    sb.AppendFormat(@"SmartListName = '{0}' and SmartListFavoriteName = '{1}' ", EscapeSqlValue(smartListName), EscapeSqlValue(favoriteName));
                    sb.AppendFormat(@"left join MapPermission on MapPermission.Map = Map.MapId and MapPermission.UserId = '{0}' ", EscapeSqlValue(adUser));
                    sb.AppendFormat(@"where (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)", Array.Empty<object>());
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
            }
            foreach (object[] obj in list)
            {
                ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString() });
            }

            SortDataTable(ds, MapId);
            return (ds);

        }

        /// <summary>
        /// Same three-tier visibility, for maps whose SmartView data source has SmartListId equal
        /// to smartViewId. Each row also carries the group name, display icon, large icon and
        /// refresh flag, all stored as strings.
        /// </summary>
        public static DataTable GetSmartViewMapsByUser(string adUser, string smartViewId)
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";
            string GroupName = "MapGroup";
            string DisplayIcon = "IconIndex";
            string LargeIcon = "LargeIcon";
            string RefreshAfterRun = "MapRefresh";
            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            ds.Columns.Add(GroupName);
            ds.Columns.Add(DisplayIcon);
            ds.Columns.Add(LargeIcon);
            ds.Columns.Add(RefreshAfterRun);
            IList list;
            User user = null;
            try
            {
                user = User.GetByAdUser(adUser);
            }
            catch { }

            if (user == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription, SmartViewDataSource.GroupName, SmartViewDataSource.DisplayIcon, SmartViewDataSource.LargeIcon, SmartViewDataSource.RefreshAfterRun from BulkDataSourceBase ", Array.Empty<object>());
                sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 and Map.AllowAnyRun = 1 ", Array.Empty<object>());
                sb.AppendFormat(@"inner join SmartViewDataSource on SmartViewDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and SmartViewDataSource.SmartListId = '{0}' ", EscapeSqlValue(smartViewId));
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                if (user.IsAdmin)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription, SmartViewDataSource.GroupName, SmartViewDataSource.DisplayIcon, SmartViewDataSource.LargeIcon, SmartViewDataSource.RefreshAfterRun  from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join SmartViewDataSource on SmartViewDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and SmartViewDataSource.SmartListId = '{0}' ", EscapeSqlValue(smartViewId));
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription, SmartViewDataSource.GroupName, SmartViewDataSource.DisplayIcon, SmartViewDataSource.LargeIcon, SmartViewDataSource.RefreshAfterRun  from BulkDataSourceBase ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ", Array.Empty<object>());
                    sb.AppendFormat(@"inner join SmartViewDataSource on SmartViewDataSourceId = BulkDataSourceBase.BulkDataSourceBaseId and SmartViewDataSource.SmartListId = '{0}' ", EscapeSqlValue(smartViewId));
                    sb.AppendFormat(@"left join MapPermission on MapPermission.Map = Map.MapId and MapPermission.UserId = '{0}' ", EscapeSqlValue(adUser));
                    sb.AppendFormat(@"where (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)", Array.Empty<object>());
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
            }
            foreach (object[] obj in list)
            {
                // Every value goes through ToString, so the icon and refresh values reach the
                // caller as their text form in untyped string columns.
                ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString(), obj[2].ToString(), obj[3].ToString(), obj[4].ToString(), obj[5].ToString() });
            }

            SortDataTable(ds, MapId);
            return (ds);

        }

        /// <summary>
        /// Lists runnable maps using the same three-tier visibility. The type argument chooses
        /// SmartList sources only, extender sources only, or all non-SmartList bulk sources
        /// combined with change sources. In the non-admin branch, permissions are matched on
        /// user.Id rather than on the adUser text.
        /// </summary>
        public static DataTable GetRunnableMapsByUser(string adUser, WebRequestMapListType type, ExtenderType extenderType)
        {
            string MapId = "MapId";
            string MapDescription = "MapDescription";


            DataTable ds = new DataTable("Maps");
            ds.Columns.Add(MapId);
            ds.Columns.Add(MapDescription);
            IList list;
            User user = null;
            try
            {
                user = User.GetByAdUser(adUser);
            }
            catch { }
            if (user == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ");
                sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 and Map.AllowAnyRun = 1 ");

                // In this AllowAnyRun-only branch, the AllowAnyRun condition sits in the Map join,
                // so every source-type filter below inherits it.
                if (type == WebRequestMapListType.smartlist)
                {
                    sb.AppendFormat(@"where DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource'  ");
                }
                else if (type == WebRequestMapListType.extender)
                {
                    sb.AppendFormat(@"where (DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderBulkDataSource' ");
                    sb.AppendFormat(@"or DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.GP.ExtenderChangeDataSource') ");
                    // ExtenderType.none skips this filter, so every extender map is listed. Any
                    // other value is compared as its integer value.
                    if (extenderType != ExtenderType.none)
                    {
                        sb.AppendFormat(@"and ExtenderType = {0} ", Convert.ToInt32(extenderType));
                    }
                }
                else
                {
                    // For the combined listing, the second query after UNION repeats the published
                    // and AllowAnyRun conditions, because they do not carry across the UNION.
                    sb.AppendFormat(@"where DataSourceType <> 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource' ");
                    sb.AppendFormat(@"UNION ");
                    sb.AppendFormat(@"Select ChangeDataSourceBase.MapId, Map.MapDescription from ChangeDataSourceBase ");
                    sb.AppendFormat(@"inner join Map on ChangeDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 and Map.AllowAnyRun = 1 ");
                }
                list = EntityBase.ReturnSQLResults(sb.ToString());
            }
            else
            {
                if (user.IsAdmin)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ");
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ");
                    if (type == WebRequestMapListType.smartlist)
                    {
                        sb.AppendFormat(@"where DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource' ");
                    }
                    else if (type == WebRequestMapListType.extender)
                    {
                        sb.AppendFormat(@"where (DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderBulkDataSource' ");
                        sb.AppendFormat(@"or DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.GP.ExtenderChangeDataSource') ");
                        if (extenderType != ExtenderType.none)
                        {
                            sb.AppendFormat(@"and ExtenderType = {0} ", Convert.ToInt32(extenderType));
                        }
                    }
                    else
                    {
                        sb.AppendFormat(@"where DataSourceType <> 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource' ");
                        sb.AppendFormat(@"UNION ");
                        sb.AppendFormat(@"Select ChangeDataSourceBase.MapId, Map.MapDescription from ChangeDataSourceBase ");
                        sb.AppendFormat(@"inner join Map on ChangeDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ");
                    }
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(@"Select BulkDataSourceBase.MapId, Map.MapDescription from BulkDataSourceBase ");
                    sb.AppendFormat(@"inner join Map on BulkDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ");
                    // user.Id is placed directly inside the quotes, without the quote doubling
                    // that EscapeSqlValue applies elsewhere.
                    sb.AppendFormat(@"left join MapPermission on MapPermission.Map = Map.MapId and MapPermission.UserId = '{0}' ", user.Id);

                    if (type == WebRequestMapListType.smartlist)
                    {
                        sb.AppendFormat(@"where DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource' ");
                        // The permission condition is joined with "and" here because a where
                        // clause has already been started for the source type.
                        sb.AppendFormat(@"and (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)");
                    }
                    else if (type == WebRequestMapListType.extender)
                    {
                        sb.AppendFormat(@"where (DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderBulkDataSource' ");
                        sb.AppendFormat(@"or DataSourceType = 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.GP.ExtenderChangeDataSource') ");
                        if (extenderType != ExtenderType.none)
                        {
                            sb.AppendFormat(@"and ExtenderType = {0} ", Convert.ToInt32(extenderType));
                        }
                        sb.AppendFormat(@"and (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)");
                    }
                    else
                    {
                        sb.AppendFormat(@"where DataSourceType <> 'lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.SmartListDataSource' ");
                        sb.AppendFormat(@"and (MapPermission.MapPermissionId is not null or map.AllowAnyRun = 1)");
                        // The change-source half needs its own left join on MapPermission and its
                        // own where clause, because the first half's joins and filters do not
                        // apply after UNION.
                        sb.AppendFormat(@"UNION ");
                        sb.AppendFormat(@"Select ChangeDataSourceBase.MapId, Map.MapDescription from ChangeDataSourceBase ");
                        sb.AppendFormat(@"inner join Map on ChangeDataSourceBase.MapId = Map.MapId and Map.IsPublished = 1 ");
                        sb.AppendFormat(@"left join MapPermission on MapPermission.Map = Map.MapId and MapPermission.UserId = '{0}' ", user.Id);
                        sb.AppendFormat(@"where (MapPermission.MapPermissionId is not null or Map.AllowAnyRun = 1) ");
                        sb.AppendFormat(@"and Map.IsPublished = 1 ");
                    }
                    list = EntityBase.ReturnSQLResults(sb.ToString());
                }
            }
            foreach (object[] obj in list)
            {
                ds.Rows.Add(new object[] { obj[0].ToString(), obj[1].ToString() });
            }

            SortDataTable(ds, MapId);
            return (ds);

        }

        /// <summary>
        /// Builds one tree node, "fn." followed by the method name, for each public static method
        /// declared on functionObject's runtime type. Without FlattenHierarchy, static methods of
        /// base types are not included. Each node's tooltip lists the description, the parameters
        /// and the return type.
        /// </summary>
        public static List<TreeNode> GetPredefinedScriptFunctions(object functionObject)
        {
            List<TreeNode> tvs = new List<TreeNode>();

            // Any failure ends the listing early but still returns the nodes built so far. This
            // includes a null functionObject, a method with no custom attributes, or a first
            // attribute without a public Description field.
            try
            {
                //Add Treeview Items
                Type type = functionObject.GetType();
                MethodInfo[] infos = type.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                foreach (MethodInfo info in infos)
                {
                    TreeNode tvNode = new TreeNode("fn." + info.Name);

                    //Create the tooltip
                    string tip = String.Empty;
                    object[] attributes = info.GetCustomAttributes(false);
                    // Only the first custom attribute is read, so each listed method is expected
                    // to carry an attribute with a public field named Description.
                    Attribute attribute = (Attribute)attributes[0];
                    // The description is read from a field by reflection, so a Description that is
                    // a property instead of a field makes InvokeMember throw. The catch then stops
                    // the listing at that point.
                    tip += "Description : " + (string)attribute.GetType().InvokeMember("Description", BindingFlags.GetField, null, attribute, null) + Environment.NewLine;
                    tip += "Parameters : ";
                    foreach (ParameterInfo pi in info.GetParameters())
                    {
                        // Each parameter goes on its own indented line, for example "    String
                        // value", under the "Parameters : " label.
                        tip += Environment.NewLine + "    " + pi.ParameterType.Name + " " + pi.Name;
                    }
                    tip += Environment.NewLine;
                    tip += "Returns : " + info.ReturnType.Name;                 
                    tvNode.ToolTipText = tip;

                    //Add it to the List of TreeViewItems
                    tvs.Add(tvNode);
                }
            }
            catch (Exception)
            {
            }

            return (tvs);
        }

        /// <summary>
        /// Looks up a public method by name on the instance's runtime type. A name with no match
        /// gives null, and an overloaded name makes GetMethod throw AmbiguousMatchException, which
        /// is caught and also gives null.
        /// </summary>
        public static MethodInfo GetMethodInfo(object classInstance, string methodName)
        {
            //Document Variables
            System.Reflection.MethodInfo methodInfo;

            try
            {
                //Create classInstance MethodInfo
                methodInfo = classInstance.GetType().GetMethod(methodName);
                return (methodInfo);
            }
            catch (Exception)
            {
                // A null classInstance also ends here, so callers must check for null rather than
                // catch an exception.
                return (null);
            }
        }
       
    }
}
