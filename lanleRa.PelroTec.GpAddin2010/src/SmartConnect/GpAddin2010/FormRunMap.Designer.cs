using System;
using System.Net;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Shell;
using System.ComponentModel;
using lanleRa.PelroTec.GpAddin2010.PelroTec;


namespace lanleRa.PelroTec.GpAddin2010
{
    public partial class FormRunMap : DexUIForm
    {
        private const string XMLTAG_MAPRUN_STATUS = "<Status>";
        private const string XMLTAG_MAPRUN_MAPID = "<MapId>";
        private const string XMLTAG_MAPRUN_MAPDESCRIPTION = "<MapDescription>";
        private const string XMLTAG_MAPRUN_RUNNUMBER = "<RunNumber>";
        private const string XMLTAG_MAPRUN_VALIDATIONERRORS = "<ValidationErrors>";
        private const string XMLTAG_MAPRUN_ERRORDATATYPE = "<ErrorDataType>";
        private const string XMLTAG_MAPRUN_TASKNAME = "<TaskName>";
        private const string XMLTAG_MAPRUN_TENANT = "<Tenant>";
        private const string XMLTAG_MAPRUN_XML = "<Xml>";
        private const string XMLTAG_MAPRUN_ERRORS = "<Errors>";
        private const string XMLTAG_MAPRUN_ERRORMESSAGE = "<ErrorMessage>";


        private DataTable _dataTable;
        private DataTable _maps;
        private string _mapToProcess = string.Empty;
        private string _webServiceUrl = string.Empty;
        private string _slWebService = string.Empty;
        private string _slDomain = string.Empty;
        private string _slWebUser = string.Empty;
        private string _slPass = string.Empty;
        private string _slUrl = string.Empty;
        private string _slConfig = string.Empty;

        private BackgroundWorker _worker;
        private BackgroundWorker _windowUpdate;

        public FormRunMap()
        {
            InitializeComponent();
        }

        public FormRunMap(DataTable maps, DataTable table)
        {
            InitializeComponent();
            _maps = maps;
            _dataTable = table;
        }

        private void cmbMap_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void FormRunMap_Load(object sender, EventArgs e)
        {

            FillDropDown();

            RoutineHelper.CentreWindowsForm(this);
        }

