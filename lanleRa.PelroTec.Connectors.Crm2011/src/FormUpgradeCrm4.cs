/*
 * Converts CRM 4 data-integration setups to the CRM 2011 connector on a background worker, while a
 * second worker animates the progress bar and the log box shows messages newest first. The upgrade
 * button starts both workers. The work pass converts each map's data source, destination, lookup
 * columns and tenants through UpgradeMap, then rebuilds real-time sources and their map links,
 * re-registers triggers and removes the old sources, and ends with SQL fixes. Missing
 * organizations are resolved once by a prompt and remembered. UpgradeMap hands replaced legacy
 * objects back through two fields, which the caller deletes and clears after each map.
 */
extern alias crm4;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Common;
using crm4::lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// Needs both connectors set up, and the Load handler closes the window otherwise. All upgrade
    /// state lives in the fields below and survives between runs on the same window, so
    /// organization answers given in a first run also apply to a second.
    /// </summary>
    public class FormUpgradeCrm4 : PelroTecXtraForm
    {
        /// <summary>
        /// Full type names as stored in the Map table's DataSourceType column. The work pass builds
        /// its HQL filters from these, so they must match the persisted names exactly.
        /// </summary>
        private const string DS_QUERY = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.MsCrmQueryDataSource";
        private const string DS_CHANGE = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.MsCrmChangeDataSource";
        /// <summary>
        /// Type name of the legacy real-time association. Maps still carrying it after the link
        /// pass are picked up by a second, per-map pass.
        /// </summary>
        private const string DS_REAL = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.MsCrmRealTimeDataSourceAssociation";
        private const string DEST_CRM = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.MsCrmDestination";
        private const string DEST_FILE = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.MsCrmFileDestination";

        public int _currentStage;
        public int _progressStage;

        /// <summary>
        /// Both connectors are fetched once, when the window is constructed. The Load handler
        /// checks that each is set up before anything else uses them.
        /// </summary>
        private MsCrmConnector _crm4Connector = MsCrmConnector.Get();
        private MsCrm2011Connector _crm2011Connector = MsCrm2011Connector.Get();
        private BackgroundWorker _worker;
        private BackgroundWorker _progress;
        /// <summary>
        /// Filled lazily by Orgs2011 on the first organization lookup and kept for the window's
        /// lifetime, so organizations added on the server later are not seen until the window is
        /// reopened.
        /// </summary>
        private OrganizationDetailCollection _2011Orgs;
        /// <summary>
        /// Pairs of a CRM 4 organization name and the CRM 2011 unique name chosen for it in the
        /// tenant prompt. MappingExists returns the first matching pair, so each missing
        /// organization is asked about once per window, and every later map, tenant or real-time
        /// source with that name reuses the answer.
        /// </summary>
        private IList<KeyValuePair<string, string>> _mappings = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Entity metadata per organization unique name, filled by EntityExists on first use.
        /// EntityDescription reads it without fetching, so it only finds organizations that
        /// EntityExists has already loaded.
        /// </summary>
        private IList<KeyValuePair<string, IList<EntityMetadata>>> _2011Entities;
        /// <summary>
        /// Entity tables per organization. UpgradeMap uses them to copy display names and line
        /// numbers onto map lines.
        /// </summary>
        private IList<KeyValuePair<string, DataTable>> _2011EntitiesDataTable;
        /// <summary>
        /// Legacy data source that UpgradeMap replaced on the current map. The work loop deletes it
        /// after the map saves and then sets it back to null. It is also cleared when a map fails,
        /// so it never carries over to the next map.
        /// </summary>
        private DataSourceBase _dataSourceToRemove;
        /// <summary>
        /// Legacy destination replaced on the current map. Besides driving the delete after saving,
        /// it is checked by UpgradeMap to decide whether to rework lines, lookup columns and
        /// tenants. That check relies on the field being null at the start of each call.
        /// </summary>
        private DestinationBase _destinationToRemove;
        private IList<MsCrmTenant> _removeTenants;
        private Exception _workerError;
        private IList<MsCrmEntityLookupColumn> _columnsToRemove;

        private System.ComponentModel.IContainer components;
        private GroupControl groupBox1;
        private TextEdit txtOrg4;
        private TextEdit txtType4;
        private TextEdit txtServer4;
        private ScLabel label3;
        private ScLabel label2;
        private ScLabel label1;
        private GroupControl groupBox2;
        private TextEdit txtOrg2011;
        private TextEdit txtType2011;
        private TextEdit txtServer2011;
        private ScLabel label4;
        private ScLabel label5;
        private ScLabel label6;
        private MemoEdit txtInfo;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private ProgressBarControl progressBarControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;

        /// <summary>
        /// Only builds the layout; connector checks happen in the Load handler.
        /// </summary>
        public FormUpgradeCrm4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the orgs2011.
        /// </summary>
        private OrganizationDetailCollection Orgs2011
        {
            get
            {
                // Fetched from the default CRM 2011 instance the first time any organization is
                // looked up; later calls return the same collection.
                if (_2011Orgs == null)
                {
                    this._2011Orgs = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetOrganizations();
                }

                return this._2011Orgs;
            }
        }

        /// <summary>
        /// Fills the read-only connector boxes from both connectors' settings, or closes the window
        /// when either connector is not ready.
        /// </summary>
        private void FormUpgradeCrm4_Load(object sender, EventArgs e)
        {
            // If either connector is not set up, the run ends here: the warning shows and the
            // window closes before any box is filled.
            if (!_crm4Connector.IsConnectorSetUp() || !_crm2011Connector.IsConnectorSetUp())
            {
                MessageHelper.Show("The CRM 4 and CRM 2011/2013/2015 connectors must be set up before accessing this function.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            else
            {

                // Server details show only when both the organization and the server are known.
                // Otherwise the server box gets the fallback text and the other two boxes stay
                // empty.
                if (!string.IsNullOrEmpty(_crm4Connector.Orginisation) && !string.IsNullOrEmpty(_crm4Connector.ServerAndPort))
                {
                    txtServer4.Text = _crm4Connector.ServerAndPort;
                    // Any authentication type other than Active Directory or Online is shown as an
                    // Internet-facing deployment.
                    if (_crm4Connector.AuthenticationType == MsCrmConnector.AuthenticationTypes.ActiveDirectory)
                    {
                        txtType4.Text = "Active Directory";
                    }
                    else if (_crm4Connector.AuthenticationType == MsCrmConnector.AuthenticationTypes.CRMOnline)
                    {
                        txtType4.Text = "CRM Online";
                    }
                    else
                    {
                        txtType4.Text = "Internet Facing Deployment";
                    }
                    // Reading the friendly organization name goes to the server. A failure here
                    // only changes the text shown and does not stop the window from opening.
                    try
                    {
                        txtOrg4.Text = _crm4Connector.OrganisationNiceName;
                    }
                    catch
                    {
                        txtOrg4.Text = "Unable to connect to CRM server.";
                    }
                }
                else
                {
                    txtServer4.Text = "Could not determine CRM 4 details";
                }

                // The CRM 2011 side needs only an organization name. An empty one shows a warning
                // and closes the window.
                if (!string.IsNullOrEmpty(_crm2011Connector.Organization))
                {
                    txtServer2011.Text = _crm2011Connector.ServerAndPort;
                    if (_crm2011Connector.AuthenticationType == AuthenticationProviderType.ActiveDirectory)
                    {
                        txtType2011.Text = "Active Directory";
                    }
                    else if (_crm2011Connector.AuthenticationType == AuthenticationProviderType.LiveId)
                    {
                        txtType2011.Text = "CRM Online";
                    }
                    else
                    {
                        txtType2011.Text = "Internet Facing Deployment";
                    }
                    txtOrg2011.Text = _crm2011Connector.OrganizationNiceName;
                }
                else
                {
                    MessageHelper.Show(356, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
            }
        }

        #region Upgrade

        /// <summary>
        /// Initializes the background upgrade workers
        /// </summary>
        private void InitialiseWorker()
        {
            // Any earlier worker is disposed first. A second press of the upgrade button then
            // starts a fresh worker with one set of handlers, rather than adding another set to
            // the old one.
            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }

            _worker = new BackgroundWorker();
            // Progress reports are the only channel back to the UI. Every report carries
            // percentage 0 and a message, and the handler prepends that message to the log box.
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.ProgressChanged += new ProgressChangedEventHandler(_worker_ProgressChanged);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
            // Starting the worker here sets IsBusy before this method returns. The progress
            // worker, started right after, depends on that to keep its loop running.
            _worker.RunWorkerAsync();

        }

        /// <summary>
        /// Worker performs the background upgrade of data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Engine.ScLookAndFeelHelper.SetLookAndFeel();

            _currentStage = 0;
            _progressStage = 0;
            _worker.ReportProgress(0, "Starting the upgrade process");
            // Maps are picked when their DataSourceType equals one of the stored data source type
            // names or their DestinationType equals one of the stored destination type names.
            // UpgradeMap then decides per map which parts to convert, and saves the map even when
            // nothing matched.
            IList<Map> maps = EntityBase.GetByQuery<Map>(string.Format("from Map where DataSourceType in ('{0}','{1}') or DestinationType in ('{2}','{3}')", DS_QUERY, DS_CHANGE, DEST_CRM, DEST_FILE));
            // When no maps match, the log notes that the run moves straight on to real-time
            // sources.
            _worker.ReportProgress(0, string.Format("{0} maps loaded. {1}", maps.Count, maps.Count == 0 ? "Checking for real time data sources" : ""));

            // Record maps and update
            foreach (Map map in maps)
            {
                try
                {
                    _worker.ReportProgress(0, string.Format("Processing map '{0}'", map.Id));

                    // Upgrade Map
                    UpgradeMap(map).Save();

                    // Legacy objects are deleted only after the upgraded map has saved, so a
                    // failed save leaves the CRM 4 source and destination in place. Delete
                    // failures are ignored, but the field is cleared either way so the next map
                    // does not see it.
                    if (_destinationToRemove != null)
                    {
                        try
                        {
                            _destinationToRemove.Delete();
                        }
                        catch
                        {
                            // Not fatal, wont bother logging this error.
                        }
                        _destinationToRemove = null;
                    }

                    if (_dataSourceToRemove != null)
                    {
                        try
                        {
                            _dataSourceToRemove.Delete();
                        }
                        catch
                        {
                            // Not fatal, wont bother logging this error.
                        }
                        _dataSourceToRemove = null;
                    }

                    _worker.ReportProgress(0, string.Format("Completed upgrade for {0}", map.Id));

                }
                catch (Exception ex)
                {
                    // Clearing both fields keeps a failed map's legacy objects from being deleted.
                    // It also stops UpgradeMap from running its line and tenant pass on the next
                    // map because of a stale destination. The loop then moves on to the next map.
                    _destinationToRemove = null;
                    _dataSourceToRemove = null;
                    _worker.ReportProgress(0, string.Format("Upgrade process failed for {0}, upgrade reverted : {1}",
                        map.Id, ex.Message));
                }

            }

            // Upgrade realtime datasources
            _worker.ReportProgress(0, "Loading real time data sources for upgrade.");
            IList<MsCrmRealTimeDataSource> realTimeSources = EntityBase.GetList<MsCrmRealTimeDataSource>();
            _worker.ReportProgress(0, string.Format("Found {0} data sources to process", realTimeSources.Count));

            // Stage two runs only when CRM 4 real-time sources exist. Everything from here to the
            // removal of the old sources sits inside this check, while the SQL fixes after it
            // always run.
            if (realTimeSources.Count > 0)
            {
                // Record the link maps.
                IList<KeyValuePair<MsCrm2011RealTimeDataSource, List<RealTimeDataSourceMapListItem>>> realLinks = new List<KeyValuePair<MsCrm2011RealTimeDataSource, List<RealTimeDataSourceMapListItem>>>();

                // Process the links
                foreach (MsCrmRealTimeDataSource dataSource in realTimeSources)
                {
                    // Sources without linked maps are not upgraded in this pass. They are still
                    // deleted at the end of the stage, along with every other CRM 4 real-time
                    // source.
                    if (dataSource.HasLinkedMaps())
                    {
                        try
                        {

                            _worker.ReportProgress(0, string.Format("Processing real time data source ({0}, {1})",
                                dataSource.OrganizationDisplayName, dataSource.EntityTechnicalName));

                            // Upgrade data source
                            MsCrm2011RealTimeDataSource source = null;

                            try
                            {
                                // Returns one of three things: an existing CRM 2011 source for the
                                // same organization and entity, a newly saved one, or null when
                                // the save failed. A throw here, such as for a missing entity or a
                                // query that fails its check, is logged and the source is skipped.
                                source = UpgradeRealTimeDataSource(dataSource);

                            }
                            catch (Exception ex)
                            {
                                _worker.ReportProgress(0, string.Format("Could not upgrade real time data source ({0}, {1}) : {2}",
                                    dataSource.OrganizationDisplayName, dataSource.EntityDescription, ex.Message));
                                source = null;
                            }

                            if (source != null)
                            {
                                _worker.ReportProgress(0, string.Format("Processing current map links for ({0}, {1})",
                                        dataSource.OrganizationDisplayName, dataSource.EntityDescription));

                                // Holds one item per map, merging the map's create and update
                                // links with their sequence numbers, so the new source gets a
                                // single set of links.
                                List<RealTimeDataSourceMapListItem> listItem = new List<RealTimeDataSourceMapListItem>();

                                // When the upgrade reused an existing CRM 2011 source, its current
                                // links are copied first, so the legacy links below add to them
                                // rather than replace them. Create links from that source are
                                // added without a duplicate check, while its update links are
                                // merged by map id.
                                if (source.LinkedMapsForCreate.Count > 0 || source.LinkedMapsForUpdate.Count > 0)
                                {
                                    // Upgrade any linked maps
                                    foreach (CreateRealTimeDataSourceMapLink link in source.LinkedMapsForCreate)
                                    {
                                        listItem.Add(new RealTimeDataSourceMapListItem()
                                        {
                                            Create = true,
                                            CreateSeq = link.Sequence,
                                            Delete = false,
                                            DeleteSeq = 0,
                                            Map = link.Map,
                                            Update = false,
                                            UpdateSeq = 0
                                        });

                                    }

                                    // Upgrade any linked maps
                                    foreach (UpdateRealTimeDataSourceMapLink link in source.LinkedMapsForUpdate)
                                    {
                                        try
                                        {
                                            // First throws when no item has this map id, and the
                                            // catch treats that as a map not seen yet by adding an
                                            // update-only item. For example, a map with create
                                            // sequence 2 and update sequence 5 ends up as one item
                                            // with both flags set and those two sequences.
                                            RealTimeDataSourceMapListItem found = listItem.Where(x => x.MapId == link.MapId).First();

                                            found.Update = true;
                                            found.UpdateSeq = link.Sequence;

                                        }
                                        catch
                                        {
                                            listItem.Add(new RealTimeDataSourceMapListItem()
                                            {
                                                Create = false,
                                                CreateSeq = 0,
                                                Delete = false,
                                                DeleteSeq = 0,
                                                Map = link.Map,
                                                Update = true,
                                                UpdateSeq = link.Sequence
                                            });
                                        }
                                    }

                                }

                                // Upgrade any linked maps
                                foreach (CreateRealTimeDataSourceMapLink link in dataSource.LinkedMapsForCreate)
                                {
                                    try
                                    {
                                        // Legacy create links merge the same way: an existing item
                                        // for the map gets Create and this sequence, and an unseen
                                        // map gets a create-only item. A legacy sequence
                                        // overwrites one copied from the reused source.
                                        RealTimeDataSourceMapListItem found = listItem.Where(x => x.MapId == link.MapId).First();
                                        found.Create = true;
                                        found.CreateSeq = link.Sequence;

                                    }
                                    catch
                                    {
                                        listItem.Add(new RealTimeDataSourceMapListItem()
                                        {
                                            Create = true,
                                            CreateSeq = link.Sequence,
                                            Delete = false,
                                            DeleteSeq = 0,
                                            Map = link.Map,
                                            Update = false,
                                            UpdateSeq = 0
                                        });
                                    }
                                }

                                // Upgrade any linked maps
                                foreach (UpdateRealTimeDataSourceMapLink link in dataSource.LinkedMapsForUpdate)
                                {
                                    try
                                    {
                                        // The same merge applies to legacy update links, and the
                                        // last link seen for a map sets its update sequence.
                                        RealTimeDataSourceMapListItem found = listItem.Where(x => x.MapId == link.MapId).First();

                                        found.Update = true;
                                        found.UpdateSeq = link.Sequence;

                                    }
                                    catch
                                    {
                                        listItem.Add(new RealTimeDataSourceMapListItem()
                                        {
                                            Create = false,
                                            CreateSeq = 0,
                                            Delete = false,
                                            DeleteSeq = 0,
                                            Map = link.Map,
                                            Update = true,
                                            UpdateSeq = link.Sequence
                                        });
                                    }
                                }
                                // Pairs are held until every source has been upgraded, because the
                                // map links are only rewritten after the CRM 4 triggers are
                                // removed.
                                realLinks.Add(new KeyValuePair<MsCrm2011RealTimeDataSource, List<RealTimeDataSourceMapListItem>>(source, listItem));
                            }
                        }
                        catch (Exception ex)
                        {
                            _worker.ReportProgress(0, string.Format("Upgrade process failed for {0}, upgrade reverted : {1}",
                                dataSource.EntityTechnicalName, ex.Message));
                        }
                    }
                }

                _worker.ReportProgress(0, "De-registering current CRM 4 real time data sources");
                // All CRM 4 triggers are removed in one call. This happens after every source has
                // been converted and before any map is pointed at the new sources. It runs even
                // when some sources failed to upgrade above.
                _crm4Connector.DeRegisterRealtimeTriggers();
                _worker.ReportProgress(0, "Completed Crm 4 real time data source de-registration");

                _worker.ReportProgress(0, "Processing real time data source map links");
                // Import links
                foreach (KeyValuePair<MsCrm2011RealTimeDataSource, List<RealTimeDataSourceMapListItem>> source in realLinks)
                {
                    // Stops the same map being saved twice for one source. The list is local to
                    // each source, so a map linked to two sources is saved once per source and
                    // keeps the association from the last one.
                    List<string> processed = new List<string>();
                    MsCrm2011RealTimeDataSource dataSource = source.Key;

                    _worker.ReportProgress(0, string.Format("Processing linked maps for ({0}, {1})",
                                dataSource.OrganizationName, dataSource.EntityDescription));

                    foreach (RealTimeDataSourceMapListItem link in source.Value)
                    {
                        if (!processed.Contains(link.MapId))
                        {
                            // Each linked map gets a new CRM 2011 association to this source,
                            // replacing its legacy association. A save failure is logged, and the
                            // map is still marked as processed.
                            link.Map.DataSource = new MsCrm2011RealTimeDataSourceAssociation(link.Map)
                            {
                                RealTimeDataSource = dataSource
                            };
                            try
                            {
                                link.Map.Save();
                            }
                            catch (Exception ex)
                            {
                                _worker.ReportProgress(0, string.Format("Failed to process map links for map {0} : {1}",
                                    link.MapId, ex.Message));
                            }
                            processed.Add(link.Map.Id);
                        }
                    }

                    // Links are set from all merged items, including maps whose save failed, and
                    // then the source itself is saved.
                    dataSource.SetRealTimeMapLinks(source.Value);

                    try
                    {
                        dataSource.Save();
                        _worker.ReportProgress(0, string.Format("Processed map links for ({0}, {1})",
                                dataSource.OrganizationName, dataSource.EntityDescription));
                    }
                    catch (Exception ex)
                    {
                        _worker.ReportProgress(0, string.Format("Failed to process map links for ({0}, {1}) : {2}",
                                dataSource.OrganizationName, dataSource.EntityDescription, ex.Message));
                    }

                }

                _worker.ReportProgress(0, "Processed real time data source map links");
                _worker.ReportProgress(0, "Processing un-registered real time data source maps");

                // Maps still on the legacy association type after the link pass are converted one
                // by one here, each through its own legacy real-time source.
                IList<Map> realMaps = EntityBase.GetByQuery<Map>(string.Format("from Map where DataSourceType = '{0}'", DS_REAL));

                if (realMaps.Count > 0)
                {
                    // Process any unregistered maps
                    _worker.ReportProgress(0, string.Format("Found {0} unregistered real time data source maps to process", realMaps.Count));

                    foreach (Map map in realMaps)
                    {
                        _worker.ReportProgress(0, string.Format("Processing map {0}", map.Id));
                        // The map's legacy source is read from its association. The upgrade reuses
                        // a CRM 2011 source already stored for the same organization and entity,
                        // so several maps on one source end up sharing it.
                        MsCrmRealTimeDataSource dataSource = ((MsCrmRealTimeDataSourceAssociation)map.DataSource).RealTimeDataSource as MsCrmRealTimeDataSource;
                        MsCrm2011RealTimeDataSource upgradeSource = null;

                        try
                        {
                            upgradeSource = UpgradeRealTimeDataSource(dataSource);
                        }
                        catch (Exception ex)
                        {
                            _worker.ReportProgress(0, string.Format("Could not upgrade real time data source ({0}, {1}) : {2}",
                                    dataSource.OrganizationDisplayName, dataSource.EntityDescription, ex.Message));
                            upgradeSource = null;
                        }

                        // A null result, from a thrown upgrade or a failed save inside it, leaves
                        // the map on its legacy association.
                        if (upgradeSource != null)
                        {
                            // Upgrade datasource
                            map.DataSource = new MsCrm2011RealTimeDataSourceAssociation(map)
                            {
                                RealTimeDataSource = upgradeSource
                            };

                            try
                            {
                                map.Save();
                                _worker.ReportProgress(0, string.Format("Upgraded map {0}", map.Id));
                            }
                            catch (Exception ex)
                            {
                                _worker.ReportProgress(0, string.Format("Failed to upgrade map {0} : {1}", map.Id, ex.Message));

                            }
                        }
                    }
                }

                _worker.ReportProgress(0, "Processed un-registered real time data source maps");
                _worker.ReportProgress(0, "Registering real time data sources in Crm 2011");

                // Registration covers every CRM 2011 real-time source in the store, including ones
                // that existed before this run, not only those created above.
                foreach (MsCrm2011RealTimeDataSource dataSource in EntityBase.GetList<MsCrm2011RealTimeDataSource>())
                {
                    try
                    {
                        dataSource.HandleRegister(true);
                        _worker.ReportProgress(0, string.Format("Registered real time data source ({0}, {1})",
                            dataSource.OrganizationName, dataSource.EntityDescription));
                    }
                    catch (Exception ex)
                    {
                        _worker.ReportProgress(0, string.Format("Failed to register real time data source ({0}, {1}) : {2}",
                            dataSource.OrganizationName, dataSource.EntityDescription, ex.Message));
                    }
                }

                _worker.ReportProgress(0, "Completed CRM real time data source registration");

                _worker.ReportProgress(0, "Removing old Crm 4 real time data sources");

                // Every remaining CRM 4 real-time source is deleted, whether or not it was
                // upgraded. A failed delete is logged without the error text.
                foreach (MsCrmRealTimeDataSource realSource in EntityBase.GetList<MsCrmRealTimeDataSource>())
                {
                    try
                    {
                        realSource.Delete();
                        _worker.ReportProgress(0, string.Format("Removed real time data source ({0},{1})",
                            realSource.OrganizationDisplayName, realSource.EntityDescription));
                    }
                    catch (Exception)
                    {
                        _worker.ReportProgress(0, string.Format("Failed to remove real time data source ({0},{1})",
                            realSource.OrganizationDisplayName, realSource.EntityDescription));
                    }
                }

                _worker.ReportProgress(0, "Completed CRM 4 real time data source removal");

            }

            // Set default values for null columns
            try
            {
                // Replaces nulls in these CRM 2011 columns with blanks or 0, and sets
                // StopIfNoMatch to 1. These fixes run on every upgrade, even when no map matched.
                // Because all of them share one try block, the first failure skips the rest, and
                // that failure is ignored.
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011Connector set WebUsername = '', WebPassword = '', WebDomain = '', WebUrl = '' where WebUsername is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011RealTimeDataSource set FetchXml = '' where FetchXml is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011RealTimeDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011DestinationBase set SelectedEntities = '' where SelectedEntities is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011DestinationBase set SelectedMetaData = '' where SelectedMetaData is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011DestinationBase set SuppressDuplicateDetection = 0 where SuppressDuplicateDetection is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011ChangeDataSource set FilterFields = '' where FilterFields is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011ChangeDataSource set IsManageChange = 0 where IsManageChange is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011ChangeDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011DestinationBase set IncludeAdvanced = 0 where IncludeAdvanced is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011QueryDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");
                EntityBase.ExecuteSQLQuery(@"update MsCrm2011LookupColumn set StopIfNoMatch = 1 where StopIfNoMatch is null");
            }
            catch
            {
                // Not fatal.
            }

            // Select entities for the destination. This resolves a problem in the previous map holding information drawn from live CRM
            // rather than being session stateful.
            try
            {
                // For each map whose CRM 2011 destination has empty SelectedEntities and
                // SelectedMetaData, this joins the map's trimmed line technical names into a
                // comma-separated list and stores it as SelectedEntities. For example, lines
                // 'account' and ' contact ' give 'account, contact'. In LIKE, each underscore
                // matches any one character, so names of METADATA followed by at least three more
                // characters are left out. It runs after the null fixes, which turn null lists
                // into empty strings so the equality test can match them. Errors are swallowed.
                EntityBase.ExecuteSQLQuery(@"
                declare @mapId nvarchar(255)
                declare @destination uniqueidentifier
                declare @mapLine nvarchar(255)
                declare map_cursor cursor for 
                    select m.MapId, m.DestinationId 
                    from Map m
                    inner join MsCrm2011DestinationBase b on b.MsCrm2011DestinationBaseId = m.DestinationId
                    where m.DestinationType like 'lanleRa.PelroTec.Connectors.Crm2011.%'
                    and convert(nvarchar(max),b.SelectedEntities) = '' 
                    and convert(nvarchar(max),b.SelectedMetaData) = ''
                open map_cursor
                    fetch next from map_cursor into @mapId, @destination
                    while @@FETCH_STATUS = 0
                    begin
                        declare @selected nvarchar(255)
                        set @selected = ''
		                declare line_cursor cursor for 
		                    select TechnicalName
		                    from MapLine m
		                    where m.MapId = @mapId and TechnicalName not like 'METADATA___%'
		                open line_cursor
		                    fetch next from line_cursor into @mapLine
		                    while @@FETCH_STATUS = 0
		                    begin
		                    if(LEN(@selected) = 0)
		                        begin
		                        set @selected = rtrim(ltrim(@mapLine))
		                        end
		                    else
		                        begin
		                        set @selected = @selected + ', ' + rtrim(ltrim(@mapLine))
		                        end
		                    fetch next from line_cursor into @mapLine
		                    end
		                    update MsCrm2011DestinationBase 
		                    set SelectedEntities = @selected 
		                    where MsCrm2011DestinationBaseId = @destination
		                close line_cursor
		                deallocate line_cursor  
		                fetch next from map_cursor into @mapid, @destination
                    end
                close map_cursor
                deallocate map_cursor ");
            }
            catch { }
        }

        /// <summary>
        /// Upgrades a map copying the CRM 4 data into a CRM 2011 map
        /// </summary>
        /// <param name="map"></param>
        private Map UpgradeMap(Map map)
        {
            // Copy map datasource
            if (map.DataSource is MsCrmChangeDataSource)
            {
                // Change data source
                MsCrmChangeDataSource legacy = map.DataSource as MsCrmChangeDataSource;
                // Change sources first have their organization resolved to a CRM 2011 unique name.
                // Then the entity and the change table are checked, and the query is run once as a
                // check. Any failure throws, which makes the caller skip the whole map before it
                // is saved.
                MsCrm2011ChangeDataSource newSource = new MsCrm2011ChangeDataSource(map);

                // Used for every organization in this class, resolution tries three steps in
                // order: an exact unique-name match in CRM 2011, then an answer given earlier in
                // this window, then the tenant prompt, which throws if nothing is picked.
                if (!OrganizationExists(legacy.OrganizationName))
                {
                    string mapped = MappingExists(legacy.OrganizationName);

                    if (mapped == string.Empty)
                    {
                        // Request mapping input
                        mapped = SelectTenant(legacy.OrganizationName, false).UniqueName;
                    }

                    newSource.OrganizationName = mapped;
                }
                else
                {
                    newSource.OrganizationName = legacy.OrganizationName;

                }
                if (!EntityExists(newSource.OrganizationName, legacy.EntityTechnicalName))
                {
                    throw new Exception(string.Format("Entity {0} does not exist in CRM Organization {1}",
                        legacy.EntityTechnicalName,
                        newSource.OrganizationName));
                }

                newSource.EntityTechnicalName = legacy.EntityTechnicalName;
                // Relies on EntityExists just above having cached this organization's metadata;
                // otherwise the description comes back empty.
                newSource.EntityDescription = EntityDescription(newSource.OrganizationName, newSource.EntityTechnicalName);

                // The name from TrackTableName must also exist as an entity in the target
                // organization, or the map fails.
                if (!EntityExists(newSource.OrganizationName, legacy.TrackTableName()))
                {
                    throw new Exception(string.Format("Change table {0} does not exist in CRM Organization {1}",
                        legacy.TrackTableName(),
                        newSource.OrganizationName));
                }

                // Check queries ok
                ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetResultsFromQueryExpression(newSource.OrganizationName, legacy.QueryText, false);

                // Query text is copied unchanged. The check call above throws when CRM 2011 cannot
                // run it, so only queries that run there are carried over.
                newSource.QueryText = legacy.QueryText;
                newSource.ForCreate = legacy.ForCreate;
                newSource.ForUpdate = legacy.ForUpdate;
                newSource.ForDelete = legacy.ForDelete;

                map.DataSource = newSource;
                // Recorded for the caller, which deletes it only after the upgraded map saves.
                _dataSourceToRemove = legacy;
            }
            else if (map.DataSource is MsCrmQueryDataSource)
            {
                // Query data source
                MsCrmQueryDataSource legacy = map.DataSource as MsCrmQueryDataSource;
                // Query sources get the same organization resolution and query check, but no
                // entity checks.
                MsCrm2011QueryDataSource newSource = new MsCrm2011QueryDataSource(map);

                if (!OrganizationExists(legacy.OrganizationName))
                {
                    string mapped = MappingExists(legacy.OrganizationName);

                    if (mapped == string.Empty)
                    {
                        // Request mapping input
                        mapped = SelectTenant(legacy.OrganizationName, false).UniqueName;
                    }

                    newSource.OrganizationName = mapped;
                }
                else
                {
                    newSource.OrganizationName = legacy.OrganizationName;

                }

                // Check results
                ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetResultsFromQueryExpression(newSource.OrganizationName, legacy.QueryText, false);

                newSource.QueryText = legacy.QueryText;
                map.DataSource = newSource;
                _dataSourceToRemove = legacy;
            }

            // Copy map destination
            if (map.Destination is MsCrmFileDestination && !((MsCrmFileDestination)map.Destination).DefaultOverridden)
            {
                // Only the path and the resolved organization carry over to the new file
                // destination. Destinations with DefaultOverridden set are not replaced.
                MsCrmFileDestination legacy = map.Destination as MsCrmFileDestination;
                MsCrm2011FileDestination newDestination = new MsCrm2011FileDestination(map);
                newDestination.Path = legacy.Path;

                if (!OrganizationExists(legacy.Orginisation))
                {
                    string mapped = MappingExists(legacy.Orginisation);

                    if (mapped == string.Empty)
                    {
                        // Request mapping input
                        mapped = SelectTenant(legacy.Orginisation, false).UniqueName;
                    }

                    newDestination.Organization = mapped;
                }
                else
                {
                    newDestination.Organization = legacy.Orginisation;
                }

                map.Destination = newDestination;
                _destinationToRemove = legacy;
            }
            else if (map.Destination is MsCrmDestination && !((MsCrmDestination)map.Destination).DefaultOverridden)
            {
                MsCrmDestination legacy = map.Destination as MsCrmDestination;
                MsCrm2011Destination newDestination = new MsCrm2011Destination(map);

                if (!OrganizationExists(legacy.Orginisation))
                {
                    string mapped = MappingExists(legacy.Orginisation);

                    if (mapped == string.Empty)
                    {
                        // Request mapping input
                        mapped = SelectTenant(legacy.Orginisation, false).UniqueName;
                    }

                    newDestination.Organization = mapped;
                }
                else
                {
                    newDestination.Organization = legacy.Orginisation;
                }


                map.Destination = newDestination;
                _destinationToRemove = legacy;
            }

            // The rest of the method runs only when a destination was replaced in this call, which
            // depends on the caller clearing this field after every map. When it runs,
            // map.Destination is the new CRM 2011 destination, so the casts below hold.
            if (_destinationToRemove != null)
            {

                // Handle entities and lines
                if (_2011EntitiesDataTable == null || _2011EntitiesDataTable.Where(k => k.Key == ((MsCrm2011DestinationBase)map.Destination).Organization).Count() == 0)
                {
                    // Get the data table based upgrade entities only
                    DataTable entities = ((MsCrm2011Instance)_crm2011Connector.GetDefaultInstance()).CrmHelper.GetEntitiesDataTable(((MsCrm2011DestinationBase)map.Destination).Organization);
                    // Fetched when no table is held for this destination's organization. The
                    // rebuilt list then holds only that organization's table.
                    _2011EntitiesDataTable = new List<KeyValuePair<string, DataTable>>();
                    _2011EntitiesDataTable.Add(new KeyValuePair<string, DataTable>(((MsCrm2011DestinationBase)map.Destination).Organization,
                        entities));
                }

                foreach (MapLine line in map.Lines)
                {
                    // Unmapped lines are left untouched.
                    if (line.Mapped)
                    {
                        IList<MsCrmEntityLookupColumn> entityLookups = new List<MsCrmEntityLookupColumn>();
                        IList<MsCrm2011EntityLookupColumn> entityNews = new List<MsCrm2011EntityLookupColumn>();

                        // Get entity mapping
                        KeyValuePair<string, DataTable> dictionary = _2011EntitiesDataTable.Where(k => k.Key == ((MsCrm2011DestinationBase)map.Destination).Organization).First();

                        // Copies the display name and Number column from the first row whose
                        // Entity equals the line's technical name. A line with no matching row
                        // keeps its old values.
                        foreach (DataRow row in dictionary.Value.Rows)
                        {
                            if (row["Entity"].ToString() == line.TechnicalName)
                            {
                                line.Description = row["DisplayName"].ToString();
                                line.LineNumber = Convert.ToInt32(row["Number"]);
                                break;
                            }
                        }

                        // Get the attribute table
                        DataTable attributes = ((MsCrm2011Instance)_crm2011Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(((MsCrm2011DestinationBase)map.Destination).Organization, line.TechnicalName);

                        // Handle the parameters
                        foreach (MapLineParameter parameter in line.Parameters)
                        {
                            // Parameters fed from a source column or a legacy lookup take their
                            // number, name, required flag and type from the CRM 2011 attribute
                            // table. Number is the 1-based row position, so a parameter matching
                            // the third row gets 3. A missing attribute is only logged, and the
                            // map still upgrades.
                            if (parameter.ColumnSetting.Column is DataSourceColumn || parameter.ColumnSetting.Column is MsCrmEntityLookupColumn)
                            {
                                bool found = false;
                                int number = 1;

                                //Identify the attribute 
                                foreach (DataRow row in attributes.Rows)
                                {
                                    if (row["Attribute"].ToString() == parameter.TechnicalName)
                                    {
                                        found = true;
                                        parameter.Number = number;
                                        parameter.Name = row["DisplayName"].ToString();
                                        parameter.IsRequired = Convert.ToBoolean(row["Required"].ToString());
                                        parameter.TypeString = row["Type"].ToString();
                                        break;
                                    }
                                    number++;
                                }

                                if (!found)
                                {
                                    _worker.ReportProgress(0, string.Format("Column {0} does not exist in organization {1}",
                                        string.Format("{0}({1})", parameter.TechnicalName, parameter.Name),
                                        ((MsCrm2011DestinationBase)map.Destination).Organization));
                                }
                            }

                            // A legacy lookup fails the whole map when its entity, or any of its
                            // field attributes, is missing in the target organization. Otherwise
                            // it is swapped for a CRM 2011 lookup column with the same name and
                            // copied fields.
                            if (parameter.ColumnSetting.Column is MsCrmEntityLookupColumn)
                            {

                                MsCrmEntityLookupColumn legacy = parameter.ColumnSetting.Column as MsCrmEntityLookupColumn;

                                if (!EntityExists(((MsCrm2011DestinationBase)map.Destination).Organization, legacy.Entity))
                                {
                                    throw new Exception(string.Format("Failed to upgrade Entity Lookup column. Entity {0} does not exist in CRM Organization {1}",
                                        legacy.Entity,
                                        ((MsCrm2011DestinationBase)map.Destination).OrganizationName));
                                }

                                foreach (MsCrmEntityLookupField field in legacy.Fields)
                                {
                                    if (!EntityAttributeExists(((MsCrm2011DestinationBase)map.Destination).Organization, legacy.Entity, field.EntityAttribute))
                                    {
                                        throw new Exception(string.Format("Failed to upgrade Entity Lookup column. Entity attribute {0} does not exist in CRM Organization {1}",
                                            legacy.Attribute,
                                            ((MsCrm2011DestinationBase)map.Destination).OrganizationName));
                                    }
                                }

                                // Check against the destination
                                if (map.Columns.Where(c => c.Name == legacy.Name && c is MsCrm2011EntityLookupColumn).Count() == 0)
                                {
                                    // With no CRM 2011 lookup of this name in map.Columns, a new
                                    // one is built for this parameter and the legacy column is
                                    // queued for removal. Here the new column is attached only to
                                    // the parameter.
                                    MsCrm2011EntityLookupColumn mlupCol = new MsCrm2011EntityLookupColumn(map)
                                    {
                                        Entity = legacy.Entity,
                                        Name = legacy.Name
                                    };

                                    foreach (MsCrmEntityLookupField field in legacy.Fields)
                                    {
                                        mlupCol.Fields.Add(new MsCrm2011EntityLookupField(mlupCol)
                                        {
                                            Operator = field.Operator,
                                            EntityAttribute = field.EntityAttribute,
                                            ColumnName = field.ColumnName,
                                            ColumnBase = field.ColumnBase
                                        });
                                    }

                                    parameter.ColumnSetting.Column = mlupCol;
                                    entityLookups.Add(legacy);
                                }
                                else
                                {
                                    // Use the existing upgraded map column
                                    MsCrm2011EntityLookupColumn found = map.Columns.Where(c => c.Name == legacy.Name).First() as MsCrm2011EntityLookupColumn;
                                    // An upgraded lookup of the same name already in map.Columns
                                    // is reused by this parameter.
                                    parameter.ColumnSetting.Column = found;
                                }
                            }
                        }

                        // Upgrade entity lookup columns not used by the line parameters
                        foreach (ColumnBase column in map.Columns)
                        {
                            // Legacy lookup columns that none of this line's parameters name are
                            // converted too, with the same entity and attribute checks. The copies
                            // are queued to be added after the loop.
                            if (column is MsCrmEntityLookupColumn && line.Parameters.Where(p => p.ColumnSettingColumnName == column.Name).Count() == 0)
                            {
                                MsCrmEntityLookupColumn lookupColumn = column as MsCrmEntityLookupColumn;

                                if (!EntityExists(((MsCrm2011DestinationBase)map.Destination).Organization, lookupColumn.Entity))
                                {
                                    throw new Exception(string.Format("Failed to upgrade Entity Lookup column. Entity {0} does not exist in CRM Organization {1}",
                                        lookupColumn.Entity,
                                        ((MsCrm2011DestinationBase)map.Destination).OrganizationName));
                                }

                                foreach (MsCrmEntityLookupField field in lookupColumn.Fields)
                                {
                                    if (!EntityAttributeExists(((MsCrm2011DestinationBase)map.Destination).Organization, lookupColumn.Entity, field.EntityAttribute))
                                    {
                                        throw new Exception(string.Format("Failed to upgrade Entity Lookup column. Entity attribute {0} does not exist in CRM Organization {1}",
                                            lookupColumn.Attribute,
                                            ((MsCrm2011DestinationBase)map.Destination).OrganizationName));
                                    }
                                }

                                MsCrm2011EntityLookupColumn newColumn = new MsCrm2011EntityLookupColumn(map)
                                {
                                    Entity = lookupColumn.Entity,
                                    Name = lookupColumn.Name
                                };

                                foreach (MsCrmEntityLookupField field in lookupColumn.Fields)
                                {
                                    newColumn.Fields.Add(new MsCrm2011EntityLookupField(newColumn)
                                    {
                                        Operator = field.Operator,
                                        EntityAttribute = field.EntityAttribute,
                                        ColumnName = field.ColumnName,
                                        ColumnBase = field.ColumnBase
                                    });
                                }

                                entityNews.Add(newColumn);
                                entityLookups.Add(lookupColumn);
                            }
                        }

                        // Delete legacy columns used for entity lookups
                        foreach (MsCrmEntityLookupColumn entityColumn in entityLookups)
                        {
                            // Removals and additions happen after the loops over map.Columns end,
                            // so the collection is not changed while it is being enumerated.
                            map.Columns.Remove(entityColumn);
                        }

                        // Add any new entity lookup columns
                        foreach (MsCrm2011EntityLookupColumn entityColumn in entityNews)
                        {
                            // A new column is added only when no column with its name remains.
                            // Removing the legacy column first is what lets a same-named
                            // replacement in.
                            if (map.Columns.Where(c => c.Name == entityColumn.Name).Count() == 0)
                            {
                                map.Columns.Add(entityColumn);
                            }

                        }
                    }
                }

                // Handle tenants
                IList<TenantBase> remove = new List<TenantBase>();
                // Selected CRM 4 tenants not added by a user become CRM 2011 tenants. Every other
                // tenant not added by a user is dropped, and user-added tenants stay. Both lists
                // are applied after the loop, so map.Tenants is not changed while it is
                // enumerated.
                IList<TenantBase> tenants = new List<TenantBase>();

                foreach (TenantBase tenant in map.Tenants)
                {

                    if (tenant is MsCrmTenant && tenant.Selected && !tenant.IsUserAdded)
                    {
                        MsCrm2011Tenant mtenant = new MsCrm2011Tenant(map);

                        if (!OrganizationExists(tenant.TechnicalName))
                        {
                            string mapped = MappingExists(tenant.TechnicalName);

                            if (mapped == string.Empty)
                            {
                                // Request mapping input
                                mapped = SelectTenant(tenant.TechnicalName, false).UniqueName;
                            }

                            mtenant.TechnicalName = mapped;
                        }
                        else
                        {
                            mtenant.TechnicalName = tenant.TechnicalName;
                        }

                        // The name and service URL come from the resolved organization, and the
                        // server name is taken from the new destination.
                        mtenant.Name = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetOrganizationName(mtenant.TechnicalName);
                        mtenant.Selected = tenant.Selected;
                        mtenant.ServiceUrl = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetEndPointUrl(GetOrganization(mtenant.TechnicalName), EndpointType.OrganizationService);
                        mtenant.ServerName = ((MsCrm2011DestinationBase)map.Destination).ServerAndPort;

                        tenants.Add(mtenant);
                        remove.Add(tenant);
                    }
                    else
                    {
                        if (!tenant.IsUserAdded)
                        {
                            remove.Add(tenant);
                        }
                        else
                        {
                            // leave it
                        }
                    }
                }

                foreach (TenantBase rt in remove)
                {
                    map.Tenants.Remove(rt);
                }

                foreach (TenantBase nt in tenants)
                {
                    map.Tenants.Add(nt);
                }
            }

            // The same map instance is returned after being changed in place, so the caller saves
            // it directly.
            return map;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted query literal
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            // Doubles each single quote for the quoted literals in the lookups below, so O'Brien
            // becomes O''Brien. A null value passes through.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Upgrades a real time datasource
        /// </summary>
        /// <param name="dataSource"></param>
        private MsCrm2011RealTimeDataSource UpgradeRealTimeDataSource(MsCrmRealTimeDataSource dataSource)
        {
            // Check if a linked datasource is already assigned
            MsCrm2011RealTimeDataSource linkCheck = EntityBase.GetFirstByQuery<MsCrm2011RealTimeDataSource>(
                string.Format("from MsCrm2011RealTimeDataSource r inner join RealTimeDataSourceBase b on b.RealTimeDataSourceBaseId = r.MsCrm2011RealTimeDataSourceId where r.Organization = '{0}' and b.EntityTechnicalName = '{1}'",
                EscapeQueryValue(dataSource.OrganizationName), EscapeQueryValue(dataSource.EntityTechnicalName)));

            // A CRM 2011 source already stored for the same organization and entity is returned as
            // it is. Legacy sources and maps on one organization and entity then share a single
            // new source, and no prompt is shown.
            if (linkCheck != null)
            {
                return linkCheck;
            }

            // Create a new data source
            MsCrm2011RealTimeDataSource source = new MsCrm2011RealTimeDataSource();

            // Check the organization exists
            if (!OrganizationExists(dataSource.OrganizationName))
            {
                string mapped = MappingExists(dataSource.OrganizationName);

                if (mapped == string.Empty)
                {
                    // Request mapping input
                    mapped = SelectTenant(dataSource.OrganizationName, false).UniqueName;
                }

                source.Organization = mapped;
            }
            else
            {
                source.Organization = dataSource.OrganizationName;
            }

            // The display name is looked up from the resolved unique name. The second check below
            // repeats the existing-source lookup with that resolved name, which differs from the
            // first when the organization was remapped.
            source.OrganizationName = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetOrganizationName(source.Organization);

            // Check for existing datasource
            linkCheck = EntityBase.GetFirstByQuery<MsCrm2011RealTimeDataSource>(
                string.Format("from MsCrm2011RealTimeDataSource r inner join RealTimeDataSourceBase b on b.RealTimeDataSourceBaseId = r.MsCrm2011RealTimeDataSourceId where r.Organization = '{0}' and b.EntityTechnicalName = '{1}'",
                EscapeQueryValue(source.Organization), EscapeQueryValue(dataSource.EntityTechnicalName)));

            if (linkCheck != null)
            {
                return linkCheck;
            }

            // The entity check throws before anything is saved.
            if (!EntityExists(source.Organization, dataSource.EntityTechnicalName))
            {
                throw new Exception(string.Format("Entity {0} does not exist in CRM Organization {1}",
                    dataSource.EntityTechnicalName,
                    source.OrganizationName));
            }

            // Input additional source details
            source.EntityTechnicalName = dataSource.EntityTechnicalName;
            source.EntityDescription = EntityDescription(source.Organization, source.EntityTechnicalName);

            try
            {
                ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetResultsFromQueryExpression(source.Organization, dataSource.QueryText, false);
            }
            catch (Exception ex)
            {
                // A failed query check is rethrown with a prefix. Callers log the message and skip
                // the source.
                throw new Exception("Could not validate real time data source query : " + ex.Message);
            }

            source.QueryText = dataSource.QueryText;

            try
            {
                // A save failure is logged and returns null instead of throwing, so callers treat
                // it the same as an upgrade that produced nothing.
                source.Save();
                _worker.ReportProgress(0, string.Format("Created real time data source ({0}, {1})",
                    source.OrganizationName, source.EntityDescription));
            }
            catch (Exception ex)
            {
                _worker.ReportProgress(0, string.Format("Failed to creat real time data source ({0}, {1}) : {2}",
                    source.OrganizationName, source.EntityDescription, ex.Message));
                return null;
            }

            return source;
        }

        /// <summary>
        /// Verifies the organization exist by uniquename
        /// </summary>
        /// <returns></returns>
        private bool OrganizationExists(string organization)
        {
            // True when GetOrganization finds an exact unique-name match. The first call triggers
            // the one-time organization fetch.
            if (GetOrganization(organization) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieves the organization detail by unique name
        /// </summary>
        /// <param name="organization"></param>
        /// <returns></returns>
        private OrganizationDetail GetOrganization(string organization)
        {
            OrganizationDetail response = null;
            // Compares unique names with ==, so the match is case-sensitive. Returns null when no
            // organization matches.
            foreach (OrganizationDetail org in Orgs2011)
            {
                if (org.UniqueName == organization)
                {
                    return org;
                }
            }
            return response;
        }

        /// <summary>
        /// Returns the chosen CRM 2011 name from the first stored pair with this key. When no pair
        /// exists it returns string.Empty, which callers take as the cue to prompt.
        /// </summary>
        private string MappingExists(string organization)
        {
            foreach (KeyValuePair<string, string> mapping in _mappings)
            {
                if (mapping.Key == organization)
                {
                    return mapping.Value.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Selects a new tenant
        /// </summary>
        /// <param name="techName"></param>
        private OrganizationDetail SelectTenant(string techName, bool delete)
        {
            // Builds an invalid-tenant record and an empty mapping for the dialog, which fills in
            // TargetTenant. The delete flag is passed through unchanged.
            Engine.Import.InvalidTenant tenant = new Engine.Import.InvalidTenant();
            tenant.TechnicalName = techName;
            tenant.TenantType = "MsCrmTenant";

            Engine.Import.ImportMapping mapping = new Engine.Import.ImportMapping()
            {
                SourceTenant = techName
            };

            FormMsCrm2011TenantUpgrade form = new FormMsCrm2011TenantUpgrade(tenant, mapping, _crm2011Connector, delete);
            // The dialog is modal, so the upgrade waits here until the user closes it.
            form.ShowDialog();

            // A non-empty target is stored in _mappings before returning, so later items with the
            // same source name skip the prompt. An empty target throws, which fails the item that
            // asked.
            if (mapping.TargetTenant != string.Empty)
            {
                _mappings.Add(new KeyValuePair<string, string>(mapping.SourceTenant, mapping.TargetTenant));
                return GetOrganization(mapping.TargetTenant);
            }

            throw new Exception("Invalid Organization, no CRM Organization selected.");
        }

        /// <summary>
        /// Verifies that the entity exist in the organization
        /// </summary>
        /// <param name="organization"></param>
        /// <returns></returns>
        private bool EntityExists(string organization, string entity)
        {
            IList<EntityMetadata> entities = null;

            try
            {
                // First throws when this organization is not cached yet, and Where throws while
                // the cache list is still null. Both land in the catch, which fetches all entity
                // metadata for the organization once and stores it.
                entities = _2011Entities.Where(k => k.Key == organization).First().Value;
            }
            catch
            {
                // Store the organizations entities in a member to reduce number of metadata calls
                if (_2011Entities == null)
                {
                    _2011Entities = new List<KeyValuePair<string, IList<EntityMetadata>>>();
                }

                RetrieveAllEntitiesResponse metadata = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetEntities(organization);
                IList<EntityMetadata> addentities = new List<EntityMetadata>();

                foreach (EntityMetadata entityMeta in metadata.EntityMetadata)
                {
                    addentities.Add(entityMeta);
                }

                _2011Entities.Add(new KeyValuePair<string, IList<EntityMetadata>>(organization, addentities));
                entities = addentities;
            }

            // Matches on LogicalName with exact case.
            return entities.Where(e => e.LogicalName == entity).Count() > 0;
        }

        /// <summary>
        /// Verifies that the entity attribute exists in the organization
        /// </summary>
        /// <param name="organization"></param>
        /// <returns></returns>
        private bool EntityAttributeExists(string organization, string entity, string attribute)
        {
            // Fetches the attribute table on every call, with no caching. Any error, including a
            // missing entity, reads as false, so callers report the attribute as missing.
            try
            {
                DataTable table = ((MsCrm2011Instance)this._crm2011Connector.GetDefaultInstance()).CrmHelper.GetAttributesDataTable(organization, entity);

                foreach (DataRow row in table.Rows)
                {
                    if (row["Attribute"].ToString() == attribute)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the entity description
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        private string EntityDescription(string organization, string entity)
        {
            try
            {
                // Reads only the cache that EntityExists fills, so it must be called after
                // EntityExists for the same organization. An uncached organization or entity gives
                // string.Empty, and an entity without a user-localized label gives its logical
                // name.
                EntityMetadata entityDetails = _2011Entities.Where(k => k.Key == organization).First().Value.Where(x => x.LogicalName == entity).First();

                try
                {
                    return entityDetails.DisplayName.UserLocalizedLabel.Label;
                }
                catch
                {
                    return entityDetails.LogicalName;
                }
            }
            catch
            {
                return string.Empty;
            }


        }

        /// <summary>
        /// Initializes the background upgrade progress bar worker
        /// </summary>
        private void InitialiseProgress()
        {
            // Disposed and rebuilt on each start, like the upgrade worker.
            if (_progress != null)
            {
                _progress.Dispose();
                _progress = null;
            }

            _progress = new BackgroundWorker();
            _progress.WorkerReportsProgress = true;
            _progress.WorkerSupportsCancellation = false;
            _progress.DoWork += new DoWorkEventHandler(_progress_DoWork);
            _progress.ProgressChanged += new ProgressChangedEventHandler(_progress_ProgressChanged);
            _progress.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_progress_RunWorkerCompleted);
            _progress.RunWorkerAsync();
        }

        /// <summary>
        /// Worker to perform the background progress bar simulated progress change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _progress_DoWork(object sender, DoWorkEventArgs e)
        {
            Engine.ScLookAndFeelHelper.SetLookAndFeel();

            int progress = 0;

            // Counts from 0 to 99 and wraps, one step every 500 ms, for as long as the upgrade
            // worker is busy. The count carries no real progress. When the upgrade ends, the loop
            // exits and the completion handler shows the finish message.
            while (_worker.IsBusy)
            {
                if (progress == 100)
                {
                    progress = 0;
                }

                _progress.ReportProgress(progress);
                System.Threading.Thread.Sleep(500);
                progress++;
            }
        }

        private void _progress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the counter value as the bar's text.
            progressBarControl1.Text = e.ProgressPercentage.ToString();
        }

        private void _progress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is the only completion notice. It fires when the progress loop sees the upgrade
            // worker has stopped, not from the upgrade worker's own completion handler.
            if (_workerError != null)
            {
                MessageHelper.Show("The upgrade stopped before completion : " + _workerError.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageHelper.Show(355, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The newest message goes on top, and the refresh calls make each line show as soon as
            // it is reported.
            txtInfo.Text = e.UserState.ToString() + Environment.NewLine + txtInfo.Text;
            txtInfo.Invalidate();
            this.Invalidate();
            this.Refresh();
        }

        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _workerError = e.Error;
            if (e.Error != null)
            {
                txtInfo.Text = string.Format("Upgrade process failed : {0}", e.Error.Message) + Environment.NewLine + txtInfo.Text;
            }
        }

        #endregion

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_worker != null && _worker.IsBusy)
            {
                return;
            }

            // Nothing starts unless the user confirms, and the log box is cleared before each run.
            if (MessageHelper.Show(354, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            txtInfo.Text = string.Empty;

            // The order matters: the upgrade worker must be busy before the progress worker
            // starts. Otherwise the progress loop would exit at once and show the completion
            // message straight away.
            InitialiseWorker();
            InitialiseProgress();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places two read-only groups for the CRM 4 and CRM 2011 connector
        /// details, then the progress bar and the read-only log box, in a single-column table. The
        /// toolbar's Close and Upgrade Crm buttons are wired to the handlers above, and the Load
        /// handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpgradeCrm4));
            this.groupBox1 = new GroupControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label1 = new ScLabel();
            this.txtOrg4 = new TextEdit();
            this.label2 = new ScLabel();
            this.txtType4 = new TextEdit();
            this.label3 = new ScLabel();
            this.txtServer4 = new TextEdit();
            this.groupBox2 = new GroupControl();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label6 = new ScLabel();
            this.txtOrg2011 = new TextEdit();
            this.label5 = new ScLabel();
            this.txtType2011 = new TextEdit();
            this.label4 = new ScLabel();
            this.txtServer2011 = new TextEdit();
            this.txtInfo = new MemoEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
            this.barManager1 = new BarManager();
            this.bar1 = new Bar();
            this.barButtonItem1 = new BarButtonItem();
            this.barButtonItem2 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.progressBarControl1 = new ProgressBarControl();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtType4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg2011.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtType2011.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer2011.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(419, 103);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Crm 4 Connector";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 31.88406F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 68.11594F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtOrg4, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtType4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtServer4, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(415, 80);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server and Port";
            // 
            // txtOrg4
            // 
            this.txtOrg4.Location = new System.Drawing.Point(135, 55);
            this.txtOrg4.Name = "txtOrg4";
            this.txtOrg4.Properties.ReadOnly = true;
            this.txtOrg4.Size = new System.Drawing.Size(273, 20);
            this.txtOrg4.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Server Type";
            // 
            // txtType4
            // 
            this.txtType4.Location = new System.Drawing.Point(135, 29);
            this.txtType4.Name = "txtType4";
            this.txtType4.Properties.ReadOnly = true;
            this.txtType4.Size = new System.Drawing.Size(273, 20);
            this.txtType4.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Default Organization";
            // 
            // txtServer4
            // 
            this.txtServer4.Location = new System.Drawing.Point(135, 3);
            this.txtServer4.Name = "txtServer4";
            this.txtServer4.Properties.ReadOnly = true;
            this.txtServer4.Size = new System.Drawing.Size(273, 20);
            this.txtServer4.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Location = new System.Drawing.Point(3, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(418, 103);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.Text = "Crm 2011 Connector";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtOrg2011, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtType2011, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtServer2011, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(414, 80);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Server and Port";
            // 
            // txtOrg2011
            // 
            this.txtOrg2011.Location = new System.Drawing.Point(210, 55);
            this.txtOrg2011.Name = "txtOrg2011";
            this.txtOrg2011.Properties.ReadOnly = true;
            this.txtOrg2011.Size = new System.Drawing.Size(201, 20);
            this.txtOrg2011.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Server Type";
            // 
            // txtType2011
            // 
            this.txtType2011.Location = new System.Drawing.Point(210, 29);
            this.txtType2011.Name = "txtType2011";
            this.txtType2011.Properties.ReadOnly = true;
            this.txtType2011.Size = new System.Drawing.Size(201, 20);
            this.txtType2011.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Default Organization";
            // 
            // txtServer2011
            // 
            this.txtServer2011.Location = new System.Drawing.Point(210, 3);
            this.txtServer2011.Name = "txtServer2011";
            this.txtServer2011.Properties.ReadOnly = true;
            this.txtServer2011.Size = new System.Drawing.Size(201, 20);
            this.txtServer2011.TabIndex = 3;
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(3, 241);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(418, 213);
            this.txtInfo.TabIndex = 9;
            this.txtInfo.UseOptimizedRendering = true;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Toolbar_Cancel.png");
            this.imageCollection1.Images.SetKeyName(1, "Process.gif");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItem1),
            new LinkPersistInfo(this.barButtonItem2, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Close";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageIndex = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Upgrade Crm";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.ImageIndex = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem2.ItemClick += new ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(425, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 488);
            this.barDockControlBottom.Size = new System.Drawing.Size(425, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 457);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(425, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 457);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Dock = DockStyle.Fill;
            this.progressBarControl1.Location = new System.Drawing.Point(3, 221);
            this.progressBarControl1.MenuManager = this.barManager1;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(419, 14);
            this.progressBarControl1.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInfo, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.progressBarControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(425, 457);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // FormUpgradeCrm4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 488);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpContextKey = 700012;
            this.Name = "FormUpgradeCrm4";
            this.Text = "Upgrade from Crm 4";
            this.Load += new EventHandler(this.FormUpgradeCrm4_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtType4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg2011.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtType2011.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer2011.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
