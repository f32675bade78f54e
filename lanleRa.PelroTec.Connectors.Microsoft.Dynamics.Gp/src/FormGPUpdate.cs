/*
 * Repairs saved maps and real-time data sources after the system database or its company list has
 * changed. On load, a main BackgroundWorker loads the maps and the company list. It remaps each
 * missing company id, either from a choice remembered in _defaults or by asking the user through
 * FormSelectCompany, drops entries that now duplicate another, rewrites old database prefixes and
 * saves each entity. A second worker only pulses the progress bar while the main one is busy; its
 * completion shows the finished message and closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    // ReSharper disable UseNullPropagation
    public partial class FormGpUpdate : PelroTecXtraForm
    {
        #region Private Fields.
        /// <summary>
        /// Runs the remapping in _worker_DoWork; its ProgressChanged messages feed listBox1.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// Runs only while _worker is busy and drives the indeterminate progress bar; its
        /// completion ends the dialog.
        /// </summary>
        private BackgroundWorker _progress;
        /// <summary>
        /// Checked between maps and data sources so DoWork can return early; set to false on load.
        /// </summary>
        private bool _cancelWorker;
        /// <summary>
        /// System database name before the change, used as the old prefix when rewriting
        /// "&lt;db&gt;.dbo." references.
        /// </summary>
        private string _currentDynamicsDB;
        private MsGpConnector _connector;
        /// <summary>
        /// Maps a missing company id to the id the user chose. It is shared across every map,
        /// destination and data source, so each missing id is prompted for at most once per run.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _defaults = new List<KeyValuePair<string, string>>();
        private IList<TenantBase> _tenants;
        /// <summary>
        /// Company list loaded by the worker, plus an extra row for the system database. It stays
        /// null until loaded, which CompanyExists and GetDataRow allow for.
        /// </summary>
        private DataSet _dsTenants;
        private Exception _workerError;
        #endregion Private Fields.

        #region Constructor Logic.
        public FormGpUpdate(MsGpConnector connector, string currentDynamicsDB)
        {
            InitializeComponent();
            _connector = connector;
            _currentDynamicsDB = currentDynamicsDB;
        }
        #endregion Constructor Logic.

        private void FormCrmUpdate_Load(object sender, EventArgs e)
        {
            _cancelWorker = false;
            // _worker must be started before _progress. _progress_DoWork loops only while
            // _worker.IsBusy, so in the reverse order the loop could exit at once and close the
            // form immediately.
            InitialiseWorker();
            InitialiseProgress();
        }

        /// <summary>
        /// Replaces any earlier progress worker, then starts it straight away.
        /// </summary>
        private void InitialiseProgress()
        {
            if (_progress != null)
            {
                _progress.Dispose();
                _progress = null;
            }

            _progress = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            _progress.DoWork += _progress_DoWork;
            _progress.ProgressChanged += _progress_ProgressChanged;
            _progress.RunWorkerCompleted += _progress_RunWorkerCompleted;

            _progress.RunWorkerAsync();
        }

        private void _progress_DoWork(object sender, DoWorkEventArgs e)
        {
            // i runs 0..99 and wraps, and a report is sent every 500 ms, so the bar shows activity
            // rather than real progress. The loop ends within about half a second after _worker
            // finishes.
            int i = 0;
            while (_worker.IsBusy)
            {
                if (i == 100)
                {
                    i = 0;
                }

                _progress.ReportProgress(i);

                System.Threading.Thread.Sleep(500);

                i++;
            }
        }
        private void _progress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Wraps the bar at 100 so it keeps cycling: 99, 100, then 0 and 1 on the next tick.
            if (progressBar1.Position == 100)
            {
                progressBar1.Position = 0;
            }
            progressBar1.Increment(1);
        }
        private void _progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shown whenever the main worker stops being busy without an error, including after an
            // early return because of _cancelWorker.
            if (_workerError != null)
                MessageHelper.Show("Microsoft Dynamics GP map update failed : " + _workerError.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageHelper.Show("Microsoft Dynamics GP map update completed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Close();
        }

        /// <summary>
        /// Replaces any earlier main worker and starts it; handlers are attached before
        /// RunWorkerAsync so no event is missed.
        /// </summary>
        private void InitialiseWorker()
        {
            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            _worker.DoWork += _worker_DoWork;
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;

            _worker.RunWorkerAsync();
        }
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, which is also the thread that creates and shows the
            // FormSelectCompany dialogs below.
            ScLookAndFeelHelper.SetLookAndFeel();

            // Get all maps.
            _worker.ReportProgress(1, "Loading Microsoft Dynamics GP maps...");

            // NHibernate query for every map whose source is one of the three data source types or
            // whose destination is one of the three destination types, named by full type name.
            IList<Map> maps =
            EntityBase.GetByQuery<Map>(string.Format("from Map where (DataSourceType='{0}' or DataSourceType='{1}' or DataSourceType='{2}' or DestinationType='{3}' or DestinationType='{4}' or DestinationType='{5}') ",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGPChangeDataSource",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGPQueryDataSource",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpRealTimeDataSource",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpDestination",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpFileDestination",
            "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpMessageQueueDestination"));

            if (_cancelWorker)
                return;

            _worker.ReportProgress(1, "Loading Microsoft Dynamics GP companies...");

            _dsTenants = GPQueryHelper.GetCompanies();

            // manually add the current Dynamics dbName
            DataTable tbl = _dsTenants.Tables[0];
            // Adds the system database as an extra company row, with its name in the first two
            // columns and the server in the third, so it is offered as a choice in
            // FormSelectCompany. The row exists only in this in-memory table.
            DataRow row = tbl.NewRow();
            row[0] = MsGpConnector.Instance.DynamicsDbName;
            row[1] = MsGpConnector.Instance.DynamicsDbName;
            row[2] = MsGpConnector.Instance.Server;
            tbl.Rows.Add(row);

            _worker.ReportProgress(1, "Completed loading Microsoft Dynamics GP companies...");

            if (maps.Count != 0)
            {
                _worker.ReportProgress(1, maps.Count + " Microsoft Dynamics GP maps found...");

                foreach (Map map in maps)
                {
                    if (_cancelWorker)
                        return;

                    _worker.ReportProgress(1, "Processing map : " + map.Id + "...");

                    // DataSources!
                    if (map.DataSourceType.ToLower().Contains("msgp"))
                    {
                        IList<MsGpRealTimeRunCompany> removeList = new List<MsGpRealTimeRunCompany>();

                        // Only real-time sources carry a company list to remap; other source types
                        // are revalidated and saved instead.
                        if (map.DataSource is MsGpRealTimeDataSourceAssociation)
                        {
                            foreach (MsGpRealTimeRunCompany company in ((MsGpRealTimeDataSourceAssociation)map.DataSource).Companies)
                            {
                                string old = company.CompanyId;
                                // The system database and any INTERID in the loaded company list
                                // count as present; only other ids are remapped.
                                if (!CompanyExists(old))
                                {
                                    // Check to see if user has selected default replacement.
                                    if (GetDefault(old) != null)
                                    {
                                        company.CompanyId = GetDefault(old);
                                        company.CompanyName = GPQueryHelper.GetCompanyName(company.CompanyId);
                                    }
                                    else
                                    {
                                        // Open form and prompt user for required Company
                                        FormSelectCompany form = new FormSelectCompany(map.Id, "Microsft Dynamics GP Real Time data source : Company Name : " + company.CompanyName,
                                                                                       company.CompanyName, _dsTenants);
                                        form.ShowDialog();

                                        // An empty result leaves the company unchanged and records
                                        // no default, so the same old id is asked about again at
                                        // its next occurrence.
                                        if (form.GetResult() != string.Empty)
                                        {
                                            _defaults.Add(new KeyValuePair<string, string>(old, form.GetResult()));
                                            company.CompanyId = form.GetResult();
                                            company.CompanyName = GPQueryHelper.GetCompanyName(company.CompanyId);
                                        }
                                        form.Dispose();
                                    }

                                    // After a remap, marks this company for removal if another
                                    // entry (different Id) now has the same CompanyId. For
                                    // example, if OLD is remapped to TWO and TWO is already
                                    // listed, the OLD entry is dropped. This check runs only for
                                    // companies that were missing.
                                    foreach (MsGpRealTimeRunCompany interateCompany in ((MsGpRealTimeDataSourceAssociation)map.DataSource).Companies)
                                    {
                                        if (interateCompany.Id != company.Id)
                                        {
                                            if (company.CompanyId == interateCompany.CompanyId)
                                            {
                                                removeList.Add(company);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Validation with false is applied to non-real-time sources, and the
                            // map is saved here as well as at the end of the loop.
                            map.DataSource.ValidateImportDataSource(false);
                            map.Save();
                        }

                        // Run the company remove.
                        foreach (MsGpRealTimeRunCompany remove in removeList)
                        {
                            ((MsGpRealTimeDataSourceAssociation)map.DataSource).Companies.Remove(remove);
                        }
                    }

                    // Destinations!
                    if (map.DestinationType.Contains("MsGp"))
                    {
                        if (_cancelWorker)
                            return;

                        if (map.Destination is MsGpDestinationBase)
                        {
                            IList<MsGpTenant> removeList = new List<MsGpTenant>();

                            foreach (MsGpTenant tenant in map.Tenants)
                            {
                                string nodeTypeId = ((MsGpDestination)map.Destination).NodeTypeName;
                                // Looks up the destination's node type; single quotes are doubled
                                // so the name is embedded as a SQL literal.
                                IList res = EntityBase.ReturnSQLResults("Select DatabaseOption from NodeType where NodeTypeId = '" + (nodeTypeId ?? string.Empty).Replace("'", "''") + "'");

                                // Tenant remapping is skipped only when the node type exists and
                                // its DatabaseOption is "Dynamics". A missing node type row still
                                // goes through the remap.
                                if ((res.Count == 0) || (res[0].ToString() != "Dynamics"))
                                {
                                    // Can we find this tenant ID in the Tennant List? If Not ask the user for their preference.

                                    if (!CompanyExists(tenant.TechnicalName))
                                    {
                                        // Check to see if user has selected default replacement.
                                        if (GetDefault(tenant.TechnicalName) != null)
                                        {
                                            tenant.TechnicalName = GetDefault(tenant.TechnicalName);
                                        }
                                        else
                                        {
                                            // Open form and prompt user for required Company
                                            FormSelectCompany form = new FormSelectCompany(map.Id, "Microsoft Dynamics GP Destination : Company Name : " + tenant.TechnicalName,
                                                tenant.Name, _dsTenants);
                                            form.StartPosition = FormStartPosition.CenterParent;
                                            form.BringToFront();
                                            form.ShowDialog();

                                            if (form.GetResult() != string.Empty)
                                            {
                                                _defaults.Add(new KeyValuePair<string, string>(tenant.TechnicalName, form.GetResult()));
                                                tenant.TechnicalName = form.GetResult();
                                            }
                                            form.Dispose();
                                        }
                                    }
                                }

                                // Server and display name are refreshed only when the technical
                                // name matches an INTERID row in the loaded company table.
                                if (GetDataRow(tenant.TechnicalName) != null)
                                {
                                    tenant.ServerName = _connector.Server.ToUpper();
                                    tenant.Name = GPQueryHelper.GetCompanyName(tenant.TechnicalName);
                                }

                                // Marks this tenant when any other unmarked tenant of the map
                                // (different Id) has the same TechnicalName, so one is kept. Unlike
                                // the data source checks, this runs for every tenant, remapped or not.
                                foreach (MsGpTenant tennant in map.Tenants)
                                {
                                    if (tennant.Id != tenant.Id)
                                    {
                                        if (tenant.TechnicalName == tennant.TechnicalName && !removeList.Contains(tennant))
                                        {
                                            removeList.Add(tenant);
                                        }
                                    }
                                }
                            }

                            // Tenant removals happen after the loop over map.Tenants has finished.
                            foreach (MsGpTenant remove in removeList)
                            {
                                map.Tenants.Remove(remove);
                            }
                        }
                    }

                    // Saves the map whether or not anything was changed.
                    map.Save(); // Save Changes.
                }
            }
            else
            {
                _worker.ReportProgress(1, "No Microsoft Dynamics GP maps found...");
            }

            if (_cancelWorker)
                return;

            _worker.ReportProgress(1, "Getting Microsoft Dynamics GP real time data sources...");
            // Now deal with registered databases for realtime
            IList<MsGpRealTimeDataSource> dataSources = EntityBase.GetList<MsGpRealTimeDataSource>();

            if (dataSources.Count != 0)
            {
                _worker.ReportProgress(1, dataSources.Count + " Microsoft Dynamics GP real time data sources found...");

                foreach (MsGpRealTimeDataSource dataSource in dataSources)
                {
                    if (_cancelWorker)
                        return;

                    IList<MsGpRealTimeRegisterCompany> removeList = new List<MsGpRealTimeRegisterCompany>();

                    _worker.ReportProgress(1, "Processing real time data source : " + dataSource.EntityDescription);

                    foreach (MsGpRealTimeRegisterCompany company in dataSource.RegisteredCompanies)
                    {
                        string old = company.CompanyId;
                        if (!CompanyExists(old))
                        {
                            // Check to see if user has selected default replacement.
                            if (GetDefault(old) != null)
                            {
                                // On the remembered-default path the name is refreshed from the
                                // chosen id, as after a prompt.
                                company.CompanyId = GetDefault(old);
                                company.CompanyName = GPQueryHelper.GetCompanyName(company.CompanyId);
                            }
                            else
                            {
                                // Open form and prompt user for required Company
                                FormSelectCompany form = new FormSelectCompany(string.Empty, "Microsft Real Time Data Source : " +
                                                                               dataSource.EntityDescription + " : Company Name: " + company.CompanyName,
                                                                               company.CompanyName, _dsTenants);
                                // Positions the prompt relative to this dialog before it is shown
                                // modally.
                                RoutineHelper.CentreWindowsForm(form, this);
                                form.ShowDialog();

                                if (form.GetResult() != string.Empty)
                                {
                                    _defaults.Add(new KeyValuePair<string, string>(old, form.GetResult()));
                                    company.CompanyId = form.GetResult();
                                    company.CompanyName = GPQueryHelper.GetCompanyName(company.CompanyId);
                                }
                                form.Dispose();
                            }

                            // Same duplicate rule as for map companies: after a remap, an entry
                            // clashing with another registered company is queued for removal.
                            foreach (MsGpRealTimeRegisterCompany interatedCompany in dataSource.RegisteredCompanies)
                            {
                                if (interatedCompany.Id != company.Id)
                                {
                                    if (company.CompanyId == interatedCompany.CompanyId)
                                    {
                                        removeList.Add(company);
                                    }
                                }
                            }
                        }
                    }

                    foreach (MsGpRealTimeRegisterCompany remove in removeList)
                    {
                        dataSource.RegisteredCompanies.Remove(remove);
                    }
                    // Points the table name at the new system database. For example, "OLDDB.dbo.X"
                    // becomes "NEWDB.dbo.X". Replace is case-sensitive.
                    dataSource.TablePhysicalName = dataSource.TablePhysicalName.Replace(string.Format("{0}.dbo.", _currentDynamicsDB), string.Format("{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
                    // Prefixes in the query text are rewritten only when preceded by a space or a
                    // comma. "from OLDDB.dbo.X" and ",OLDDB.dbo.Y" change, but a prefix at the
                    // very start or after a tab or newline does not.
                    dataSource.QueryText = dataSource.QueryText.Replace(string.Format(" {0}.dbo.", _currentDynamicsDB), string.Format(" {0}.dbo.", MsGpConnector.Instance.DynamicsDbName)).
                                                                Replace(string.Format(",{0}.dbo.", _currentDynamicsDB), string.Format(",{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
                    // Records the database name the table and query now refer to.
                    dataSource.CurrentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;

                    dataSource.Save();
                }
            }
            else
            {
                _worker.ReportProgress(1, "No Microsoft Dynamics GP maps found...");
            }
        }
        /// <summary>
        /// Newest message goes to the top. Every ReportProgress call in DoWork passes a string as
        /// UserState.
        /// </summary>
        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            listBox1.Items.Insert(0, e.UserState.ToString());
        }
        /// <summary>
        /// Records any error for the progress worker's completion handler, and otherwise acts only
        /// after a cancelled run; closing the form is left to that handler.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _workerError = e.Error;
            if (_cancelWorker)
            {
                _worker.ReportProgress(0, "Update cancelled.");
                return;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the INTERID column. The system database name always
        /// counts as existing, and a null company set means nothing else exists.
        /// </summary>
        private bool CompanyExists(string organisation)
        {

            if (organisation == MsGpConnector.Instance.DynamicsDbName)
                return true;

            if (_dsTenants == null) return false;

            foreach (DataRow row in _dsTenants.Tables[0].Rows)
            {
                if (row["INTERID"].ToString() == organisation)
                    return true;
            }
            return false;
        }

        private string GetDefault(string organisation)
        {
            try
            {
                // First throws when no mapping exists for the id, and the catch turns that into
                // null. If the id was added twice, the earliest choice wins.
                KeyValuePair<string, string> val = _defaults.Where(m => m.Key == organisation).First();
                return val.Value;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same INTERID match as CompanyExists, but returns the row and has no special case for the
        /// system database name, so the result depends only on the loaded table.
        /// </summary>
        private DataRow GetDataRow(string organisation)
        {
            if (_dsTenants == null) return null;

            foreach (DataRow row in _dsTenants.Tables[0].Rows)
            {
                if (row["INTERID"].ToString() == organisation)
                    return row;
            }

            return null;
        }
    }
}
