#pragma warning disable 1591

#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using lanleRa.PelroTec.Engine;

using Microsoft.Dexterity;

using Globals = Microsoft.Dexterity.Applications.Dynamics.Globals;

#endregion

namespace lanleRa.PelroTec.UI {
    /// <summary>
    ///     Represents an import window form.
    /// </summary>
    public partial class FormImport : PelroTecForm {
        /// <summary>
        ///     The database connection.
        /// </summary>
        private OdbcConnection _cn;
        /// <summary>
        ///     The connection to the database.
        /// </summary>
        private DataHelper _connection;

        /// <summary>
        ///     The Great Plains connection.
        /// </summary>
        private GPConnection _gPConn;

        /// <summary>
        ///     The message helper.
        /// </summary>
        private MessageHelper _message;

        /// <summary>
        ///     The generic data set to get the organisations.
        /// </summary>
        private DataSet _genericDataSet;

        /// <summary>
        ///     A value indicating whether the organisations have been fetched from the server.
        /// </summary>
        private bool _fetchedOrgs;

        /// <summary>
        ///     The crm helper.
        /// </summary>
        private CrmHelper _crmHelper;

        /// <summary>
        ///     The files to import.
        /// </summary>
        private string[] _files;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FormImport" /> class.
        /// </summary>
        public FormImport() {
            // The connection must exist before Load, because FormImport_Load builds the data,
            // message and CRM helpers from _cn.
            InitializeComponent();
            Connect();
        }

        /// <summary>
        ///     Handles the Load event of the FormImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FormImport_Load(object sender, EventArgs e) {
            // Helpers share the one ODBC connection opened in Connect. It is closed only in
            // FormImport_FormClosed.
            _connection = new DataHelper(_cn);
            _message = new MessageHelper(_connection);
            _crmHelper = new CrmHelper(new Setup(_connection));
            lanleRa.PelroTec.Engine.RoutineHelper.CentreWindowsForm(this);
        }

        /// <summary>
        ///     Connects to the database with generic values.
        /// </summary>
        private void Connect() {
            _cn = new OdbcConnection();
            // Startup is paired with the Shutdown call in FormImport_FormClosed.
            GPConnection.Startup();
            _gPConn = new GPConnection();
            _gPConn.Init("Fabricam", "<GP_CONNECTION_KEY>");
            // The database is the intercompany ID of the company the user is logged into.
            _cn.ConnectionString = "DATABASE=" + Globals.IntercompanyId.Value;
            _gPConn.Connect(_cn, Globals.SqlDataSourceName.Value, Globals.UserId.Value, Globals.SqlPassword.Value);
        }

        /// <summary>
        ///     Handles the Click event of the btnSelectFiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnSelectFiles_Click(object sender, EventArgs e) {
            var ofd = new OpenFileDialog();

            ofd.CheckFileExists = true;
            ofd.Title = "Import File";
            ofd.Filter = "Xml Files|*.xml";
            ofd.Multiselect = true;

