/*
 * Reacts to create, update and delete events on a CRM record by reading the configuration XML
 * given to the constructor and running the configured fetch query for that record. It loads the
 * results into a DataSet layout deserialized from the same configuration, then hands the
 * serialized DataSet to a SOAP service on a separate thread. GenericPlugin does the synchronous
 * work, while GenericPluginThread carries only the finished XML, transaction id, message name and
 * URL into the background call. CrmQueryBuilderHelper turns raw fetch results into a DataSet
 * through an embedded XSLT, using RoutineHelper's column-name cleanup. RoutineHelper also supplies
 * standalone helpers for sorting tables, building SQL literals, loading ODBC, OLE DB and XML data,
 * and flattening multi-table DataSets into one table by relation joins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Crm.Sdk;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Data;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Xsl;
using lanleRa.PelroTec.Crm.Plugin.PelroTec;
using System.Diagnostics;
using System.Threading;
using lanleRa.PelroTec.Crm.Plugin.Properties;
using System.Collections;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Reflection;
namespace lanleRa.PelroTec.Crm.Plugin
{
    #region Generic Plugin Class
    /// <summary>
    /// Generic plugin service implementation.
    /// </summary>
    public class GenericPlugin : IPlugin
    {
        #region Constructors

        /// <summary>
        /// Initializes plugin service implementation.
        /// </summary>
        /// <param name="keys">keys.</param>
        public GenericPlugin(string keys)
        {
            // The configuration XML is stored as given and parsed again on every Execute call.
            // Execute reads SchemaString, TriggerFromApi, FetchXml, EntityTechnicalName, Id and
            // WebServiceUrl from it, and a missing element leaves the matching value at its empty
            // default.
            _crmDataSource = keys;
        }

        #endregion Constructors

        /// <summary>
        /// Executes the plugin's business logic.
        /// </summary>
        /// <param name="context">The execution context.</param>
        public void Execute(IPluginExecutionContext context)
        {
            // Only SoapException is caught below; any other failure, such as malformed
            // configuration, a missing image or a bad boolean, propagates to the caller without
            // being logged.
            try
            {
                // The schema, image, service and URL are locals, so calls running at the same time
                // on this instance share none of them.
                DataSet _dsSchema = null;
                DynamicEntity _postEntity = null;
                ICrmService _crmService;
                String _webServiceUrl = null;
                string xmlCrmDataSourceSchema = string.Empty;
                string entityTechnicalName = string.Empty;
                string fetchXml = String.Empty;
                string transactionId = String.Empty;
                bool triggerFromAPI = false;
                XmlDocument xmlDoc = new XmlDocument();
                // External entities and DTD references in the configuration are not resolved.
                xmlDoc.XmlResolver = null;

                xmlDoc.LoadXml(_crmDataSource);

                // Store each crmdatasource element in a nodelist
                XmlElement root = xmlDoc.DocumentElement;

                // GetElementsByTagName searches the whole tree, so each of these loops keeps the
                // text of the last matching element when several exist, and leaves the default
                // when none does.
                XmlNodeList xmlNodeSchemaString = root.GetElementsByTagName("SchemaString");

                // Load specific details into varibles
                foreach (XmlNode schemaString in xmlNodeSchemaString)
                {
                    xmlCrmDataSourceSchema = schemaString.InnerText;
                }
                XmlNodeList xmlTriggerFromApi = root.GetElementsByTagName("TriggerFromApi");

                // Load specific details into varibles
                foreach (XmlNode triggerApi in xmlTriggerFromApi)
                {
                    // Convert.ToBoolean accepts only true or false in any letter case; any other
                    // text throws FormatException, which is not handled here.
                    triggerFromAPI = Convert.ToBoolean(triggerApi.InnerText);
                }

                XmlNodeList xmlCRMFetchXml = root.GetElementsByTagName("FetchXml");
                //set fetchxml if present in CDS
                foreach (XmlNode fetchXmlNode in xmlCRMFetchXml)
                {
                    fetchXml = fetchXmlNode.InnerText;
                }

                XmlNodeList xmlCRMEntityTechnicalName = root.GetElementsByTagName("EntityTechnicalName");
                // Load specific details into varibles
                foreach (XmlNode entityTechnicalNode in xmlCRMEntityTechnicalName)
                {
                    entityTechnicalName = entityTechnicalNode.InnerText;
                }

                XmlNodeList xmlIdNodes = root.GetElementsByTagName("Id");
                foreach (XmlNode idNode in xmlIdNodes)
                {
                    // Id elements can appear at several depths, so only one whose parent is
                    // MsCrmRealTimeDataSource becomes the transaction id passed on to the service.
                    if (idNode.ParentNode.Name == "MsCrmRealTimeDataSource")
                        //set transaction id based on key relation
                        transactionId = idNode.InnerText;
                }
                // Load the WebServiceUrl from the CRM DataSource XML
                XmlNodeList xmlWebServiceUrl = root.GetElementsByTagName("WebServiceUrl");
                foreach (XmlNode xmlNode in xmlWebServiceUrl)
                {
                    // The URL is later copied into the worker object, which holds its own value.
                    _webServiceUrl = xmlNode.InnerText;
                }

                // Events raised through the CRM web service API are skipped unless TriggerFromApi
                // is true. Because this check runs after parsing, a malformed configuration still
                // throws even for a call that would be skipped.
                if (context.CallerOrigin.ToString().ToLower().Contains("webserviceapiorigin") && !triggerFromAPI)
                {
                    return;
                }



                // The SchemaString text is a DataSet serialized by XmlSerializer; it supplies the
                // table layout (columns and types) that the fetched rows are loaded into. Empty
                // text makes Deserialize throw.
                XmlSerializer serializer = new XmlSerializer(typeof(DataSet));

                object deserializedFromStringData;
                using (StringReader reader = new StringReader(xmlCrmDataSourceSchema))
                {

                    deserializedFromStringData = serializer.Deserialize(reader);
                    _dsSchema = deserializedFromStringData as DataSet;
                }

                // The service is created per call and used only for the fetch below.
                _crmService = context.CreateCrmService(true);
                ICredentials _credentials = System.Net.CredentialCache.DefaultCredentials;
                // A Delete leaves no record after the operation, so the image registered as
                // PostImage is read from the pre-images; other messages read it from the
                // post-images. Either way, the step must be registered with an image of that name
                // that contains the key attribute, or the lookup fails.
                if (context.MessageName == "Delete")
                {
                    _postEntity = ((DynamicEntity)context.PreEntityImages["PostImage"]);
                }
                else
                {
                    _postEntity = ((DynamicEntity)context.PostEntityImages["PostImage"]);
                }

                // The key attribute name is the trimmed entity name plus id. For an
                // EntityTechnicalName of "account " it reads the property accountid, casts it to
                // Key and takes its Guid value as text.
                String targetId = ((Key)_postEntity.Properties[entityTechnicalName.Trim() + "id"]).Value.ToString();

                //replace all instances of 00000000... with the record ID for fetchxml
                fetchXml = fetchXml.Replace("00000000-0000-0000-0000-000000000000", targetId);

                //use the fetch xml from the CDS to get the records to push to SC
                DataSet _dsData = CrmQueryBuilderHelper.TransFormFetchXmlResults(_crmService.Fetch(fetchXml.ToString()));


                // With no tables or no rows in the first table, nothing is sent: the event ends
                // quietly and the service is not called.
                if (_dsData == null || _dsData.Tables.Count == 0 || _dsData.Tables[0].Rows.Count == 0)
                {
                    return;
                }



                // CreateDataReader exposes the fetched tables as a DataTableReader, and Load pulls
                // its first result set into the schema's first table, matching columns by name.
                // The configured schema therefore controls the layout while the fetch supplies the
                // rows.
                _dsSchema.Tables[0].Load(_dsData.CreateDataReader());
                StringWriter sw = new StringWriter();
                // WriteSchema embeds the XSD alongside the rows, so the receiver can rebuild the
                // table with its column types. The StringWriter's text stays readable after Close.
                _dsSchema.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                sw.Close();

                // Everything the background call needs is copied into a GenericPluginThread now,
                // so the worker holds its own values after Execute returns.
                ThreadStart threadDelegate = new
                ThreadStart(new GenericPluginThread(sw.ToString(), transactionId, context.MessageName, _webServiceUrl).Process);

                Thread newThread = new Thread(threadDelegate);

                // The thread is started and never joined, so Execute returns before the SOAP call
                // finishes. Any error inside Process is raised on that thread and is not seen by
                // the handler below.
                newThread.Start();
            }
            catch (SoapException err)
            {
                // Detail carries the fault body; both its text and its raw XML are appended so the
                // event log entry holds the whole fault.
                string message = err.Message;
                if (err.Detail != null)
                {
                    message += System.Environment.NewLine + err.Detail.InnerText;
                    message += System.Environment.NewLine + err.Detail.InnerXml;
                }
                Entry(message, EventLogEntryType.Error);
                // After logging, the fault is rethrown wrapped in a plain Exception so the CRM
                // operation sees the failure. Faults from the CRM fetch reach here, but not those
                // from the background service call.
                throw new Exception("PelroTec could not be called", err);
            }
        }
        #region Private Methods

        /// <summary>
        /// Inserts an entry in the event log.
        /// </summary>
        /// <param name="message">The event log message.</param>
        internal static void Entry(string message, EventLogEntryType type)
        {
            // Any failure while writing the entry, such as a missing event source or lacking
            // permission, is swallowed, so logging never replaces the error being reported.
            try
            {
                EventLog log = new EventLog();
                log.Source = "lanleRaPelroTec";
                log.WriteEntry(message, type);
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion Private Methods

        #region readonlys
        /// <summary>
        /// PelroTec Mirror Schema
        /// </summary>
        private string _crmDataSource;

        #endregion readonlys

    }

    #endregion Generic Plugin Class

    #region GenericPluginThread
    /// <summary>
    /// Generic plugin thread implementation.
    /// </summary>
    public class GenericPluginThread
    {
        #region fields

        /// <summary>
        /// A snapshot of the values captured in Execute: the DataSet XML with its embedded schema,
        /// the transaction id, the CRM message name such as Delete, and the service URL.
        /// </summary>
        private string _tableXml;
        private string _id;
        private string _messageName;
        private string _webServiceUrl;

        #endregion fields

        #region Constructors

        /// <summary>
        /// Initializes plugin thread implementation.
        /// </summary>
        public GenericPluginThread(string tableXml, string id, string messageName, string webServiceUrl)
        {
            _tableXml = tableXml;
            _id = id;
            _messageName = messageName;
            _webServiceUrl = webServiceUrl;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Triggered by a new thread to handle map and commit processing in the background
        /// </summary>
        public void Process()
        {
            // Create a new credential to authenticate the web service call.  This credential will only be
            // valid on the next call to the WS, no credentials will be stored
            System.Net.ICredentials _credentials = System.Net.CredentialCache.DefaultCredentials;

            try
            {
                // Create a new webservice instance
                PelroTec.PelroTec sc = new PelroTec.PelroTec();
                // Without preauthentication, credentials are sent only after the server challenges.
                // They are the DefaultCredentials of the identity running the plugin process.
                sc.PreAuthenticate = false;
                sc.Url = _webServiceUrl;
                sc.Credentials = _credentials;
                // This call blocks only the worker thread. Nothing waits for it or reads its outcome,
                // and exceptions it raises are logged on this thread.
                sc.RunMapCrmEntity(_tableXml, _id, _messageName);
            }
            catch (Exception err)
            {
                GenericPlugin.Entry(err.ToString(), EventLogEntryType.Error);
            }
        }
        #endregion Methods
    }

    #endregion GenericPluginThread

    /// <summary>
    /// Converts the XML string returned by a CRM fetch into a DataSet whose column names are
    /// cleaned by RoutineHelper.
    /// </summary>
    public class CrmQueryBuilderHelper
    {
        /// <summary>
        /// Transforms fetch xml query resutls to an XmlDataSet.
        /// </summary>
        /// <param name="fetchXmlResults">fetchxml</param>
        /// <returns>fetch data.</returns>
        public static DataSet TransFormFetchXmlResults(string fetchXmlResults)
        {
            DataSet ds = new DataSet();
            // The stylesheet is an embedded resource; it reshapes the fetch result document into
            // XML from which DataSet.ReadXml infers tables and columns.
            StringReader stringReader = new StringReader(Properties.Resources.xsltcrmqueryresult);
            StringReader resultStringReader = new StringReader(fetchXmlResults);
            using (XmlTextReader reader = new XmlTextReader(stringReader))
            using (XmlTextReader resultreader = new XmlTextReader(resultStringReader))
            using (StringWriter writer = new StringWriter())
            {
                // Resolution of external references is turned off for the fetch result reader; the
                // stylesheet reader keeps its default setting.
                resultreader.XmlResolver = null;
                XslCompiledTransform xct = new XslCompiledTransform();
                xct.Load(reader);
                // No argument list is passed, so the stylesheet runs with its parameter defaults.
                // The output is buffered as a whole string because ReadXml needs a complete
                // document.
                xct.Transform(resultreader, null, writer);
                ds.ReadXml(new StringReader(writer.ToString()));
                // Inferred column names are cleaned the same way as the ODBC and OLE DB loaders
                // clean theirs, so callers see uniform names.
                RoutineHelper.ReplaceInvalidColumnName(ds);
                return ds;
            }
        }
    }

    public static class RoutineHelper
    {
        #region Enum

        public enum ExcelType
        {
            /// <summary>
            /// For Excel 2010 files:Microsoft.ACE.OLEDB.14.0
            /// </summary>
            Excel2010 = 0,
            /// <summary>
            /// For Excel 2007 files: Microsoft.ACE.OLEDB.12.0
            /// </summary>
            Excel2007 = 1,
            /// <summary>
            /// For Excel 2003 files: Microsoft.Jet.OLEDB.4.0
            /// </summary>
            Excel2003 = 2
        }

        #endregion Enum

        #region XML Methods

        /// <summary>
        /// Accepts a xml document as a string and will convert this string into a formatted indented xml string value.
        /// This method is used to indent the pelrotec nodes before they are saved to the database.
        /// This will allow for much more readable log entries for administrators.
        /// </summary>
        /// <param name="xml">xml as a string value.</param>
        /// <returns>formatted spacing xml as a string value.</returns>
        public static string IndentXMLString(string xml)
        {
            string outXml = string.Empty;
            MemoryStream ms = new MemoryStream();
            // Create a XMLTextWriter that will send its output to the memory stream.
            XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.Unicode);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // Invalid XML, including an empty string, yields string.Empty instead of an exception.
            try
            {
                // load in the xml that was passed to the method.
                doc.LoadXml(xml);

                // set the formatting propert of the internal writter to indented, this tells the writer to insert carriage return
                // and formatting into the xml.
                xtw.Formatting = Formatting.Indented;

                // use the write method of the XMLTextWriter to format the xml and send it to the memory stream.
                doc.WriteContentTo(xtw);

                // flush the contents of the text writer.
                xtw.Flush();

                // seek back to the beginning of the memory stream before reading the contents.
                ms.Seek(0, SeekOrigin.Begin);

                // read the memory stream into a string variable and send it back out to the caller
                outXml = new StreamReader(ms).ReadToEnd();

                // The StreamReader detects the UTF-16 byte order mark that the Unicode writer
                // placed at the start of the stream, so the indented text decodes correctly even
                // though the reader was given no encoding.
                return outXml;

            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Converts a date into a sql server datetime string
        /// </summary>
        /// <param name="Date">System.DateTime</param>
        /// <returns>yyy-mm-dd</returns>
        public static string ConvertToSQLDate(DateTime Date)
        {
            // Parts are joined without zero padding, so a single-digit month or day produces a
            // single digit. The time of day is dropped.
            return Date.Year + "-" + Date.Month + "-" + Date.Day;
        }

        /// <summary>
        /// Removes single quotes from a string
        /// </summary>
        /// <param name="str">Your String</param>
        /// <returns>Your string without any single quotes</returns>
        public static string RemoveSingleQuotes(string str)
        {
            // Only leading and trailing quotes are trimmed, and all of them: ''a'b' becomes a'b,
            // while inner quotes stay. A null argument throws.
            str = str.TrimStart(Convert.ToChar("'"));
            str = str.TrimEnd(Convert.ToChar("'"));
            return str;
        }

        /// <summary>
        /// SortsDataTables
        /// </summary>
        /// <param name="dataTable">Data.DataTable</param>
        /// <param name="sortColumn">SortColumn as a string value</param>
        public static void SortDataTable(DataTable dataTable, string sortColumn)
        {
            // The sorted DataRow array points at rows that Rows.Clear later removes, so their
            // values are first copied into a structural clone. Select with a null filter returns
            // every row ordered by the sort expression, which may name several columns or add ASC
            // or DESC.
            DataTable tempTable = dataTable.Clone();
            int rowCount = dataTable.Rows.Count, columnCount = dataTable.Columns.Count;
            DataRow[] sortedRows = dataTable.Select(null, sortColumn);
            //First copy the rows in order new array
            for (int i = 0; i < rowCount; i++)
            {
                object[] tempList = new object[columnCount];
                // Values are copied by position, which lines up because the clone has the same
                // columns in the same order.
                for (int j = 0; j < columnCount; j++) tempList[j] = sortedRows[i][j];
                DataRow dr = tempTable.NewRow();
                dr.ItemArray = tempList;
                tempTable.Rows.Add(dr);
            }
            //now clear the table and add again for the nice sequential Value
            dataTable.Rows.Clear();
            // The rows are written back into the original table, so its physical row order now
            // follows the sort and every row is in the Added state. The DataRow objects that
            // existed before the call are no longer part of the table.
            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                object[] tempList = new object[columnCount];
                for (int j = 0; j < columnCount; j++)
                    tempList[j] = tempTable.Rows[i][j];
                DataRow dr = dataTable.NewRow();
                dr.ItemArray = tempList;
                dataTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// SortsDataTables
        /// </summary>
        /// <param name="dataTable">Data.DataTable</param>
        /// <param name="sortColumn">SortColumn as a string value</param>
        /// <param name="asc">Indicates if the method should sort in ascending (if false then descending).</param>
        public static void SortDataTable(DataTable dataTable, string sortColumn, bool asc)
        {
            DataTable tempTable = dataTable.Clone();
            int rowCount = dataTable.Rows.Count,
                columnCount = dataTable.Columns.Count;
            DataRow[] sortedRows = dataTable.Select(null, sortColumn);

            // Descending order comes from walking the Select result backwards: for rows ordered 1,
            // 2, 3 the loop reads sortedRows[2], sortedRows[1], then sortedRows[0]. If sortColumn
            // already says DESC, passing asc as false turns the result back into ascending order.
            if (asc)
            {
                //First copy the rows in order new array
                for (int i = 0; i < rowCount; i++)
                {
                    object[] tempList = new object[columnCount];
                    for (int j = 0; j < columnCount; j++)
                        tempList[j] = sortedRows[i][j];
                    DataRow dr = tempTable.NewRow();
                    dr.ItemArray = tempList;
                    tempTable.Rows.Add(dr);
                }
            }
            else
            {
                //First copy the rows in order new array
                for (int i = rowCount; i > 0; i--)
                {
                    object[] tempList = new object[columnCount];
                    for (int j = 0; j < columnCount; j++)
                        tempList[j] = sortedRows[i - 1][j];
                    DataRow dr = tempTable.NewRow();
                    dr.ItemArray = tempList;
                    tempTable.Rows.Add(dr);
                }
            }

            //now clear the table and add again for the nice sequential Value
            dataTable.Rows.Clear();
            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                object[] tempList = new object[columnCount];
                for (int j = 0; j < columnCount; j++)
                    tempList[j] = tempTable.Rows[i][j];
                DataRow dr = dataTable.NewRow();
                dr.ItemArray = tempList;
                dataTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Converts a date into a datetime sql server format.
        /// </summary>
        /// <param name="Date">System.Datetime</param>
        /// <returns>string value</returns>
        public static string ConvertToSQLTime(DateTime Date)
        {
            // Hour, minute and second are not padded, and milliseconds are always written as .000:
            // 9 hours, 5 minutes and 7 seconds give 9:5:7.000.
            return Date.Hour.ToString() + ":" + Date.Minute.ToString() + ":" + Date.Second.ToString() + ".000";
        }

        /// <summary>
        /// Replaces all quote charactors in a string to the correct SQL equivalent of two quote charactors
        /// </summary>
        /// <param name="replaceString">String: string to attempt to replace</param>
        /// <returns>string with all single quotes replaced with two single quotes</returns>
        public static string ReplaceQuoteInString(string replaceString)
        {
            // Each single quote is doubled, so it's becomes it''s and the text can sit inside a
            // quoted SQL literal. A null argument throws.
            return replaceString.Replace("'", "''");
        }

        /// <summary>
        /// Fills a table with an ODBC datasource
        /// </summary>
        /// <param name="connectionString">ODBC connection string</param>
        /// <param name="executeString">SQL query</param>
        /// <returns>data table</returns>
        public static DataTable FillTableFromODBC(string connectionString, string executeString)
        {

            // The connection is not opened here: Fill opens it for the query and closes it again
            // because it was closed beforehand. CommandTimeout is 540 seconds.
            OdbcConnection connection = new OdbcConnection(connectionString);
            OdbcDataAdapter dataAdapter = new OdbcDataAdapter(new OdbcCommand() { Connection = connection, CommandTimeout = 540 });
            dataAdapter.SelectCommand.CommandText = executeString;
            DataSet dataSet = new DataSet();
            dataAdapter.Fill(dataSet);
            ReplaceInvalidColumnName(dataSet);

            // Only the first result set is returned. A statement that yields no result set leaves
            // no table, and indexing Tables[0] then throws.
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Renames the columns of every table in the set, using the per-table overload below.
        /// </summary>
        public static void ReplaceInvalidColumnName(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                ReplaceInvalidColumnName(dt);
            }
        }

        public static void ReplaceInvalidColumnName(DataTable table)
        {
            foreach (DataColumn col in table.Columns)
            {
                // Spaces are removed first, then each listed punctuation mark becomes an
                // underscore: Unit Price (USD) becomes UnitPrice_USD_. Two columns that end up
                // with the same name, such as a-b and a+b, make the rename throw, because column
                // names in a table must be unique.
                col.ColumnName = ReplaceAllInvalidCSharpChars(col.ColumnName.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Fills a table with an ODBC datasource
        /// </summary>
        /// <param name="connectionString">ODBC connection string</param>
        /// <param name="executeString">SQL query</param>
        /// <param name="rowCount">the number of rows to return</param>
        /// <returns>data table</returns>
        public static DataTable FillTableFromODBC(string connectionString, string executeString, int rowCount)
        {
            OdbcConnection connection = new OdbcConnection(connectionString);
            OdbcDataAdapter dataAdapter = new OdbcDataAdapter(new OdbcCommand() { CommandTimeout = 540, Connection = connection });

            dataAdapter.SelectCommand.CommandText = executeString;

            DataSet source = new DataSet();

            // A rowCount of 0 means schema only: FillSchema adds a table named Table with its
            // columns and the source's key information, but no rows. Any other value makes Fill
            // read at most rowCount rows, starting at the first record.
            if (rowCount == 0)
            {
                dataAdapter.FillSchema(source, SchemaType.Source, "Table");
            }
            else
            {
                dataAdapter.Fill(source, 0, rowCount, "Table");
            }

            connection.Close();
            RoutineHelper.ReplaceInvalidColumnName(source);
            return source.Tables[0];
        }

        /// <summary>
        /// Fills a table with an OLEDB datasource for the SOAPBackup method.
        /// Temporary method to overload and work around a modification to connection strings for backup purposes
        /// </summary>
        /// <param name="connectionString">OLEDB connection string</param>
        /// <param name="executeString">SQL query</param>
        /// <param name="rowCount">the number of rows to return</param>
        /// <returns>data table</returns>
        public static DataTable FillTableFromOLEDB(string connectionString, string executeString, int rowCount)
        {
            // Works like the row-limited ODBC overload, but over an OLE DB provider chosen by the
            // connection string.
            OleDbConnection olcon = new OleDbConnection(connectionString);
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(new OleDbCommand() { CommandTimeout = 540, Connection = olcon });

            dataAdapter.SelectCommand.CommandText = executeString;

            DataSet source = new DataSet();

            if (rowCount == 0)
            {
                dataAdapter.FillSchema(source, SchemaType.Source, "Table");
            }
            else
            {
                dataAdapter.Fill(source, 0, rowCount, "Table");
            }

            RoutineHelper.ReplaceInvalidColumnName(source);
            return source.Tables[0];
        }

        /// <summary>
        /// Loads every row of the first result set, mirroring the ODBC overload without a row
        /// limit.
        /// </summary>
        public static DataTable FillTableFromOLEDB(string connectionString, string executeString)
        {

            OleDbConnection oleCon = new OleDbConnection(connectionString);
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(new OleDbCommand() { Connection = oleCon, CommandTimeout = 540 });
            dataAdapter.SelectCommand.CommandText = executeString;

            DataSet dataSet1 = new DataSet();
            dataAdapter.Fill(dataSet1);
            RoutineHelper.ReplaceInvalidColumnName(dataSet1);
            return dataSet1.Tables[0];
        }

        /// <summary>
        /// Replaces all invalid file system characters contained in a string
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>string without any illegal file system charcters</returns>
        public static String ReplaceAllInvalidFileChars(String str)
        {
            // Invalid characters are removed rather than replaced: on Windows, a:b?.txt becomes
            // ab.txt, because the colon and question mark are in the invalid set.
            foreach (char invChar in System.IO.Path.GetInvalidFileNameChars())
            {
                str = str.Replace(invChar.ToString(), "");
            }

            return str;

        }

        /// <summary>
        /// Replaces all invalid CSharp characters contained in a string
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>string without any illegal cSharp charcters</returns>
        public static String ReplaceAllInvalidCSharpChars(String str)
        {
            // Every listed character maps to an underscore, and the underscore itself is not
            // listed, so the order of these calls does not matter. Characters outside this list,
            // such as brackets or a tilde, and a leading digit are left as they are.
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

            return str;


        }

        /// <summary>
        /// Fills a table with an XSD schema.
        /// </summary>
        /// <param name="Path">file path</param>
        /// <returns>data table</returns>
        public static DataTable FillTableFromXSD(string Path)
        {
            DataSet tempSet = new DataSet();
            // ReadXmlSchema builds tables and relations without rows, so JoinDataSet yields the
            // merged column layout of all tables with no data. Join adds columns before it walks
            // any rows.
            tempSet.ReadXmlSchema(Path);
            return JoinDataSet(tempSet);
        }

        /// <summary>
        /// Fills a table with an XML string
        /// </summary>
        /// <param name="xml">Xml Data</param>
        /// <returns>data table</returns>
        public static DataTable FillTableFromXML(string xml)
        {
            DataSet ds = new DataSet();
            // ReadXml infers one table per nested or repeating element, linked by generated key
            // columns, and JoinDataSet flattens them back into one table.
            ds.ReadXml(new StringReader(xml));
            return JoinDataSet(ds);
        }

        /// <summary>
        /// Joins a dataSet together joining tables with zero column overlap
        /// </summary>
        /// <param name="ds">dataset to attempt to join</param>
        /// <returns>single table with combined columns</returns>
        public static DataTable JoinDataSet(DataSet ds)
        {
            // Only the name of this column object is used; the column itself is never added to a
            // table.
            DataColumn KeyColumn = new DataColumn("PelroTecKey");
            KeyColumn.DataType = System.Type.GetType("System.String");

            foreach (DataTable dt in ds.Tables)
            {
                // Every table, including the first, gets a PelroTecKey column set to 1 on all
                // rows, and this changes the caller's DataSet. Joining on a column that holds the
                // same value everywhere pairs every row with every row, so the result is a cross
                // product: tables of 2, 3 and 1 rows give 6 rows.
                DataColumn dcSCKey = new DataColumn("PelroTecKey");
                dcSCKey.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(dcSCKey);
                foreach (DataRow dr in dt.Rows)
                {
                    dr["PelroTecKey"] = "1";
                }
            }

            // Temp holds the running result. It starts as a copy of the first table and is
            // replaced by its join with each later table, in collection order.
            DataTable Temp = ds.Tables[0].Copy();
            DataTable outTable = Temp;

            ArrayList primaryCols = new ArrayList();
            foreach (DataTable dt in ds.Tables)
            {
                // Primary-key columns from every table, the first included, are collected so they
                // can be dropped from the final result.
                foreach (DataColumn tableColumnname in dt.PrimaryKey)
                {
                    primaryCols.Add(tableColumnname.ColumnName);
                }

                // The first table is skipped by comparing names, since it is already in Temp.
                if (dt.TableName != ds.Tables[0].TableName)
                {
                    DataTable tableCopy = dt.Copy();

                    // Because the key column is shared, Join keeps it in the second table, and it
                    // reappears in the result as the second table's name, an underscore and
                    // PelroTecKey.
                    outTable = RoutineHelper.Join(Temp, tableCopy, KeyColumn.ColumnName, KeyColumn.ColumnName);
                    Temp = null;
                    Temp = outTable;
                }

            }

            // Removal walks backwards, and the Contains check skips names that are absent from the
            // output or were listed twice.
            outTable.Constraints.Clear();
            for (int i = primaryCols.Count - 1; i >= 0; i--)
            {
                if (outTable.Columns.Contains(primaryCols[i].ToString()))
                {
                    outTable.Columns.Remove(primaryCols[i].ToString());
                }
            }

            for (int i = outTable.Columns.Count - 1; i >= 0; i--)
            {

                // Contains is a substring test, so this drops PelroTecKey and each renamed
                // copy, and also any source column whose name merely includes that text.
                if (outTable.Columns[i].ColumnName.Contains("PelroTecKey"))
                {
                    outTable.Columns.Remove(outTable.Columns[i].ColumnName);
                }
            }


            // With a single table, no join ran and outTable is the copy of the first table, with
            // its key columns removed; a copy of the first table as it now stands is returned only
            // when no column is left.
            if (outTable.Columns.Count != 0)
            {
                return outTable;
            }
            else
            {
                return ds.Tables[0].Copy();
            }
        }

        /// <summary>
        /// Joins a dataSet together joining tables with zero column overlap
        /// </summary>
        /// <param name="ds">dataset to attempt to join</param>
        /// <returns>single table with combined columns</returns>
        public static DataTable JoinDataSetNew(DataSet ds)
        {
            // Unlike JoinDataSet, no synthetic key is added. Tables are joined on equal values of
            // an existing GLTransactionType_Id column, which the first table and every later table
            // must contain, so rows pair only when that value matches.
            DataTable Temp = ds.Tables[0].Copy();
            DataTable outTable = new DataTable();

            ArrayList primaryCols = new ArrayList();

            string PelroTecKeyName = "GLTransactionType_Id";

            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataColumn tableColumnname in dt.PrimaryKey)
                {
                    primaryCols.Add(tableColumnname.ColumnName);
                }

                if (dt.TableName != ds.Tables[0].TableName)
                {
                    DataTable tableCopy = dt.Copy();

                    // This overload keeps the named column in the second table while dropping
                    // every other column shared with the accumulated result, so shared values come
                    // from the first side.
                    outTable = RoutineHelper.Join(Temp, tableCopy, PelroTecKeyName, PelroTecKeyName, PelroTecKeyName);
                    Temp = null;
                    Temp = outTable;
                }

            }

            for (int i = primaryCols.Count - 1; i >= 0; i--)
            {

                if (outTable.Columns.Contains(primaryCols[i].ToString()))
                {
                    outTable.Columns.Remove(primaryCols[i].ToString());
                }
            }

            for (int i = outTable.Columns.Count - 1; i >= 0; i--)
            {

                // Again a substring test: the key column and its renamed copies, which carry a
                // table-name prefix, are all dropped.
                if (outTable.Columns[i].ColumnName.Contains(PelroTecKeyName))
                {
                    outTable.Columns.Remove(outTable.Columns[i].ColumnName);
                }
            }


            // When no join produced columns, a copy of the first table is returned unchanged.
            if (outTable.Columns.Count != 0)
            {
                return outTable;
            }
            else
            {
                return ds.Tables[0].Copy();
            }
        }

        /// <summary>
        /// Joins two tables together based on specified columns in them using columns as joins instead of relations
        /// </summary>
        /// <param name="First">The first table</param>
        /// <param name="Second">The second table</param>
        /// <param name="FJC">The columns to join upon in the first table</param>
        /// <param name="SJC">The columns to join upon in the second table</param>
        /// <returns>A joined table.</returns>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC)
        {
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //Use a Dataset to make use of a DataRelation object
            foreach (DataColumn column in First.Columns)
            {
                // Every column of First that also exists in Second, except PelroTecKey, is
                // removed from Second itself, so the passed table is altered; JoinDataSet passes
                // copies, which leaves its own tables untouched. This removal must happen before
                // the copies below, so the copied child table matches the result column layout.
                if (Second.Columns.Contains(column.ColumnName))
                    if (column.ColumnName != "PelroTecKey")
                        Second.Columns.Remove(column.ColumnName);
            }

            // Copies go into a local DataSet because a DataRelation needs both tables in the same
            // set. The originals stay outside it, and the set is disposed once the rows are built.
            using (DataSet ds = new DataSet())
            {
                //Add a copy of each table
                ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                //Cache the DataColumn of the first table
                DataColumn[] parentColumns = new DataColumn[FJC.Length];
                for (int i = 0; i < parentColumns.Length; i++)
                {
                    // Only the ColumnName of each FJC and SJC entry is used. The matching columns
                    // are looked up by name in the copies, so the passed DataColumn objects may
                    // belong to any table.
                    parentColumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                }

                //Cache the DataColumn of the second table
                DataColumn[] childColumns = new DataColumn[SJC.Length];
                for (int i = 0; i < childColumns.Length; i++)
                {
                    childColumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                }

                //Create DataRelation
                DataRelation r = new DataRelation(string.Empty, parentColumns, childColumns, false);
                // The relation is added without constraints, so duplicate parent values and child
                // values with no parent are allowed. A name missing from a copy leaves a null
                // entry, and building the relation then fails.
                ds.Relations.Add(r);

                //Create columns for return table
                for (int i = 0; i < First.Columns.Count; i++)
                {
                    // Result columns copy only name and type; keys, defaults and expressions are
                    // not carried over.
                    table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
                }

                //If Second Columns are not in First then add them
                for (int i = 0; i < Second.Columns.Count; i++)
                {
                    // A Second column whose name is already taken is added as the second table's
                    // name, an underscore and the column name. After the removal above, this only
                    // happens to the kept key column: table B's PelroTecKey becomes
                    // B_PelroTecKey.
                    if (!table.Columns.Contains(Second.Columns[i].ColumnName))
                        table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                    else
                        table.Columns.Add(Second.TableName + "_" + Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                }

                //Populate the table
                table.BeginLoadData();

                //Traverse the table

                foreach (DataRow parent in ds.Tables[0].Rows)
                {
                    // This is an inner join: a parent without matching children adds no row, and a
                    // parent with three matches adds three rows.
                    DataRow[] children = parent.GetChildRows(r);
                    if (children != null && children.Length > 0)
                    {
                        object[] parentArray = parent.ItemArray;
                        foreach (DataRow child in children)
                        {
                            object[] childArray = child.ItemArray;
                            // Each joined row holds the parent's values followed by the child's,
                            // which lines up with the column order built above: all First columns,
                            // then all remaining Second columns.
                            object[] joinedArray = new object[parentArray.Length + childArray.Length];
                            System.Array.Copy(parentArray, 0, joinedArray, 0, parentArray.Length);
                            System.Array.Copy(childArray, 0, joinedArray, parentArray.Length, childArray.Length);
                            // Passing true adds each row in the Unchanged state. The result table
                            // has no primary key, so rows are never merged.
                            table.LoadDataRow(joinedArray, true);
                        }
                    }
                }

                // EndLoadData turns back on the constraint checks and index upkeep that
                // BeginLoadData suspended while rows were loaded.
                table.EndLoadData();
            }

            return table;
        }

        /// <summary>
        /// Joins two tables together based on specified columns in them using columns as joins instead of relations
        /// </summary>
        /// <param name="First">The first table</param>
        /// <param name="Second">The second table</param>
        /// <param name="FJC">The columns to join upon in the first table</param>
        /// <param name="SJC">The columns to join upon in the second table</param>
        /// <returns>A joined table.</returns>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC, string keyColumnName)
        {
            //Create Empty Table
            DataTable table = new DataTable("Join");

            //Use a Dataset to make use of a DataRelation object
            foreach (DataColumn column in First.Columns)
            {
                // Same as the overload above, except that the column kept in Second is
                // keyColumnName instead of PelroTecKey.
                if (Second.Columns.Contains(column.ColumnName))
                    if (column.ColumnName != keyColumnName)
                        Second.Columns.Remove(column.ColumnName);
            }
            using (DataSet ds = new DataSet())
            {
                //Add a copy of each table
                ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

                //Cache the DataColumn of the first table
                DataColumn[] parentColumns = new DataColumn[FJC.Length];
                for (int i = 0; i < parentColumns.Length; i++)
                {
                    parentColumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                }

                //Cache the DataColumn of the second table
                DataColumn[] childColumns = new DataColumn[SJC.Length];
                for (int i = 0; i < childColumns.Length; i++)
                {
                    childColumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                }

                //Create DataRelation
                DataRelation r = new DataRelation(string.Empty, parentColumns, childColumns, false);
                // The relation again has no constraints, so repeated key values on either side
                // simply multiply the joined rows.
                ds.Relations.Add(r);

                //Create columns for return table
                for (int i = 0; i < First.Columns.Count; i++)
                {
                    table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
                }

                //If Second Columns are not in First then add them
                for (int i = 0; i < Second.Columns.Count; i++)
                {
                    if (!table.Columns.Contains(Second.Columns[i].ColumnName))
                        table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                    else
                        table.Columns.Add(Second.TableName + "_" + Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                }

                //Populate the table
                table.BeginLoadData();

                //Traverse the table

                foreach (DataRow parent in ds.Tables[0].Rows)
                {
                    // As above, parents with no matching child contribute no row.
                    DataRow[] children = parent.GetChildRows(r);
                    if (children != null && children.Length > 0)
                    {
                        object[] parentArray = parent.ItemArray;
                        foreach (DataRow child in children)
                        {
                            object[] childArray = child.ItemArray;
                            object[] joinedArray = new object[parentArray.Length + childArray.Length];
                            System.Array.Copy(parentArray, 0, joinedArray, 0, parentArray.Length);
                            System.Array.Copy(childArray, 0, joinedArray, parentArray.Length, childArray.Length);
                            table.LoadDataRow(joinedArray, true);
                        }
                    }
                }

                table.EndLoadData();
            }

            return table;
        }

        /// <summary>
        /// Join two datatables based on a specified column in them for the join between them, driven by columns
        /// </summary>
        /// <param name="First">First datatable to join</param>
        /// <param name="Second">Second datatable to join</param>
        /// <param name="FJC">First datatable's column to join across</param>
        /// <param name="SJC">Second datatable's column to join across</param>
        /// <returns>a joined datatable</returns>
        public static DataTable Join(DataTable First, DataTable Second, DataColumn FJC, DataColumn SJC)
        {
            // Wraps the single columns in one-element arrays for the multi-column overload.
            return Join(First, Second, new DataColumn[] { FJC }, new DataColumn[] { SJC });
        }

        /// <summary>
        /// Join two datatables based on a specified column in them for the join between them, driven by strings as column names
        /// </summary>
        /// <param name="First">First datatable to join</param>
        /// <param name="Second">Second datatable to join</param>
        /// <param name="FJC">First datatable's column name to join across</param>
        /// <param name="SJC">Second datatable's column name to join across</param>
        /// <returns>a joined datatable</returns>
        public static DataTable Join(DataTable First, DataTable Second, string FJC, string SJC)
        {
            // FJC is resolved against First and SJC against Second, and the multi-column overload
            // then uses only the names to find the columns in each copy.
            return Join(First, Second, new DataColumn[] { First.Columns[FJC] }, new DataColumn[] { Second.Columns[SJC] });
        }

        /// <summary>
        /// Join two datatables based on a specified column in them for the join between them, driven by strings as column names
        /// </summary>
        /// <param name="First">First datatable to join</param>
        /// <param name="Second">Second datatable to join</param>
        /// <param name="FJC">First datatable's column name to join across</param>
        /// <param name="SJC">Second datatable's column name to join across</param>
        /// <returns>a joined datatable</returns>
        public static DataTable Join(DataTable First, DataTable Second, string FJC, string SJC, string keyColumnName)
        {
            // Uses the same name resolution as above, with keyColumnName kept in the second table;
            // JoinDataSetNew passes one name for all three arguments.
            return Join(First, Second, new DataColumn[] { First.Columns[FJC] },
                new DataColumn[] { Second.Columns[SJC] }, keyColumnName);
        }

        #endregion XML Methods

        #region Reflection

        /// <summary>
        /// Gets a in instance of a MethodInfo Class to Obtain Method Details from a classs instance
        /// </summary>
        public static MethodInfo GetMethodInfo(object classInstance, string methodName)
        {
            try
            {
                // GetMethod with a name searches public methods only and returns null when none
                // matches. Overloaded names raise AmbiguousMatchException and a null instance
                // raises NullReferenceException; both are turned into null here.
                return classInstance.GetType().GetMethod(methodName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Reflection
    }

}