        private void FillDropDown()
        {
            if (_maps == null)
                _maps = GetMaps();
            cmbMap.DataSource = _maps;
            cmbMap.ValueMember = _maps.Columns[0].ColumnName;
            cmbMap.DisplayMember = _maps.Columns[0].ColumnName;
            cmbMap.SelectedIndex = -1;
            if (_maps.Rows.Count == 1)
            {
                cmbMap.SelectedIndex = 0;
                cmbMap_SelectionChangeCommitted(cmbMap, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opened from the menu, the screen is handed no maps: it lists the maps of the service the
        /// add-in's settings name (GET {url}/getmaplist), each with that service's address. The list
        /// is empty when the service cannot be reached.
        /// </summary>
        private DataTable GetMaps()
        {
            var maps = new DataTable();
            maps.Columns.Add("MapId");
            maps.Columns.Add("Url");
            GetCredentials();
            try
            {
                var request = WebRequest.Create(_slUrl + "/getmaplist");
                request.Credentials = new NetworkCredential(_slWebUser, _slPass, _slDomain);
                using (var response = request.GetResponse())
                {
                    var doc = new XmlDocument();
                    doc.Load(response.GetResponseStream());
                    foreach (XmlNode item in doc.DocumentElement.ChildNodes)
                        foreach (XmlNode field in item.ChildNodes)
                            if (field.LocalName == "MapId")
                                maps.Rows.Add(field.InnerText, _slUrl);
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Initialise();
                EventLogHelper.Entry("Error listing maps " + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return maps;
        }

        private void GetCredentials()
        {
            _slUrl = string.Empty;
            _slDomain = string.Empty;
            _slWebUser = string.Empty;
            _slPass = string.Empty;
            Microsoft.Dexterity.Applications.SmartConnectDictionary.ScWebCredTable webCred = Microsoft.Dexterity.Applications.SmartConnect.Tables.ScWebCred;
            try
            {
                webCred.Clear();
                webCred.RangeClear();
                TableError err = webCred.GetFirst();

                if (err == TableError.NoError)
                {
                    _slUrl = webCred.Url.Value;
                    _slDomain = webCred.ScDomain.Value;
                    _slWebUser = webCred.ScUsername.Value;
                    _slPass = webCred.ScPassword.Value;
                }
            }
            catch (Exception)
            {
                //do nothing
            }
            finally
            {
                webCred.Clear();
                webCred.Release();
                webCred.Close();
            }
        }

        private void cmbMap_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbMap.SelectedIndex == -1)
                return;
            _mapToProcess = cmbMap.Text.Trim();
            foreach (DataRow row in _maps.Rows)
            {
                if (row[0].ToString() == _mapToProcess)
                {
                    _webServiceUrl = row[1].ToString();
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (cmbMap.Text.Trim() == string.Empty)
            {
                return;
            }
            switch (MessageBox.Show("Are you sure you would like to run this map now?", "SmartConnect", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
            }
            
            _worker = new BackgroundWorker
                      {WorkerReportsProgress = true, WorkerSupportsCancellation = false};
            _worker.DoWork += _worker_DoWork;

            _windowUpdate = new BackgroundWorker
                            {WorkerReportsProgress = true, WorkerSupportsCancellation = false};
            _windowUpdate.ProgressChanged += _windowUpdate_ProgressChanged;
            _windowUpdate.RunWorkerCompleted += _windowUpdate_RunWorkerCompleted;
            _windowUpdate.DoWork += _windowUpdate_DoWork;

            _worker.RunWorkerAsync();
            _windowUpdate.RunWorkerAsync();
            btnOK.Enabled = false;
            btnRun.Enabled = false;
            cmbMap.Enabled = false;


        }


        private void _windowUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            while (_worker.IsBusy)
            {
                _windowUpdate.ReportProgress(1);
                System.Threading.Thread.Sleep(1000);
            }
        }

        private void _windowUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnOK.Enabled = true;
            btnRun.Enabled = true;
            cmbMap.Enabled = true;
            progressBar1.Value = 0;
        }

        private void _windowUpdate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (progressBar1.Value == 100)
                    progressBar1.Value = 0;
                progressBar1.Increment(1);
            }
            catch (Exception)
            {
                progressBar1.Value = 0;
            }
        }

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            GetCredentials();
            if (_slUrl.ToLower().EndsWith("svc"))
            {
                try
                {
                    // Opened from the menu no data table is handed in: the map runs on its own data source.
                    var request = WebRequest.Create(_dataTable == null
                        ? string.Format("{0}/runmap/{1}", _slUrl, _mapToProcess)
                        : string.Format("{0}/runmapdatatable/all/{1}/1", _slUrl, _mapToProcess));
                    request.Credentials = new NetworkCredential(_slWebUser, _slPass, _slDomain);
                    if (_dataTable != null)
                    {
                        _dataTable.TableName = "lanleRa";
                        request.Method = "POST";

                        var sw = new StringWriter();

                        _dataTable.WriteXml(sw, XmlWriteMode.WriteSchema);
                        sw.Close();

                        string data = sw.ToString();

                        byte[] dataBytes = Encoding.UTF8.GetBytes(data);
                        request.ContentLength = dataBytes.Length;
                        request.ContentType = "text/xml";


                        Stream requestStream = request.GetRequestStream();


                        requestStream.Write(dataBytes, 0, dataBytes.Length);
                        requestStream.Close();
                    }

                    //get the response back
                    var response = request.GetResponse();
                    var encoding = Encoding.GetEncoding(1252);
                    var streamReader = new StreamReader(response.GetResponseStream());
                    string result = streamReader.ReadToEnd();
                    streamReader.Close();
                    var doc = new XmlDocument();
                    doc.LoadXml(result);
                    var resultNode = doc.FirstChild;
                    string status = string.Empty;
                    string errors = string.Empty;
                    string valErrors = string.Empty;
                    string errorMessage = string.Empty;
                    response.Close();
                    foreach (XmlNode node in resultNode.ChildNodes)
                    {
                        if (node.OuterXml.Contains(XMLTAG_MAPRUN_STATUS))
                        {
                            if (node.InnerText == "Successful")
                            {
                                status = "Successful";
                            }
                            else
                            {
                                status = "Failed";
                            }
                        }

                        if (node.OuterXml.Contains(XMLTAG_MAPRUN_VALIDATIONERRORS))
                        {
                            foreach (XmlNode srchTable in node.ChildNodes)
                            {
                                foreach (XmlNode tableData in srchTable.ChildNodes)
                                {
                                    if (tableData.OuterXml.Contains(XMLTAG_MAPRUN_XML))
                                    {
                                        valErrors = tableData.InnerText;
                                        valErrors =
                                            valErrors.Replace("<string>", "")
                                                .Replace("</string>", "")
                                                .Replace("&lt;", "<")
                                                .Replace("&gt;", ">")
                                                .Replace("&#xD;\n", "");
                                    }
                                }

                            }
                            var validationErrorSet = new DataSet();
                            if (!string.IsNullOrEmpty(valErrors))
                                validationErrorSet.ReadXml(new StringReader(valErrors), XmlReadMode.InferSchema);
                            valErrors = node.InnerText;
                        }

                        if (node.OuterXml.Contains(XMLTAG_MAPRUN_ERRORMESSAGE))
                        {
                            errorMessage = node.InnerText.Replace("&#xD;\n", Environment.NewLine);
                        }

                        if (node.OuterXml.Contains(XMLTAG_MAPRUN_ERRORS))
                        {
                            errors = node.InnerText;
                            errors =
                                errors.Replace("<string>", "")
                                    .Replace("</string>", "")
                                    .Replace("&lt;", "<")
                                    .Replace("&gt;", ">")
                                    .Replace("&#xD;\n", "");
                        }
                    }

                    if (status == "Failed" || !(string.IsNullOrEmpty(errors) && string.IsNullOrEmpty(errorMessage) && string.IsNullOrEmpty(valErrors)))
                    {
                        var errorMessages = new StringBuilder();
                        errorMessages.Append(errorMessage + "\t\n");
                        errorMessages.Append(errors + "\t\n");
                        errorMessages.Append(valErrors + "\t\n");
                        if (errorMessages.ToString() != string.Empty)
                        {
                            string error = "Error running SmartList:\t\n" + errorMessages;
                            MessageBox.Show(error, "SmartConnect", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show("Run Successful.", "Run Map", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Run Successful.", "Run Map", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    EventLogHelper.Initialise();
                    EventLogHelper.Entry("Error running SmartList " + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);

                    MessageBox.Show("Error running SmartList " + Environment.NewLine + ex.Message, "SmartConnect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                try
                {
                    ICredentials credentials = CredentialCache.DefaultCredentials;
                    var scWs = new PelroTec.PelroTec();
                    scWs.PreAuthenticate = false;
                    scWs.Url = _webServiceUrl;
                    scWs.Credentials = credentials;

                    var ms = new MemoryStream();
                    _dataTable.TableName = "lanleRa";
                    _dataTable.WriteXml(ms, XmlWriteMode.WriteSchema);
                    ms.Position = 0;
                    var sr = new StreamReader(ms);
                    string table = sr.ReadToEnd();
                    string result = scWs.RunMapWithDataTable(_mapToProcess, table);
                    MessageBox.Show(result, "SmartConnect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    EventLogHelper.Initialise();
                    EventLogHelper.Entry("Error running SmartList " + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);

                    MessageBox.Show("Error running SmartList " + Environment.NewLine + ex.Message, "SmartConnect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void HandleCrmSecurity()
        {
        }

        private void FormRunMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_windowUpdate != null)
                e.Cancel = _windowUpdate.IsBusy;
        }







    }
}
