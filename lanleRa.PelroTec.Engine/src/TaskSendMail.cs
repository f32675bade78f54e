/*
 * Emails the people set on a map task, optionally attaching the run's process and validation
 * errors as CSV files. The address, subject and body fields can hold placeholders of the form
 * underscore plus column name. The row-taking RunTask overload fills those placeholders in the
 * fields with values from the first current row, calls the main RunTask overload, then puts the
 * original field values back. The
 * main overload merges the error tables into one DataSet per kind, writes each as a CSV in the
 * Windows temp folder, attaches it, sends the message through EmailHelper, and always deletes the
 * temp files afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Xml.Linq;
using System.Runtime.Serialization;


namespace lanleRa.PelroTec.Engine
{
     /// <summary>
     /// Mail task whose fields are persisted through the data contract; ToAddress, CcAddress and
     /// BccAddress may each hold several addresses separated by semicolons.
     /// </summary>
     [Serializable]
    [DataContract]
    [Task("Send Mail Task", true)]
    // ReSharper disable InconsistentNaming
    public class TaskSendMail : TaskBase
        // ReSharper restore InconsistentNaming
    {
        private string _toAddress;
        private string _ccAddress;
        private string _bccAddress;
        private string _fromAddress;
        private bool _includeValidationErrors;
        private bool _includeProcessErrors;
        private string _message;
        private string _subject;

        /// <summary>
        /// Builds a task for the given map and task type; the text fields are not set here and are
        /// expected to come from HandleDerivedSetup or the property setters.
        /// </summary>
        public TaskSendMail(Map map, TaskTypes taskType)
            : base(map, taskType)
        {
            TaskType = taskType;
        }

        public TaskSendMail()
        {
        }

        [DataMember]
        public virtual string ToAddress
        {
            get { return _toAddress; }
            set { _toAddress = value; }
        }

        [DataMember]
        public virtual string CcAddress
        {
            get { return _ccAddress; }
            set { _ccAddress = value; }
        }

        [DataMember]
        public virtual string BccAddress
        {
            get { return _bccAddress; }
            set { _bccAddress = value; }
        }

        [DataMember]
        public virtual string FromAddress
        {
            get { return _fromAddress; }
            set { _fromAddress = value; }
        }

        [DataMember]
        public virtual bool IncludeValidationErrors
        {
            get { return _includeValidationErrors; }
            set { _includeValidationErrors = value; }
        }

        [DataMember]
        public virtual bool IncludeProcessErrors
        {
            get { return _includeProcessErrors; }
            set { _includeProcessErrors = value; }
        }

        [DataMember]
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [DataMember]
        public virtual string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// Copies the base task settings and the address, subject and message fields into a new
        /// task, together with the two include-errors flags.
        /// </summary>
        public override TaskBase CopyTask()
        {
            return new TaskSendMail
                       {
                           TaskType = TaskType,
                           TaskName = TaskName,
                           Sequence = Sequence,
                           OnFailure = OnFailure,
                           OnSuccess = OnSuccess,
                           Success = Success,
                           UsesSourceFields = UsesSourceFields,
                           ToAddress = ToAddress,
                           CcAddress = CcAddress,
                           BccAddress = BccAddress,
                           FromAddress = FromAddress,
                           IncludeValidationErrors = IncludeValidationErrors,
                           IncludeProcessErrors = IncludeProcessErrors,
                           Message = Message,
                           Subject = Subject
                       };
        }

        /// <summary>
        /// To, From, Subject and Message must all be non-empty before the base checks run; CC and
        /// BCC may be left empty.
        /// </summary>
        public override Boolean CheckRequired()
        {
            if (string.IsNullOrEmpty(_toAddress) ||
                string.IsNullOrEmpty(_message) ||
                string.IsNullOrEmpty(_subject) ||
                string.IsNullOrEmpty(_fromAddress))
            {
                return false;
            }
            return base.CheckRequired();
        }


        /// <summary>
        /// Starts every text field as an empty string rather than null, which the Replace, Split
        /// and Contains calls elsewhere in the class depend on.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _toAddress = string.Empty;
            _bccAddress = string.Empty;
            _ccAddress = string.Empty;
            _fromAddress = string.Empty;
            _message = string.Empty;
            _subject = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Combines every tenant's error table into a single table. Merge with its default settings
        /// adds columns it has not seen yet, so tenant tables with different shapes still fit. For
        /// example, tenant A (Id, Error) and tenant B (Id, Field) give one table with columns Id,
        /// Error and Field, and each row leaves the columns its source lacked empty.
        /// </summary>
        public DataSet BuildProcessErrorsDataTable(IList<KeyValuePair<TenantBase, DataTable>> processErrors)
        {
            DataSet set = new DataSet();
            DataTable dataTable = new DataTable();

            // let's rebuild the headers as well as the data row,  We cannot rely upon the fact that the Tend table will have all the columns, so we have to apply one bug loop
            foreach (var tenantDataTable in processErrors)
            {
                DataTable tenantTable = tenantDataTable.Value;
                dataTable.Merge(tenantTable);
            }
            set.Tables.Add(dataTable);


            return set;
        }

        /// <summary>
        /// Uses the same merge approach as BuildProcessErrorsDataTable, but for the DataTable held
        /// by each validation result.
        /// </summary>
        public DataSet BuildValidationErrorsDataTable(List<TaskSqlValidationTable> validationErrors)
        {
            DataSet set = new DataSet();
            DataTable dataTable = new DataTable();

            // let's rebuild the headers as well as the data row,  We cannot rely upon the fact that the Tend table will have all the columns, so we have to apply one bug loop
            foreach (var taskSqlValidationTable in validationErrors)
            {
                DataTable errorTable = taskSqlValidationTable.DataTable;
                dataTable.Merge(errorTable);
            }
            set.Tables.Add(dataTable);
            return set;
        }

        /// <summary>
        /// Returns the column setting names of the first map line's parameters, ordered by Number;
        /// Map.Lines must hold at least one line.
        /// </summary>
        private List<string> GetColumnHeadings()
        {
            var columns = new List<string>();
            foreach (var id in Map.Lines[0].Parameters.OrderBy(x => x.Number))
            {
                columns.Add(id.ColumnSettingColumnName);
            }
            return columns;
        }


        public virtual bool RunTask(out string error, string smtpServer, IEnumerable<DataRow> currentRows, List<TaskSqlValidationTable> validationErrors = null, IList<KeyValuePair<TenantBase, DataTable>> processErrors = null)
        {
            string originalTo = _toAddress, originalCc = _ccAddress, originalBcc = _bccAddress;
            string originalFrom = _fromAddress, originalSubject = _subject, originalMessage = _message;
            if (currentRows != null && currentRows.Count() > 0)
            {
                DataRow dataRow = currentRows.First();
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    _toAddress = _toAddress.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                    _ccAddress = _ccAddress.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                    _bccAddress = _bccAddress.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                    _fromAddress = _fromAddress.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                    _subject = _subject.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                    _message = _message.Replace("_" + column.ColumnName, dataRow[column.ColumnName].ToString());
                }
            }

            // Sending and attaching happen in the main overload; any failure is reported through
            // error and the result.
            bool sent;
            try
            {
                sent = RunTask(out error, smtpServer, validationErrors, processErrors);
            }
            finally
            {
                _toAddress = originalTo;
                _ccAddress = originalCc;
                _bccAddress = originalBcc;
                _fromAddress = originalFrom;
                _subject = originalSubject;
                _message = originalMessage;
            }

            return sent;
        }

        /// <summary>
        /// True when the name of any defined global variable appears anywhere in the message,
        /// subject or any address field; every one of those fields must be non-null for Contains to
        /// work.
        /// </summary>
        public override bool CheckGlobalVariables()
        {
            return SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Any(
                variable =>
                Message.Contains(variable.Name) ||
                Subject.Contains(variable.Name) ||
                CcAddress.Contains(variable.Name) ||
                ToAddress.Contains(variable.Name) ||
                BccAddress.Contains(variable.Name) ||
                FromAddress.Contains(variable.Name));
        }

           

        /// <summary>
        /// Attachments are added first, then the sender and recipients, and the message is sent
        /// last. Any exception, whether from a badly formed address or from the send, is returned
        /// as error with a result of false. The finally block runs on both success and failure.
        /// </summary>
        public virtual bool RunTask(out string error, string smtpServer, List<TaskSqlValidationTable> validationErrors = null, IList<KeyValuePair<TenantBase, DataTable>> processErrors = null)
        {
            error = string.Empty;
            // Splitting an empty string gives a single empty entry, which the IsNullOrEmpty checks
            // below skip.
            string[] toList = _toAddress.Split(';');
            string[] ccList = _ccAddress.Split(';');
            string[] bccList = _bccAddress.Split(';');

            // The file names include the map id and run number, so runs of different maps or
            // different runs write separate files; the same map and run overwrite the same file.
            var tempFilePath = string.Format(@"C:\Windows\Temp\Process Errors ({0} - {1}).csv", Map.Id, Map.RunNumber);
            var validationTempFilePath = string.Format(@"C:\Windows\Temp\Validation Errors ({0} - {1}).csv", Map.Id, Map.RunNumber);

            MailMessage message = new MailMessage();
            try
            {
                if (_includeProcessErrors && processErrors != null && processErrors.Count > 0)
                {
                    // The merged table is converted to text by writing the DataSet as XML with its
                    // schema, then reading the row elements back.
                    var dataSet = BuildProcessErrorsDataTable(processErrors);
                    using (MemoryStream outputStream = new MemoryStream())
                    {
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        dataSet.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                        // Rewinds the stream so the reader starts at the XML that was just
                        // written, not at its end.
                        outputStream.Position = 0;

                        string result;
                        using (var sr = new StreamReader(outputStream))
                        {
                            result = sr.ReadToEnd();
                        }

                        var doc = XDocument.Parse(result);

                        var data = new System.Text.StringBuilder();
                        var colHeadings = new System.Text.StringBuilder();

                        // Builds the header line from the merged column names, separated by
                        // commas.
                        foreach (DataColumn dcol in dataSet.Tables[0].Columns)
                        {
                            if (colHeadings.Length > 0)
                            {
                                colHeadings.AppendFormat("{0}{1}", ",", dcol.ColumnName);
                            }
                            else
                            {
                                colHeadings.AppendFormat("{0}", dcol.ColumnName);
                            }
                        }

                        // Rows are the Table1 elements, the name the DataSet gives to the unnamed
                        // table it was given; each column's child element, or an empty value when
                        // it is missing, becomes one field.
                        var drows = doc.Descendants("Table1");
                        foreach (var drow in drows)
                        {
                            foreach (DataColumn dcol in dataSet.Tables[0].Columns)
                            {
                                var elem = drow.Element(System.Xml.XmlConvert.EncodeLocalName(dcol.ColumnName));
                                // Commas inside a value are turned into spaces so they cannot
                                // split the field; for example the values A and "x,y" give the
                                // line "A,x y".
                                data.AppendFormat("{0},", elem == null ? string.Empty : elem.Value.Replace(",", " "));
                            }

                            // Drops the trailing comma left by the loop above.
                            data.Remove(data.Length - 1, 1);
                            data.AppendLine();
                        }

                        var csvLines = data.ToString();

                        // Overwrites any existing file, writing the header line first and then the
                        // data lines.
                        using (var sw = new StreamWriter(tempFilePath, false))
                        {
                            sw.WriteLine(colHeadings.ToString());
                            sw.WriteLine(csvLines);
                        }

                        // The attachment keeps the file open until the message is disposed, so the
                        // file can only be deleted after the Dispose in the finally block.
                        var attachment = new Attachment(tempFilePath);
                        message.Attachments.Add(attachment);
                    }
                }
                // Same conversion as for process errors, but written to the validation file.
                if (_includeValidationErrors && validationErrors != null && validationErrors.Count > 0)
                {
                    var dataSet = BuildValidationErrorsDataTable(validationErrors);
                    using (MemoryStream outputStream = new MemoryStream())
                    {
                        // ReSharper disable once UseObjectOrCollectionInitializer
                        dataSet.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                        outputStream.Position = 0;

                        string result;
                        using (var sr = new StreamReader(outputStream))
                        {
                            result = sr.ReadToEnd();
                        }

                        var doc = XDocument.Parse(result);

                        var data = new System.Text.StringBuilder();
                        var colHeadings = new System.Text.StringBuilder();

                        foreach (DataColumn dcol in dataSet.Tables[0].Columns)
                        {
                            if (colHeadings.Length > 0)
                            {
                                colHeadings.AppendFormat("{0}{1}", ",", dcol.ColumnName);
                            }
                            else
                            {
                                colHeadings.AppendFormat("{0}", dcol.ColumnName);
                            }
                        }

                        var drows = doc.Descendants("Table1");
                        foreach (var drow in drows)
                        {
                            foreach (DataColumn dcol in dataSet.Tables[0].Columns)
                            {
                                var elem = drow.Element(System.Xml.XmlConvert.EncodeLocalName(dcol.ColumnName));
                                data.AppendFormat("{0},", elem == null ? string.Empty : elem.Value.Replace(",", " "));
                            }

                            data.Remove(data.Length - 1, 1);
                            data.AppendLine();
                        }

                        var csvLines = data.ToString();

                        using (var sw = new StreamWriter(validationTempFilePath, false))
                        {
                            sw.WriteLine(colHeadings.ToString());
                            sw.WriteLine(csvLines);
                        }

                        var attachment = new Attachment(validationTempFilePath);
                        message.Attachments.Add(attachment);
                    }

                }

                // The From address must be a valid address; an empty or malformed value throws
                // here and is caught below.
                message.From = new MailAddress(_fromAddress);
                message.Subject = _subject;
                message.Body = _message;

                foreach (string to in toList)
                {
                    if (!string.IsNullOrEmpty(to))
                    {
                        message.To.Add(new MailAddress(to));
                    }
                }
                // The split was done before the try block, so the non-empty check on the whole
                // field only decides whether to loop.
                if (!string.IsNullOrEmpty(_ccAddress))
                {
                    foreach (string cc in ccList)
                    {
                        if (!string.IsNullOrEmpty(cc))
                        {
                            message.CC.Add(new MailAddress(cc));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_bccAddress))
                {
                    foreach (string bcc in bccList)
                    {
                        if (!string.IsNullOrEmpty(bcc))
                        {
                            message.Bcc.Add(new MailAddress(bcc));
                        }
                    }
                }


                EmailHelper.SendEmail(message);
            }
            catch (Exception exception)
            {
                error = exception.Message;
                return false;
            }
            finally
            {
                // Disposing the message first releases the attachments' hold on the temp files, so
                // the deletes below can work.
                message.Dispose();
                
                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }
                if (File.Exists(validationTempFilePath))
                {
                    File.Delete(validationTempFilePath);
                }
            }
            return true;
        }
    }
}
