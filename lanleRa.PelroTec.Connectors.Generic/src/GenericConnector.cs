/*
 * Acts as the general-purpose connector for the host engine. It answers most of the base
 * connector's questions with fixed values and does real work in four areas. Default ODBC, OLEDB
 * and MSSQL connections are read from the entity store, grouped into trees for export and script
 * use, read back from XML, and written on import by deleting any record with the same key before
 * saving. MSSQL real-time data sources are unregistered and registered as a group when the engine
 * setup changes, and are listed server by database for export. Setup buttons open maintenance
 * windows one at a time, and Install backfills and migrates stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using EntityBase = lanleRa.PelroTec.Engine.EntityBase;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Most overrides return constants, empty collections or null, so the connector reports itself
    /// as set up, registered and needing no tenant; only the members that query the entity store
    /// behave differently depending on stored data.
    /// </summary>
    public class GenericConnector : TemplateConnector
    {
        /// <summary>
        /// Created on the first read of Helper and released by Dispose; it stays null until then,
        /// which is how Dispose knows there is nothing to release.
        /// </summary>
        private MssqlRealTimeHelper _helper;

        #region - Global: Variable/Constant/Rolling Columns -

        /// <summary>
        /// Opens at most one global-variables window: if a form of that type is already open
        /// nothing happens, otherwise a new one is centred on the window that owns the ribbon and
        /// shown modeless. The sender must be a RibbonBarManager, because the double cast reads the
        /// ribbon's form to find that owner window; a click raised with any other sender type
        /// throws on the cast.
        /// </summary>
        private void globalVariables_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormGlobalVariables)))
            {
                var form = new FormGlobalVariables();
                // Walks from the bar manager to its form, then to that form's top-level control,
                // then to the Form containing it, so the new window centres on the outermost
                // window even when the ribbon sits inside a nested control.
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        /// <summary>
        /// Same single-instance pattern as the global-variables handler, applied to the secure
        /// variant; the open check compares exact form types, so both windows can be open together.
        /// </summary>
        private void secureGlobalVariables_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormSecureGlobalVariables)))
            {
                var form = new FormSecureGlobalVariables();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        private void fTPMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Global constants use the same check-create-centre-show sequence, so clicking the button
        /// again while the window is open does nothing.
        /// </summary>
        private void globalConstants_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormGlobalConstants)))
            {
                var form = new FormGlobalConstants();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        /// <summary>
        /// Rolling columns follow the same single-instance rule; the sender must again be a
        /// RibbonBarManager for the centring cast to succeed.
        /// </summary>
        private void globalRollingColumns_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormGlobalRollingColumns)))
            {
                var form = new FormGlobalRollingColumns();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        /// <summary>
        /// Script namespaces open through the same single-instance rule and centring as the global
        /// maintenance windows.
        /// </summary>
        private void namespaces_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormScriptNamespace)))
            {
                var form = new FormScriptNamespace();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        #endregion

        #region  - Default Connections Buttons -

        /// <summary>
        /// Default-connection handlers open the editor forms directly, with the same
        /// single-instance check and centring, whereas GetSetupButtons hands out the list forms by
        /// type name.
        /// </summary>
        private void mssqlDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormMssqlDefaults)))
            {
                var form = new FormMssqlDefaults();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        /// <summary>
        /// The OLEDB editor opens under the same rule; only one FormOledbDefaults can be open at a
        /// time.
        /// </summary>
        private void oledbDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormOledbDefaults)))
            {
                var form = new FormOledbDefaults();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        /// <summary>
        /// The ODBC editor opens under the same rule; only one FormOdbcDefaults can be open at a
        /// time.
        /// </summary>
        private void odbcDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Setup.IsFormAlreadyOpen(typeof(FormOdbcDefaults)))
            {
                var form = new FormOdbcDefaults();
                RoutineHelper.CentreWindowsForm(form, ((BarManager)((DevExpress.XtraBars.Ribbon.RibbonBarManager)sender)).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        #endregion

        /// <summary>
        /// Lazily builds one MssqlRealTimeHelper bound to this connector on the first read and
        /// returns that same object afterwards. Assigning replaces the stored helper, Dispose
        /// disposes whichever helper is stored at that moment, and the next read after Dispose
        /// builds a fresh one.
        /// </summary>
        public MssqlRealTimeHelper Helper
        {
            get { return _helper ?? (_helper = new MssqlRealTimeHelper(this)); }
            set { _helper = value; }
        }

        /// <summary>
        /// A plain settable flag with no logic here. IsTemplateEnabled is fixed to false, so this
        /// connector never reports an enabled template.
        /// </summary>
        public override bool EnableNextButton { get; set; }
        public override bool IsTemplateEnabled { get { return false; } }

        #region RealTime Settings

        /// <summary>
        /// Backing fields for the four web-service settings; HandleDerivedSetup and
        /// UpdateWebServiceSettings both reset them to empty strings rather than null.
        /// </summary>
        private string _realtimeUrl;
        private string _realtimeDomain;
        private string _realtimeUser;
        private string _realtimePassword;

        /// <summary>
        /// Install writes empty strings into the GenericConnector table columns with these four
        /// names wherever the username column is still null, so stored rows and a freshly set-up
        /// connector both start with blank values.
        /// </summary>
        public virtual string WebServiceUrl { get { return _realtimeUrl; } set { _realtimeUrl = value; } }
        public virtual string WebServiceDomain { get { return _realtimeDomain; } set { _realtimeDomain = value; } }
        public virtual string WebServiceUsername { get { return _realtimeUser; } set { _realtimeUser = value; } }
        public virtual string WebServicePassword { get { return _realtimePassword; } set { _realtimePassword = value; } }

        #endregion

        /// <summary>
        /// Leaves every field at its default, so the web-service fields are null until
        /// HandleDerivedSetup or UpdateWebServiceSettings runs.
        /// </summary>
        public GenericConnector()
        {

        }
        
        /// <summary>
        /// Passes the identifier to the base connector; GetUserPermission later uses the base Id to
        /// find this connector's permission rows.
        /// </summary>
        public GenericConnector(Guid id)
            : base(id)
        {
        }

        #region - Connector Required Methods

        /// <summary>
        /// Indicates whether the current connector will be used by or has any relationship with an ise connection.
        /// </summary>
        /// <returns>True or False</returns>
        public override bool CheckRequired()
        {
            // The connector always reports itself as required.
            return true;
        }

        public override void DeRegisterRealtimeTriggers()
        {
        }

        /// <summary>
        /// De-Serialises the ise connector settings
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            // Parses the XML as an MssqlRealTimeDataSource. Any exception while parsing becomes a
            // null result, so callers must test for null instead of catching.
            try
            {
                return EntityBase.Deserialise<MssqlRealTimeDataSource>(xml);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            // Connector objects are never deserialised into a tree; the result is false for any
            // input.
            return false;
        }

        /// <summary>
        /// Releases the helper only if one was created or assigned. Clearing the field afterwards
        /// makes a second Dispose call do nothing and lets a later Helper read create a new helper.
        /// </summary>
        public override void Dispose()
        {
            if (_helper != null)
            {
                _helper.Dispose();
                _helper = null;
            }
        }

        /// <summary>
        /// Gets the connector's default tenant from the erp/ise system
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultTenantTechnicalName()
        {
            // No default tenant exists for this connector, so an empty name is returned.
            return string.Empty;
        }

        /// <summary>
        /// Handles the event when the ise connector is changed in terms of Get ise default tenant, ISE Server, Port, registering/de-registering of real time, etc...
        /// </summary>
        /// <param name="registerEvent"></param>
        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
            // Each case loads every stored MssqlRealTimeDataSource afresh. Unregister and Register
            // act on all of them in turn. Any other event value re-registers: it first unregisters
            // every source and only then registers every source, so no source is registered again
            // while another still holds its earlier registration. An exception stops the remaining
            // sources in that pass and is reported through OnErrorInformation instead of being
            // thrown.
            try
            {
                switch (registerEvent)
                {
                    case RealTimeDataSourceBase.RealTimeRegisterEvent.Deregister:
                        IList<MssqlRealTimeDataSource> rts = EntityBase.GetList<MssqlRealTimeDataSource>();
                        foreach (MssqlRealTimeDataSource rt in rts)
                            rt.HandleUnRegisterAll();
                        break;
                    case RealTimeDataSourceBase.RealTimeRegisterEvent.Register:
                        IList<MssqlRealTimeDataSource> rts1 = EntityBase.GetList<MssqlRealTimeDataSource>();
                        foreach (MssqlRealTimeDataSource rt in rts1)
                            rt.HandleRegister(true);
                        break;
                    default:
                        IList<MssqlRealTimeDataSource> rts2 = EntityBase.GetList<MssqlRealTimeDataSource>();
                        try
                        {
                            // Both loops use the same list, loaded once, so the register pass
                            // covers exactly the sources the unregister pass touched.
                            foreach (MssqlRealTimeDataSource rt in rts2)
                                rt.HandleUnRegisterAll();
                            foreach (MssqlRealTimeDataSource rt in rts2)
                                rt.HandleRegister(true);
                        }
                        catch (Exception ex)
                        {
                            // The placeholders map {0} to the event, {1} to the exception message
                            // and {2} to Name, so the message reads as event, then connector, then
                            // error text.
                            OnErrorInformation(
                                new ErrorInformationEventArgs(
                                    string.Format(
                                        "Error: Mssql - An error occurred while Re-Registering 'Real Time Event' '{0}' for 'Connector '{2}': {1}",
                                        registerEvent, ex.Message, Name)));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from loading the list and from the Unregister and Register
                // cases, and reports them in the same wording as the inner handler.
                OnErrorInformation(
                    new ErrorInformationEventArgs(
                        string.Format(
                            "Error: Mssql - An error occurred while Re-Registering 'Real Time Event' '{0}' for 'Connector '{2}': {1}",
                            registerEvent, ex.Message, Name)));
            }
        }

        /// <summary>
        /// Builds a three-level tree of real-time sources: server, then database, then one leaf per
        /// entity description tagged with its source object; the root is tagged with this
        /// connector's runtime type. Sorting by server and then database first means new nodes are
        /// appended in that order. Worked example: sources (S1,D1,A), (S1,D1,B), (S1,D2,A),
        /// (S2,D1,A) give S1 with D1 holding A and B, S1 with D2 holding A, and S2 with D1 holding
        /// A.
        /// </summary>
        public override TreeNode ExportNode()
        {
            var nodeRoot = new TreeNode("MSSQL Real-Time Data Sources");
            nodeRoot.Tag = GetType();

            IList<MssqlRealTimeDataSource> realtimes = EntityBase.GetList<MssqlRealTimeDataSource>();
            realtimes = realtimes.OrderBy(o => o.MssqlServer).ThenBy(o => o.MssqlDatabase).ToList();
            foreach (MssqlRealTimeDataSource rt in realtimes)
            {
                //Create Root Server Node
                bool sUsed = false;
                // Finds an existing server node by its text. At most one can match, because a
                // server node is only added when this search fails.
                for (int i = 0; i < nodeRoot.Nodes.Count; i++)
                {
                    if (nodeRoot.Nodes[i].Text != rt.MssqlServer) continue;
                    sUsed = true;

                    #region "Database Node"

                    bool dUsed = false;
                    for (int j = 0; j < nodeRoot.Nodes[i].Nodes.Count; j++)
                    {
                        if (nodeRoot.Nodes[i].Nodes[j].Text != rt.MssqlDatabase) continue;
                        dUsed = true;

                        bool cUsed = false;
                        // A leaf with the same description under the same database is not
                        // duplicated; its tag is overwritten instead, so the last source in sort
                        // order wins.
                        for (int k = 0; k < nodeRoot.Nodes[i].Nodes[j].Nodes.Count; k++)
                        {
                            if (nodeRoot.Nodes[i].Nodes[j].Nodes[k].Text == rt.EntityDescription)
                            {
                                cUsed = true;
                                nodeRoot.Nodes[i].Nodes[j].Nodes[k].Tag = rt;
                                break;
                            }
                        }
                        if (!cUsed)
                        {
                            var nodeChild = new TreeNode(rt.EntityDescription);
                            nodeChild.Tag = rt;
                            nodeRoot.Nodes[i].Nodes[j].Nodes.Add(nodeChild);
                        }
                    }
                    // Once the database is found the source has been placed, so the server loop
                    // ends. Otherwise a new database node holding a single leaf is added under
                    // this server before leaving the loop.
                    if (dUsed) break;
                    //Database Not Used
                    var nodeDDb = new TreeNode(rt.MssqlDatabase);
                    var nodeDCh = new TreeNode(rt.EntityDescription);
                    nodeDCh.Tag = rt;
                    nodeDDb.Nodes.Add(nodeDCh);
                    nodeRoot.Nodes[i].Nodes.Add(nodeDDb);

                    #endregion

                    break;
                }
                // No server node matched, so the whole server, database and leaf chain is created
                // for this source.
                if (!sUsed)
                {
                    //Server Not Used
                    var nodeServer = new TreeNode(rt.MssqlServer);
                    var nodeDatabase = new TreeNode(rt.MssqlDatabase);
                    var nodeChild = new TreeNode(rt.EntityDescription);
                    nodeChild.Tag = rt;
                    nodeDatabase.Nodes.Add(nodeChild);
                    nodeServer.Nodes.Add(nodeDatabase);
                    nodeRoot.Nodes.Add(nodeServer);
                }
            }

            return nodeRoot;
        }

        public override TreeNode ExportObject()
        {
            // This connector has no object export; callers receive null.
            return null;
        }

        /// <summary>
        /// Gets the Administrator buttons that belong to the connector.
        /// </summary>
        /// <returns></returns>
        public override IList<BarButtonItem> GetAdminButtons()
        {
            // There are no administrator buttons; null is returned rather than an empty list.
            return null;
        }

        /// <summary>
        /// Gets the list of default connections for export
        /// </summary>
        /// <returns></returns>
        public override TreeNode GetDefaultConnectionsForExport()
        {
            // Collects every stored MSSQL, ODBC and OLEDB default under one root, with one group
            // for each kind that has at least one record. Each group's Name (MSSQLDEFAULT,
            // ODBCDEFAULT, OLEDBDEFAULT) is the element name that
            // HandleDefaultConnectionDeserialise(XElement) recognises. Each leaf's Tag holds the
            // serialised XML of one record, and its label joins name and description, for example
            // 'Sales - Nightly load'.
            var connections = new TreeNode("Generic Default Connections");

            //MICROSOFT SQL SERVER DEFAULTS
            #region "MSSQL"

            IList<MssqlDefaults> mssqls = EntityBase.GetList<MssqlDefaults>();
            // A kind with no records is left out entirely rather than added as an empty group.
            if (mssqls.Count > 0)
            {
                var nodeMs = new TreeNode("Microsoft Sql Server Defaults");
                nodeMs.Name = "MSSQLDEFAULT";
                foreach (MssqlDefaults ms in mssqls)
                {
                    var node = new TreeNode(ms.ConnectionName + " - " + ms.Description);
                    node.Tag = ms.Serialise();
                    nodeMs.Nodes.Add(node);
                }
                connections.Nodes.Add(nodeMs);
            }

            #endregion

            //ODBC DEFAULTS
            #region "ODBC"

            IList<OdbcDataSourceDefault> odbcs = EntityBase.GetList<OdbcDataSourceDefault>();
            if (odbcs.Count > 0)
            {
                var nodeOdbc = new TreeNode("ODBC Data Source Defaults");
                nodeOdbc.Name = "ODBCDEFAULT";
                foreach (OdbcDataSourceDefault o in odbcs)
                {
                    var node = new TreeNode(o.Name + " - " + o.Description);
                    node.Tag = o.Serialise();
                    nodeOdbc.Nodes.Add(node);
                }
                connections.Nodes.Add(nodeOdbc);
            }

            #endregion

            //OLEDB DEFAULTS
            #region "OLEDB"

            IList<OledbDataSourceDefault> oledbs = EntityBase.GetList<OledbDataSourceDefault>();
            if (oledbs.Count > 0)
            {
                var nodeOlebd = new TreeNode("OLEDB Data Source Defaults");
                nodeOlebd.Name = "OLEDBDEFAULT";
                foreach (OledbDataSourceDefault o in oledbs)
                {
                    var node = new TreeNode(o.Name + " - " + o.Description);
                    node.Tag = o.Serialise();
                    nodeOlebd.Nodes.Add(node);
                }
                connections.Nodes.Add(nodeOlebd);
            }

            #endregion

            //Handle null
            if (connections.Nodes.Count <= 0) return null;
            // Reached only when at least one group was added; with no defaults of any kind the
            // method returns null instead of an empty root.
            return connections;
        }

        /// <summary>
        /// Validates the ISE Web Service Url
        /// </summary>
        /// <returns></returns>
        public override bool ValidateWebServiceUrl()
        {
            // True when either the setup-wide default URL or this connector's own WebServiceUrl is
            // non-empty; for example, a blank connector URL still validates if the setup supplies
            // a default.
            return !string.IsNullOrEmpty(SessionFactory.GetSetup().DefaultWebServiceUrl) || !string.IsNullOrEmpty(WebServiceUrl);
        }

        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            // This connector runs no queries; the result is null whatever the query or tenant.
            return null;
        }

        public override TreeNode GetDefaultScriptConnections()
        {
            // Lists default connections by the key a script uses to refer to them: a prefix for
            // each kind (_GODBC_, _GOLEDB_, _SQLDEF_) followed by the trimmed name, so an ODBC
            // default named ' Sales ' appears as _GODBC_Sales. GetDefaultScriptConnectionValues
            // builds its keys exactly the same way, and the two must stay in step for a listed key
            // to resolve to a connection string.
            var connections = new TreeNode("Generic Connections");

            //GENERIC ODBC
            IList<OdbcDataSourceDefault> odbcData = EntityBase.GetList<OdbcDataSourceDefault>();
            if (odbcData.Count > 0)
            {
                // The indexer below finds this group by its Name key, not by its display text, so
                // the two Name strings must match.
                connections.Nodes.Add(new TreeNode("ODBC Connections") { Name = "GenericODBC" });
                foreach (OdbcDataSourceDefault or in odbcData)
                    connections.Nodes["GenericODBC"].Nodes.Add("_GODBC_" + or.Name.Trim());
            }

            //GENERIC OLEDB
            IList<OledbDataSourceDefault> oledbData =
                EntityBase.GetList<OledbDataSourceDefault>();
            if (oledbData.Count > 0)
            {
                // The OLEDB group uses the same Name-key lookup, with GenericOLEDB as the key.
                connections.Nodes.Add(new TreeNode("OLEDB Connections") { Name = "GenericOLEDB" });
                foreach (OledbDataSourceDefault or in oledbData)
                    connections.Nodes["GenericOLEDB"].Nodes.Add("_GOLEDB_" + or.Name.Trim());
            }

            //Mssql Defaults
            IList<MssqlDefaults> mssqlDefaults =
                EntityBase.GetList<MssqlDefaults>();
            if (mssqlDefaults.Count > 0)
            {
                // MSSQL defaults are keyed by ConnectionName rather than Name, trimmed in the same
                // way.
                connections.Nodes.Add(new TreeNode("MSSQL Default Connections") { Name = "nodeMssqlDefaults" });
                foreach (MssqlDefaults or in mssqlDefaults)
                    connections.Nodes["nodeMssqlDefaults"].Nodes.Add("_SQLDEF_" + or.ConnectionName.Trim());
            }

            //Handle null
            return connections.Nodes.Count > 0 ? connections : null;
        }

        /// <summary>_
        /// Gets the default connections and values that will be maintained when a script is compiled
        /// </summary>
        /// <returns></returns>
        public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
        {
            // Pairs each script key with the stored connection string, in the order ODBC, OLEDB,
            // MSSQL. The list is not de-duplicated, so two defaults of one kind whose names differ
            // only by surrounding spaces yield two pairs with the same key.
            var values = new List<KeyValuePair<string, string>>();

            IList<OdbcDataSourceDefault> odbcData = EntityBase.GetList<OdbcDataSourceDefault>();
            foreach (OdbcDataSourceDefault or in odbcData)
                values.Add(new KeyValuePair<string, string>("_GODBC_" + or.Name.Trim(), or.ConnectionString));

            IList<OledbDataSourceDefault> oledbData =
                EntityBase.GetList<OledbDataSourceDefault>();
            foreach (OledbDataSourceDefault or in oledbData)
                values.Add(new KeyValuePair<string, string>("_GOLEDB_" + or.Name.Trim(), or.ConnectionString));

            IList<MssqlDefaults> mssqlDefaults =
                EntityBase.GetList<MssqlDefaults>();
            foreach (MssqlDefaults or in mssqlDefaults)
                values.Add(new KeyValuePair<string, string>("_SQLDEF_" + or.ConnectionName.Trim(), or.ConnectionString));

            return values;
        }

        /// <summary>
        /// Get the buttons that pertain to the setup of the connector
        /// </summary>
        /// <returns></returns>
        public override IList<BarButtonItem> GetSetupButtons()
        {
            // Returns eight buttons. The three data-source buttons have no click handler; their
            // Tag holds the full type name of a list form, leaving the caller to open it. The four
            // global buttons and the namespace button are wired to this class's single-instance
            // handlers. ImageIndex selects an image from the image collection of the bar manager
            // that hosts the button.
            var buttons = new List<BarButtonItem>();

            var odbcDataSourceDefault = new BarButtonItem
            {
                Caption = "ODBC Data Source",
                Description = "ODBC Data Source Defaults",
                Hint = "Maintain default PelroTec ODBC connections",
                ImageIndex = 8
            };
            // The Tag is a string rather than the Type itself, so whoever opens the form must
            // resolve it by this full name.
            odbcDataSourceDefault.Tag = typeof(FormOdbcDefaultsList).FullName;
            buttons.Add(odbcDataSourceDefault);

            var oledbDataSourceDefault = new BarButtonItem
            {
                Caption = "OLEDB Data Source",
                Description = "OLEDB Data Source",
                Hint = "Maintain default PelroTec oledb connections",
                ImageIndex = 9
            };
            oledbDataSourceDefault.Tag = typeof(FormOledbDefaultsList).FullName;
            buttons.Add(oledbDataSourceDefault);

            var mssqlDefaults = new BarButtonItem
            {
                Caption = "MSSQL Defaults",
                Description = "MSSQL Defaults",
                Hint = "Maintain default PelroTec MSSQL connections",
                ImageIndex = 10
            };
            mssqlDefaults.Tag = typeof(FormMssqlDefaultsList).FullName;
            buttons.Add(mssqlDefaults);

            BarButtonItem global = new BarButtonItem();
            global.Caption = "Global Variables";
            global.Description = "Global Variables";
            global.Hint = "Maintain PelroTec global variables and global variable values";
            global.ImageIndex = 1;
            // Each subscription ties the button's click to a private handler on this instance, and
            // that handler needs the click's sender to be a RibbonBarManager to centre its window.
            global.ItemClick += new ItemClickEventHandler(globalVariables_ItemClick);
            buttons.Add(global);

            BarButtonItem secureGlobal = new BarButtonItem();
            secureGlobal.Caption = "Secure Global Variables";
            secureGlobal.Description = "Secure Global Variables";
            secureGlobal.Hint = "Maintain PelroTec secure global variables and global secure variable values";
            secureGlobal.ImageIndex = 1;
            secureGlobal.ItemClick += new ItemClickEventHandler(secureGlobalVariables_ItemClick);
            buttons.Add(secureGlobal);

            BarButtonItem globalConstant = new BarButtonItem();
            globalConstant.Caption = "Global Constants";
            globalConstant.Description = "Global Constants";
            globalConstant.Hint = "Maintain PelroTec global constants";
            globalConstant.ImageIndex = 1;
            globalConstant.ItemClick += new ItemClickEventHandler(globalConstants_ItemClick);
            buttons.Add(globalConstant);

            BarButtonItem globalRollingColumn = new BarButtonItem();
            globalRollingColumn.Caption = "Global Rolling Columns";
            globalRollingColumn.Description = "Global Rolling Columns";
            globalRollingColumn.Hint = "Maintain PelroTec global rolling columns";
            globalRollingColumn.ImageIndex = 1;
            globalRollingColumn.ItemClick += new ItemClickEventHandler(globalRollingColumns_ItemClick);
            buttons.Add(globalRollingColumn);

            var nameSpaces = new BarButtonItem
            {
                Caption = "Script Name Spaces",
                Description = "Script Name Spaces",
                Hint = "",
                ImageIndex = 1
            };
            nameSpaces.ItemClick += namespaces_ItemClick;
            buttons.Add(nameSpaces);

            return buttons;
        }

        /// <summary>
        /// Gets the data source from the template sheet.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="dataSourceSheetName"></param>
        /// <returns></returns>
        public override BulkDataSourceBase GetTemplateDataSource(ExcelTemplateObject template, string dataSourceSheetName)
        {
            // A 2013 template gets an Excel2013DataSource that reads the named sheet of the
            // template's workbook with the template's map, an empty Guid as Id and a preview of 10
            // rows. Any other template gets a default Excel2010DataSource with none of these
            // values set, so the sheet name is not used in that case.
            if (template.IsTwentyThirteen)
                return new Excel2013DataSource(template.Map)
                {
                    Workbook = template.FileName,
                    QueryText = dataSourceSheetName,
                    Id = Guid.Empty,
                    PreviewCount = 10
                };
            return new Excel2010DataSource();
        }

        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            // Returns a new, empty Form whatever the three flags are.
            return new Form();
        }

        /// <summary>
        /// Gets the user ise specific connector permissions.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Looks up the permission row for this connector's Id and the user's Id. When none
            // exists, a new GenericConnectorPermission built from the user and this connector is
            // returned instead, so callers never receive null.
            GenericConnectorPermission permission = EntityBase.GetFirstByQuery<GenericConnectorPermission>(
                    "from GenericConnectorPermission where ConnectorId = '" + Id + "' and User = '" + user.Id + "'");
            return permission ?? new GenericConnectorPermission(user, this);
        }

        /// <summary>
        /// Gets the Ise template/excel template.
        /// </summary>
        /// <returns></returns>
        public override ExcelTemplateObject GetTemplate()
        {
            // A fresh template object with default settings is created on every call.
            return new ExcelTemplateObject();
        }

        /// <summary>
        /// Gets the Ise template destination.
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            // Every template maps to a new GenericFileDestination, whatever the template holds.
            return new GenericFileDestination();
        }

        /// <summary>
        /// Gets the connector version.
        /// </summary>
        /// <returns></returns>
        public override string GetVersion()
        {
            // Reads the version of the assembly that defines the runtime type, so a subclass in
            // another assembly reports its own assembly's version rather than this one's.
            return Assembly.GetAssembly(GetType()).GetName().Version.ToString();
        }

        /// <summary>
        /// Import/Exports any of the ise related import/export objects.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="errorString"></param>
        /// <param name="worker"></param>
        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString,
            BackgroundWorker worker)
        {
            // Nothing is imported; the error string is assigned only because out parameters must
            // be set before returning.
            errorString = string.Empty;
        }

        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            errorString = string.Empty;
        }

        /// <summary>
        /// Displays the display names for the Ise import/Export objects.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            // An empty array means no friendly values for any entity.
            return new string[] { };
        }

        /// <summary>
        /// Indicates that the connector requires web services
        /// </summary>
        /// <returns></returns>
        public override bool HasWebServiceSettings()
        {
            // Always true, matching the four web-service properties this class stores.
            return true;
        }

        /// <summary>
        /// Handle the connector specific Default Connections Deserialization
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            // Rebuilds one export group from XML. The element name selects the record type, using
            // the same names that GetDefaultConnectionsForExport gives its group nodes. Each child
            // element is deserialised on its own, and a child that throws or yields null is
            // skipped while the rest still load. Leaves carry the deserialised object in Tag, not
            // XML. The result is null for an unrecognised name, for a group where no child
            // survived, or if reading the element itself fails.
            try
            {
                if (xml.Name == "MSSQLDEFAULT")
                {
                    var nodeMaster = new TreeNode("Microsoft Sql Server Defaults");
                    nodeMaster.Name = "MSSQLDEFAULT";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var ms = EntityBase.Deserialise<MssqlDefaults>(element.ToString());
                            if (ms != null)
                                nodeMaster.Nodes.Add(new TreeNode(ms.ConnectionName) { Tag = ms });
                        }
                        catch { }
                    }
                    return nodeMaster.Nodes.Count > 0 ? nodeMaster : null;
                }
                if (xml.Name == "ODBCDEFAULT")
                {
                    var nodeMaster = new TreeNode("ODBC Data Source Defaults");
                    nodeMaster.Name = "ODBCDEFAULT";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var o = EntityBase.Deserialise<OdbcDataSourceDefault>(element.ToString());
                            if (o != null)
                                nodeMaster.Nodes.Add(new TreeNode(o.Name) { Tag = o });
                        }
                        catch { }
                    }
                    return nodeMaster.Nodes.Count > 0 ? nodeMaster : null;
                }
                if (xml.Name == "OLEDBDEFAULT")
                {
                    var nodeMaster = new TreeNode("OLEDB Data Source Defaults");
                    nodeMaster.Name = "OLEDBDEFAULT";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var o = EntityBase.Deserialise<OledbDataSourceDefault>(element.ToString());
                            if (o != null)
                                nodeMaster.Nodes.Add(new TreeNode(o.Name) { Tag = o });
                        }
                        catch { }
                    }
                    return nodeMaster.Nodes.Count > 0 ? nodeMaster : null;
                }
            }
            catch { }
            return null;
        }

        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            // TreeList counterpart of the XElement overload, keyed on different element names
            // (MicrosoftSqlServerDefaults, ODBCDataSourceDefaults, OLEDBDataSourceDefaults). A
            // recognised group node is appended under mainNode and kept even when every child
            // fails to deserialise, so the result is true for any recognised name and false
            // otherwise. The group captions appended here are the texts that
            // HandleDefaultConnectionImport matches on.
            try
            {
                if (xml.Name == "MicrosoftSqlServerDefaults")
                {
                    TreeListNode nodeMaster = treeList.AppendNode(new object[] { "Microsoft Sql Server Defaults" },
                                                                  mainNode);
                    // The group node's Tag is the element name string; the entity objects sit on
                    // its child nodes.
                    nodeMaster.Tag = "MicrosoftSqlServerDefaults";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var ms = EntityBase.Deserialise<MssqlDefaults>(element.ToString());
                            if (ms != null)
                                treeList.AppendNode(new object[] { ms.ConnectionName }, nodeMaster).Tag = ms;
                        }
                        catch { }
                    }
                    return true;
                }
                if (xml.Name == "ODBCDataSourceDefaults")
                {
                    TreeListNode nodeMaster = treeList.AppendNode(new object[] { "ODBC Data Source Defaults" },
                                                                  mainNode);
                    nodeMaster.Tag = "ODBCDataSourceDefaults";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var o = EntityBase.Deserialise<OdbcDataSourceDefault>(element.ToString());
                            if (o != null)
                                treeList.AppendNode(new object[] { o.Name }, nodeMaster).Tag = o;
                        }
                        catch { }
                    }
                    return true;
                }
                if (xml.Name == "OLEDBDataSourceDefaults")
                {
                    TreeListNode nodeMaster = treeList.AppendNode(new object[] { "OLEDB Data Source Defaults" },
                                                                  mainNode);
                    nodeMaster.Tag = "OLEDBDataSourceDefaults";
                    IEnumerable<XElement> elements = xml.Elements();
                    foreach (XElement element in elements)
                    {
                        try
                        {
                            var o = EntityBase.Deserialise<OledbDataSourceDefault>(element.ToString());
                            if (o != null)
                                treeList.AppendNode(new object[] { o.Name }, nodeMaster).Tag = o;
                        }
                        catch { }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            // Returns a two-element array: the connection's name, then the server for an MSSQL
            // default or the display form of the connection string for ODBC and OLEDB defaults. An
            // entity of any other type, or a null entity, leaves both entries null.
            var results = new string[2];
            if (entity is MssqlDefaults)
            {
                var ms = entity as MssqlDefaults;
                results[0] = ms.ConnectionName;
                results[1] = ms.MssqlServer;
            }
            if (entity is OdbcDataSourceDefault)
            {
                var o = entity as OdbcDataSourceDefault;
                results[0] = o.Name;
                results[1] = o.ConnectionStringDisplay;
            }
            if (entity is OledbDataSourceDefault)
            {
                var o = entity as OledbDataSourceDefault;
                results[0] = o.Name;
                results[1] = o.ConnectionStringDisplay;
            }
            return results;
        }

        /// <summary>
        /// Handles the specific Default Connection import
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            //Mssql
            if (node.GetValue("treeListColumn1").ToString() == "Microsoft Sql Server Defaults")
            {
                // The group is chosen by the text in column treeListColumn1, which must equal a
                // caption appended by the TreeList overload of HandleDefaultConnectionDeserialise.
                // Only checked children with a Tag are imported: any stored record with the same
                // key (ConnectionName here) is deleted, then the imported object is saved, so an
                // import replaces a record rather than duplicating it. A Tag of the wrong type
                // returns false at once, leaving earlier children already saved; exceptions in
                // this branch are not caught.
                foreach (TreeListNode nd in node.Nodes)
                {
                    if (nd.Checked && nd.Tag != null)
                    {
                        var ms = nd.Tag as MssqlDefaults;
                        if (ms != null)
                        {
                            //If existing, delete.
                            MssqlDefaults m = EntityBase.Get<MssqlDefaults>(ms.ConnectionName);
                            if (m != null) m.Delete();
                            //Add New.
                            ms.Save();
                        }
                        else return false;
                    }
                }
                return true;
            }
            //Odbc
            if (node.GetValue("treeListColumn1").ToString() == "ODBC Data Source Defaults")
            {
                // ODBC and OLEDB imports key on Name. Unlike the MSSQL branch, an exception while
                // deleting or saving one child is caught and the loop moves on to the next checked
                // child, so the method can return true with some records not imported.
                foreach (TreeListNode nd in node.Nodes)
                {
                    if (nd.Checked && nd.Tag != null)
                    {
                        try
                        {
                            var o = nd.Tag as OdbcDataSourceDefault;
                            if (o != null)
                            {
                                //If existing, delete.
                                OdbcDataSourceDefault od = EntityBase.Get<OdbcDataSourceDefault>(o.Name);
                                if (od != null) od.Delete();
                                //Add New.
                                o.Save();
                            }
                            else return false;
                        }
                        catch { }
                    }
                }
                return true;
            }
            //Oledb
            if (node.GetValue("treeListColumn1").ToString() == "OLEDB Data Source Defaults")
            {
                // Same delete-then-save rule and per-child exception handling as the ODBC branch,
                // applied to OLEDB defaults.
                foreach (TreeListNode nd in node.Nodes)
                {
                    if (nd.Checked && nd.Tag != null)
                    {
                        try
                        {
                            var o = nd.Tag as OledbDataSourceDefault;
                            if (o != null)
                            {
                                //If existing, delete.
                                OledbDataSourceDefault od = EntityBase.Get<OledbDataSourceDefault>(o.Name);
                                if (od != null) od.Delete();
                                //Add New.
                                o.Save();
                            }
                            else return false;
                        }
                        catch { }
                    }
                }
                return true;
            }
            // Reached when the group caption matches none of the three kinds.
            return false;
        }

        /// <summary>
        /// Handle the connector derived setup during its first time setup
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // First-time setup stores empty strings, not null, in all four web-service fields;
            // these match the values Install writes into stored rows whose username is null.
            _realtimeUrl = string.Empty;
            _realtimeDomain = string.Empty;
            _realtimeUser = string.Empty;
            _realtimePassword = string.Empty;
        }

        /// <summary>
        /// Get the connector import/export root node name
        /// </summary>
        /// <returns></returns>
        public override string ImportExportNodeName()
        {
            // Fixed root name for this connector's import and export node.
            return "Mssql Real-Time Data Source";
        }

        public override bool IncludeTemplateHeaderOption()
        {
            // The template header option is never offered.
            return false;
        }

        /// <summary>
        /// Perform or Script the Ise connector installation
        /// </summary>
        public override void Install()
        {
            // Runs the shared install first, then repairs stored data in place. Every UPDATE below
            // only touches rows where the column is null, so running Install again leaves values
            // that are already set, including ones a user has changed since. The table-name fix
            // and the schema migration likewise skip records whose name or Id already contains the
            // separator they check for.
            GenericInstall.InstallAll();

            #region GP 10 Changes (Move Back...)

            #region Folder Data Source

            // Backfills folder sources with the 'Leave' empty-file action and with both flags off.
            EntityBase.ExecuteSQLQuery("update [FolderDataSource] set EmptyFileAction = 'Leave' where EmptyFileAction is null");
            EntityBase.ExecuteSQLQuery("update [FolderDataSource] set SetAsRealTime = 0 where SetAsRealTime is null");
            EntityBase.ExecuteSQLQuery("update [FolderDataSource] set IsRegistered = 0 where IsRegistered is null");

            #endregion

            #region Xml File Destination

            // Xml file destinations get both flags turned off where they are unset.
            EntityBase.ExecuteSQLQuery("update [XmlFileDestination] set AppendKeyField = 0 where AppendKeyField is null");
            EntityBase.ExecuteSQLQuery("update [XmlFileDestination] set SeparateFiles = 0 where SeparateFiles is null");

            #endregion

            #region Mssql Change Data Source

            IList<MssqlChangeDataSource> changeSources = EntityBase.GetList<MssqlChangeDataSource>();
            foreach (MssqlChangeDataSource cd in changeSources)
            {
                // Table names without a schema separator are given the dbo schema: 'Orders' and
                // '[Orders]' both become '[dbo].[Orders]', while '[sales].[Orders]' contains '].['
                // and is left unchanged. Brackets are stripped before rewrapping, so an already
                // bracketed name is not wrapped twice.
                if (!cd.MssqlTable.Contains("].["))
                {
                    cd.MssqlTable = string.Format("[dbo].[{0}]", cd.MssqlTable.Replace("[", "").Replace("]", ""));
                    cd.Save();
                }
            }

            #endregion

            #region Migrate to New Style Schemas

            // Migrates each schema header whose Id lacks '___' to a new header keyed by the owning
            // map's Id and a file name with dots turned into underscores. Only maps whose data
            // source is a text file source or a folder source are migrated; headers with no
            // matching map, or with other source types, are kept unchanged.
            IList<SchemaHeader> schemaHeaders = EntityBase.GetList<SchemaHeader>();
            var headersForRemoval = new List<SchemaHeader>();
            foreach (SchemaHeader header in schemaHeaders)
            {
                //Only check the old style(Not new one: without ext) 
                if (!header.Id.Contains("___"))
                {
                    //Get the associated Map
                    Map m = EntityBase.Get<Map>(header.Id);
                    // The old header's Id is used as the map key, so each old-style header is tied
                    // to exactly one map.
                    if (m != null)
                    {
                        if (m.DataSource is TextFileDataSource) //Text File Data Sources
                        {
                            // The file name comes from the text source's Path: a path ending in
                            // orders.csv gives orders_csv. The header settings and every schema
                            // line are copied, each line pointing back to the new header.
                            var info = new FileInfo(((TextFileDataSource)m.DataSource).Path);
                            var newHeader = new SchemaHeader(m.Id, info.Name.Replace(".", "_"))
                            {
                                CharacterSet = header.CharacterSet,
                                ColNameHeader = header.ColNameHeader,
                                Format = header.Format,
                                MaxScanRows = header.MaxScanRows
                            };

                            foreach (SchemaLine line in header.Lines)
                                newHeader.Lines.Add(new SchemaLine
                                {
                                    ColumnName = line.ColumnName,
                                    DataType = line.DataType,
                                    DataTypeWidth = line.DataTypeWidth,
                                    SchemaHeader = newHeader,
                                    SequenceNumber = line.SequenceNumber
                                });
                            // The new header is saved before the old one is queued for removal, so
                            // a failure while saving leaves the old header in place.
                            newHeader.Save();
                            headersForRemoval.Add(header);
                        }
                        else if (m.DataSource is FolderDataSource)
                        {
                            // Folder sources take the name from TemplateFile instead of Path; the
                            // rest of the copy is identical to the text-file branch.
                            var info = new FileInfo(((FolderDataSource)m.DataSource).TemplateFile);
                            var newHeader = new SchemaHeader(m.Id, info.Name.Replace(".", "_"))
                            {
                                CharacterSet = header.CharacterSet,
                                ColNameHeader = header.ColNameHeader,
                                Format = header.Format,
                                MaxScanRows = header.MaxScanRows
                            };

                            foreach (SchemaLine line in header.Lines)
                                newHeader.Lines.Add(new SchemaLine
                                {
                                    ColumnName = line.ColumnName,
                                    DataType = line.DataType,
                                    DataTypeWidth = line.DataTypeWidth,
                                    SchemaHeader = newHeader,
                                    SequenceNumber = line.SequenceNumber
                                });
                            newHeader.Save();
                            headersForRemoval.Add(header);
                        }
                    }
                }
            }
            // Old headers are deleted only after the loop, so the list being enumerated is not
            // changed mid-loop and every copy has already been saved.
            foreach (SchemaHeader header in headersForRemoval)
                header.Delete();

            #endregion

            #endregion

            // Reports progress, then blanks all four web-service columns of any GenericConnector
            // row whose username is null, matching what HandleDerivedSetup sets in memory.
            OnProgressInformation(new ProgressInformationEventArgs("Updating Generic Connector..."));
            //Generic Connector
            EntityBase.ExecuteSQLQuery(
                "update GenericConnector set [WebServiceUsername] = '', [WebServicePassword] = '', [WebServiceDomain] = '', [WebServiceUrl] = '' where [WebServiceUsername] is null");

            //Mssql Stored Proc Destination
            EntityBase.ExecuteSQLQuery(
                "update MssqlStoredProcDestination set [DynamicsDB] = '' where [IseConnectProcedure] = 0 and [DynamicsDB] is null");
            // DynamicsDB is backfilled according to the IseConnectProcedure flag: an empty string
            // when the flag is 0 and the literal shown here when it is 1; rows that already have a
            // value are untouched.
            EntityBase.ExecuteSQLQuery(
                "update MssqlStoredProcDestination set [DynamicsDB] = 'DYNAMICS' where [IseConnectProcedure] = 1 and [DynamicsDB] is null");
        }

        /// <summary>
        /// Gets a list of all of the instances of the connector
        /// </summary>
        /// <returns></returns>
        public override IList<ConnectorInstance> GetInstances()
        {
            // No instances are listed; GetDefaultInstance builds one on demand instead.
            return new List<ConnectorInstance>();
        }

        public override ConnectorInstance GetDefaultInstance()
        {
            // A new instance is created on each call, flagged as the default and not local, and it
            // is not stored here.
            var instance = new GenericConnectorInstance();
            instance.IsDefault = true;
            instance.IsLocal = false;
            return instance;
        }

        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            // No model is turned into an instance; null is returned for any input.
            return null;
        }

        public override bool ValidateConnection(string connectJson, out string message)
        {
            // Every connection JSON is accepted with an empty message, and GetConnectionTenants
            // returns no tenants.
            message = string.Empty;
            return true;
        }

        public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
        {
            message = string.Empty;
            return new List<TenantBase>();
        }

        /// <summary>
        /// Indicates whether the connector has been setup (Windows Service Test and Default Tenant)
        /// </summary>
        /// <returns></returns>
        public override bool IsConnectorSetUp()
        {
            // Always reports the connector as set up, so no service or tenant check is made.
            return true;
        }

        public override bool IsMssqlDefaultUsed(string defaultName)
        {
            // Checks whether change data sources or MSSQL destinations refer to the named MSSQL
            // default; a match in either returns true. Each single quote in the name is doubled so
            // the name stays inside the quoted literal of the query, for example Sales'Db becomes
            // Sales''Db. The second query runs only when the first finds nothing.
            string safeName = defaultName?.Replace("'", "''");
            return EntityBase.GetByQuery<MssqlChangeDataSource>(
                    $"from MssqlChangeDataSource where MssqlDefaultConnection = '{safeName}'").ToList().Count > 0 ||
                   EntityBase.GetByQuery<MssqlDestinationBase>(
                       $"from MssqlDestinationBase where DefaultMssqlConnection = '{safeName}'").ToList().Count > 0;
        }

        /// <summary>
        /// Indicates whether the connector has been properly registered
        /// </summary>
        /// <returns></returns>
        public override bool IsRegistered()
        {
           // Always reports the connector as registered.
           return true;
        }

        public override void LoadDefaults()
        {
        }

        public override void OpenMaintenanceForm()
        {
        }

        public override void OpenLoginDetailForm()
        {
        }

        public override void OpenFormFromGp(string formName)
        {
            // Maps a short code to a default-connection or global-variables form and opens it
            // uncentred, only if no form of that type is already open; any other code does
            // nothing. Codes are compared case-sensitively, so 'odbc' opens nothing.
            if (formName == "ODBC")//ODBC Data Source
                if (!Setup.IsFormAlreadyOpen(typeof(FormOdbcDefaults)))
                {
                    var form = new FormOdbcDefaults();
                    form.Show();
                }
            if (formName == "OLEDB")//OLEDB Data Source
                if (!Setup.IsFormAlreadyOpen(typeof(FormOledbDefaults)))
                {
                    var form = new FormOledbDefaults();
                    form.Show();
                }
            if (formName == "MSSQL") //Mssql Defaults
                if (!Setup.IsFormAlreadyOpen(typeof(FormMssqlDefaults)))
                {
                    var form = new FormMssqlDefaults();
                    form.Show();
                }
            if (formName == "VARIABLES") //Global Variables
                if (!Setup.IsFormAlreadyOpen(typeof(FormGlobalVariables)))
                {
                    var form = new FormGlobalVariables();
                    form.Show();
                }
        }

        /// <summary>
        /// Performs a clean and re-install of the ise connector
        /// </summary>
        public override void ReInstall()
        {
        }

        public override string TemplateRequiredFieldMessage()
        {
            // There is no required-field message, so an empty string is returned.
            return string.Empty;
        }

        #region "Upgrade Commands"

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            // No column upgrade commands are supplied; all data fixes happen in Install.
            return new List<string>();
        }

        #endregion

        /// <summary>
        /// Updates the ise connector web service settings
        /// </summary>
        public override bool UpdateWebServiceSettings()
        {
            // Clears all four web-service settings and saves the connector, returning false if
            // Save throws. The properties stay blank in memory even when the save fails.
            try
            {
                WebServiceDomain = string.Empty;
                WebServicePassword = string.Empty;
                WebServiceUsername = string.Empty;
                WebServiceUrl = string.Empty;
                Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// The connector keeps no named instances, so every name gives the default instance.
        /// </summary>
        public override ConnectorInstance GetInstanceByName(string name)
        {
            return GetDefaultInstance();
        }

        public override void ClearInstances()
        {
        }
    }
}