            if (ofd.ShowDialog() == DialogResult.OK) {
                // The new selection is added to whatever is already in the tree. Choosing the same
                // file twice lists its maps, constants, CRM and GP entries twice. Only extender
                // entries are kept to one per ExtenderID.
                _files = ofd.FileNames;
                ReadFiles();
            }
        }

        /// <summary>
        ///     Reads the import files.
        /// </summary>
        private void ReadFiles() {
            foreach (string file in _files) {
                #region Map

                //Single Map
                try {
                    // Each file is tried against all ten shapes in turn: single and list forms of
                    // maps, constants and the three data source kinds. A shape that does not match
                    // throws and is skipped, so a file only adds nodes for the shapes it actually
                    // deserialises as. A file opened as each shape is read again from the start.
                    var serializer = new XmlSerializer(typeof (Map));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var map = obj as Map;

                        AddMap(map);
                    }
                }
                catch (Exception) {
                }

                //Multiple Map
                try {
                    var serializer = new XmlSerializer(typeof (List<Map>));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var maps = obj as List<Map>;

                        foreach (Map map in maps) {
                            AddMap(map);
                        }
                    }
                }
                catch (Exception) {
                }

                #endregion Map

                #region Constant

                //Single Constant
                try {
                    var serializer = new XmlSerializer(typeof (MapConstant));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var constant = obj as MapConstant;

                        AddConstant(constant);
                    }
                }
                catch (Exception) {
                }

                //Multiple Constants
                try {
                    var serializer = new XmlSerializer(typeof (List<MapConstant>));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var constants = obj as List<MapConstant>;

                        foreach (MapConstant constant in constants) {
                            AddConstant(constant);
                        }
                    }
                }
                catch (Exception) {
                }

                #endregion Constant

                #region Crm

                //Single Crm DataSource
                try {
                    var serializer = new XmlSerializer(typeof (MsCrmRealTimeDataSource));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var crmDatasource = obj as MsCrmRealTimeDataSource;

                        AddCrmEntityDatasource(crmDatasource);
                    }
                }
                catch (Exception) {
                }

                //Multiple Crm DataSources
                try {
                    var serializer = new XmlSerializer(typeof (List<MsCrmRealTimeDataSource>));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var crmDatasource = obj as List<MsCrmRealTimeDataSource>;

                        foreach (MsCrmRealTimeDataSource source in crmDatasource) {
                            AddCrmEntityDatasource(source);
                        }
                    }
                }
                catch (Exception) {
                }

                #endregion Crm

                #region Gp

                //Single Gp DataSource
                try {
                    var serializer = new XmlSerializer(typeof (MsGpRealTimeDataSource));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var gpDatasource = obj as MsGpRealTimeDataSource;

                        AddGPDatasource(gpDatasource);
                    }
                }
                catch (Exception) {
                }

                //Multiple Gp DataSources
                try {
                    var serializer = new XmlSerializer(typeof (List<MsGpRealTimeDataSource>));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var gpDatasource = obj as List<MsGpRealTimeDataSource>;

                        foreach (MsGpRealTimeDataSource source in gpDatasource) {
                            AddGPDatasource(source);
                        }
                    }
                }
                catch (Exception) {
                }

                #endregion Gp

                #region Extender

                //Single Extender DataSource
                try {
                    var serializer = new XmlSerializer(typeof (ExtenderRealTimeDataSource));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var exDatasource = obj as ExtenderRealTimeDataSource;

                        AddExtenderDatasource(exDatasource);
                    }
                }
                catch (Exception) {
                }

                //Multiple Extender DataSources
                try {
                    var serializer = new XmlSerializer(typeof (List<ExtenderRealTimeDataSource>));
                    using (var reader = new StreamReader(file)) {
                        var obj = serializer.Deserialize(reader);
                        var exDatasource = obj as List<ExtenderRealTimeDataSource>;

                        foreach (ExtenderRealTimeDataSource source in exDatasource) {
                            AddExtenderDatasource(source);
                        }
                    }
                }
                catch (Exception) {
                }

                #endregion Extender
            }
        }

        /// <summary>
        ///     Adds the map to the form.
        /// </summary>
        /// <param name="map">The map.</param>
        private void AddMap(Map map) {
            var tn = new TreeNode(map.MapID);
            tn.Tag = map;
            tn.ToolTipText = map.MapDescription;

            // The indexes 0 to 4 rely on the root node order set in InitializeComponent: Maps,
            // Constants, CRM, GP, Extender. Reordering those roots changes where every item lands
            // and what btnImport_Click saves.
            treeImport.Nodes[0].Nodes.Add(tn);
        }

        /// <summary>
        ///     Adds the constant to the form.
        /// </summary>
        /// <param name="constant">
        ///     The constant to add to the form.
        /// </param>
        private void AddConstant(MapConstant constant) {
            var tn = new TreeNode(constant.Name);
            tn.Tag = constant;
            tn.ToolTipText = constant.Value;

            treeImport.Nodes[1].Nodes.Add(tn);
        }

        /// <summary>
        ///     Adds the Crm datasource to the form.
        /// </summary>
        /// <param name="crmDataSource">
        ///     The Crm DataSource.
        /// </param>
        private void AddCrmEntityDatasource(MsCrmRealTimeDataSource crmDataSource) {
            // The organisation node is looked up by its Name key, so Name must be set to the same
            // trimmed text when it is created. Otherwise each data source of one organisation
            // would get its own group node.
            TreeNode organisation = treeImport.Nodes[2].Nodes[crmDataSource.OrganisationName.Trim()];
            if (organisation == null) {
                organisation = new TreeNode(crmDataSource.OrganisationName.Trim());
                organisation.Name = crmDataSource.OrganisationName.Trim();

                treeImport.Nodes[2].Nodes.Add(organisation);
            }

            var tn = new TreeNode(crmDataSource.EntityTechnicalName);
            tn.Tag = crmDataSource;
            tn.ToolTipText = crmDataSource.EntityTechnicalName;

            organisation.Nodes.Add(tn);
        }

        /// <summary>
        ///     Adds the Gp datasource to the form.
        /// </summary>
        /// <param name="gpDataSource">
        ///     The Gp DataSource.
        /// </param>
        private void AddGPDatasource(MsGpRealTimeDataSource gpDataSource) {
            TreeNode product = treeImport.Nodes[3].Nodes[gpDataSource.ProductName.Trim()];
            if (product == null) {
                product = new TreeNode(gpDataSource.ProductName.Trim());
                product.Name = gpDataSource.ProductName.Trim();

                treeImport.Nodes[3].Nodes.Add(product);
            }

            // Series nodes are grouped under their product, so the same series name under two
            // products gives two separate nodes.
            TreeNode series = product.Nodes[gpDataSource.SeriesName.Trim()];
            if (series == null) {
                series = new TreeNode(gpDataSource.SeriesName.Trim());
                series.Name = gpDataSource.SeriesName.Trim();

                product.Nodes.Add(series);
            }

            var tn = new TreeNode(gpDataSource.EntityDescription);
            tn.Tag = gpDataSource;
            tn.ToolTipText = gpDataSource.TablePhysicalName;

            series.Nodes.Add(tn);
        }

        /// <summary>
        ///     Adds the extender datasource to the form.
        /// </summary>
        /// <param name="exDataSource">
        ///     The extender datasource.
        /// </param>
        private void AddExtenderDatasource(ExtenderRealTimeDataSource exDataSource) {
            TreeNode extender = treeImport.Nodes[4].Nodes[exDataSource.ExtenderTypeName.Trim()];
            if (extender == null) {
                extender = new TreeNode(exDataSource.ExtenderTypeName.Trim());
                extender.ToolTipText = exDataSource.ExtenderType.ToString();
                extender.Name = exDataSource.ExtenderTypeName.Trim();

                treeImport.Nodes[4].Nodes.Add(extender);
            }

            // entity node
            TreeNode tn = extender.Nodes[exDataSource.ExtenderID.Trim()];
            if (tn == null) {
                tn = new TreeNode(exDataSource.ExtenderID.Trim());
                tn.Name = exDataSource.ExtenderID.Trim();

                tn.Tag = exDataSource;
                extender.Nodes.Add(tn);
            }
        }

        /// <summary>
        ///     Handles the FormClosed event of the FormImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void FormImport_FormClosed(object sender, FormClosedEventArgs e) {
            _gPConn = null;
            // Close is only called on an open connection. The shutdown still runs when the
            // connection never opened.
            if (_cn.State == ConnectionState.Open) {
                _cn.Close();
            }
            _cn = null;
            GPConnection.Shutdown();
        }

        /// <summary>
        ///     Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        ///     Handles the Click event of the btnImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnImport_Click(object sender, EventArgs e) {
            #region Maps

            // Each section counts top-level nodes, not checked items. For GP and extender sources
            // one step covers a whole product or extender type.
            progressBar1.Maximum = treeImport.Nodes[0].Nodes.Count;
            foreach (TreeNode node in treeImport.Nodes[0].Nodes) {
                progressBar1.Increment(1);
                if (node.Checked) {
                    var map = node.Tag as Map;
                    map.MapImportPropertyNeeded += map_MapPropertyNeeded;
                    // The handler is attached here so that Import can ask the form for
                    // organisation and intercompany values while it runs.
                    map.Import(_connection, (short)Globals.LanguageId, (string)Globals.UserId, (DateTime)Globals.UserDate);
                }
            }

            #endregion

            #region Constants

            // Value is clamped to Maximum, so dropping Maximum to 0 first resets the bar before
            // the next section. For example, after 3 maps Value is 3; Maximum 0 pulls it to 0;
            // Maximum 5 then lets the constants count 1 to 5.
            progressBar1.Maximum = 0;
            progressBar1.Maximum = treeImport.Nodes[1].Nodes.Count;
            foreach (TreeNode node in treeImport.Nodes[1].Nodes) {
                progressBar1.Increment(1);
                if (node.Checked) {
                    var constant = node.Tag as MapConstant;
                    SaveConstant(constant);
                }
            }

            #endregion
            #region Crm DataSource

            // The organisation is resolved once per organisation node, not once per data source. A
            // user choice made for an unknown organisation then applies to every checked source
            // under it. The list is fetched only when CRM entries exist.
            if (treeImport.Nodes[2].Nodes.Count != 0) {
                //get Organisations
                _genericDataSet = _crmHelper.GetOrganisations();
                foreach (TreeNode organisationNode in treeImport.Nodes[2].Nodes) {
                    string org = string.Empty;

                    if (OrganisationExist(organisationNode.Text)) {
                        org = organisationNode.Text.Trim();
                    }
                    else {
                        var sc = new FormSetOrganisation();
                        DataRow dr = sc.GetValidOrganisation(organisationNode.Text.Trim(), _genericDataSet.Tables[0]);
                        if (dr == null) {
                            continue;
                        }
                        // Every source in this group is saved under this organisation, replacing
                        // the name read from the file.
                        org = dr["Organization"].ToString();
                    }

                    foreach (TreeNode node in organisationNode.Nodes) {
                        if (node.Checked) {
                            var datasource = node.Tag as MsCrmRealTimeDataSource;
                            // The name on the deserialised object itself is overwritten, so the
                            // saved record uses the resolved organisation.
                            datasource.OrganisationName = org;
                            SaveCrmPluginDataSource(datasource);
                        }
                    }
                }
            }

            #endregion

            #region Gp DataSource

            progressBar1.Maximum = 0;
            progressBar1.Maximum = treeImport.Nodes[3].Nodes.Count;
            foreach (TreeNode productNode in treeImport.Nodes[3].Nodes) {
                progressBar1.Increment(1);
                foreach (TreeNode seriesNode in productNode.Nodes) {
                    foreach (TreeNode node in seriesNode.Nodes) {
                        if (node.Checked) {
                            var datasource = node.Tag as MsGpRealTimeDataSource;
                            SaveGPDataSource(datasource);
                        }
                    }
                }
            }

            #endregion

            #region Extender DataSource

            progressBar1.Maximum = 0;
            progressBar1.Maximum = treeImport.Nodes[4].Nodes.Count;
            foreach (TreeNode extenderNode in treeImport.Nodes[4].Nodes) {
                progressBar1.Increment(1);
                foreach (TreeNode node in extenderNode.Nodes) {
                    if (node.Checked) {
                        var datasource = node.Tag as ExtenderRealTimeDataSource;
                        SaveExtenderDataSource(datasource);
                    }
                }
            }

            #endregion

            #region reset

            // remove all data in the tree
            for (int i = 0; i < 5; i++) {
                treeImport.Nodes[i].Nodes.Clear();
                treeImport.Nodes[i].Checked = false;
                treeImport.Nodes[i].Collapse();
            }

            // Setting Maximum to 0 also returns Value to 0, so the bar starts empty for the next
            // import.
            progressBar1.Maximum = 0;

            #endregion
        }

        /// <summary>
        ///     Handles the MapPropertyNeeded event of the map control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MapImportPropertyNeededEventArgs"/> instance.</param>
        private void map_MapPropertyNeeded(object sender, MapImportPropertyNeededEventArgs e) {
            // The property names compared here must match the names the map raises exactly,
            // including their spelling.
            if (e.Property.Name == "Orginisation") {
                // The organisation list is loaded only when no list has been marked as fetched.
                if (!_fetchedOrgs) {
                    _genericDataSet = _crmHelper.GetOrganisations();
                }

                DataRow dr = null;
                if (!OrganisationExist(e.PropertyNeededValue.ToString())) {
                    var sc = new FormSetOrganisation();
                    dr = sc.GetValidOrganisation(e.PropertyNeededValue.ToString(), _genericDataSet.Tables[0]);
                    // When no organisation is returned, PropertyNeededValue keeps the value it was
                    // raised with.
                    if (dr != null) {
                        e.PropertyNeededValue = dr["Organization"].ToString();
                    }
                }
            }
            else if (e.Property.Name == "InterCompanies") {
                // Imported intercompany lists are replaced with an empty list.
                e.PropertyNeededValue = new List<InterCompany>();
            }
            else if (e.Property.Name == "InterCompanyID") {
                // Maps are tied to the company the client is logged into, whatever company the
                // file named.
                e.PropertyNeededValue = Globals.IntercompanyId.Value;
            }
        }

        /// <summary>
        ///     Determines whether the specified organisation exist on query.
        /// </summary>
        /// <param name="org">
        ///     The org.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the organisation exist; otherwise, <c>false</c>.
        /// </returns>
        private bool OrganisationExist(string org) {
            try {
                // Single quotes are doubled for the DataTable.Select filter syntax. For example
                // O'Neil becomes 'O''Neil'. The name is trimmed, so surrounding spaces never
                // affect the match.
                DataRow[] rows = _genericDataSet.Tables[0].Select("Organization = '" + org.Trim().Replace("'", "''") +
                                                                  "'");
                if (rows != null && rows.Length > 0) {
                    return true;
                }
                return false;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        ///     Saves the crm plugin data source.
        /// </summary>
        /// <param name="crmDataSource">
        ///     The crm datasource.
        /// </param>
        private void SaveCrmPluginDataSource(MsCrmRealTimeDataSource crmDataSource) {
            crmDataSource.Connection = _connection;
            crmDataSource.MessageHelper = _message;
            // Every saved data source takes the client's current language, not one from the file.
            crmDataSource.LanguageID = (short)Globals.LanguageId;
            crmDataSource.Save();
        }

        /// <summary>
        ///     Saves the gp data source.
        /// </summary>
        /// <param name="gpDatSource">
        ///     The Dynamics GP datasource.
        /// </param>
        private void SaveGPDataSource(MsGpRealTimeDataSource gpDatSource) {
            gpDatSource.Connection = _connection;
            gpDatSource.MessageHelper = _message;
            gpDatSource.LanguageID = (short)Globals.LanguageId;
            gpDatSource.Save();
        }

        /// <summary>
        ///     Saves the extender data source.
        /// </summary>
        /// <param name="extenderDatSource">
        ///     The extender datasource.
        /// </param>
        private void SaveExtenderDataSource(ExtenderRealTimeDataSource extenderDatSource) {
            extenderDatSource.Connection = _connection;
            extenderDatSource.MessageHelper = _message;
            extenderDatSource.LanguageID = (short)Globals.LanguageId;
            extenderDatSource.Save();
        }

        /// <summary>
        ///     Saves the constant.
        /// </summary>
        /// <param name="constant">
        ///     The constant.
        /// </param>
        private void SaveConstant(MapConstant constant) {
            // Constants take the connection and message helper here rather than through Connection
            // and MessageHelper as the data sources do.
            constant.CurrentGPConnection = _connection;
            constant.MessageHandler = _message;
            constant.Save();
        }

        /// <summary>
        /// Handles the AfterCheck event of the treeImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeViewEventArgs"/> instance containing the event data.</param>
        private void treeImport_AfterCheck(object sender, TreeViewEventArgs e) {
            foreach (TreeNode node in e.Node.Nodes) {
                // Setting Checked on a child raises AfterCheck for that child too. Checking a root
                // or group node therefore checks or unchecks its whole subtree.
                node.Checked = e.Node.Checked;
            }
        }
    }
} // lanleRa.PelroTec.UI
