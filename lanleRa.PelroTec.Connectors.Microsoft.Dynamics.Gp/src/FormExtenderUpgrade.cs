/*
 * Lists every saved map whose data source or destination type matches one of six connector type
 * names, and rewrites those maps to a new layout. The maps load once when the form opens and are
 * kept in _maps, which the tree list shows and the background worker later walks. Clicking Upgrade
 * starts a BackgroundWorker. For each map it changes the data source's type and table, renames
 * destination node types and lines, and reshapes numbered value parameters into row and column
 * parameters. It then saves the map, runs its finalization hooks and advances the progress bar by
 * one step. While the worker is running, the form refuses to close.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Windows Forms dialog whose designer layout lives in InitializeComponent. Its behaviour comes
    /// from the Load, ItemClick, FormClosing and worker event handlers below.
    /// </summary>
    public class FormExtenderUpgrade : PelroTecXtraForm
    {
        /// <summary>
        /// Null until the first Upgrade click; each click replaces it with a new worker.
        /// FormClosing reads it to decide whether closing is allowed.
        /// </summary>
        private BackgroundWorker _worker;
        private bool _reportPercentage;
        private string _currentMapId;
        /// <summary>
        /// Starts empty so the progress maximum is zero if nothing loads. It is filled once by
        /// LoadMaps and then shared by the UI thread and the worker thread.
        /// </summary>
        private IList<Map> _maps = new List<Map>();

        /// <summary>
        /// Full type names compared as text against the stored DataSourceType and DestinationType
        /// columns in LoadMaps, so they must match the persisted values exactly.
        /// </summary>
        private const string DS_BULK = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderBulkDataSource";
        private const string DS_CHANGE = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderChangeDataSource";
        private const string DS_REALTIME = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.ExtenderRealTimeDataSourceAssociation";
        private const string DEST_GP = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpDestination";
        private const string DEST_GP_FILE = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpFileDestination";
        private const string DEST_GP_QUEUE = "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpMessageQueueDestination";

        private IContainer components;
        private DevExpress.XtraTreeList.TreeList tlMaps;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcMap;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDataSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDestination;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnUpgrade;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.Utils.ImageCollection imgCollection;

        public FormExtenderUpgrade()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form is first shown, so the list reflects the maps at that moment and
        /// is not refreshed after an upgrade.
        /// </summary>
        private void FormExtenderUpgrade_Load(object sender, EventArgs e)
        {
            LoadMaps();
        }

        private void LoadMaps()
        {
            // A map qualifies if either side matches, so a map whose destination matches can have
            // any data source type. The type checks in _worker_DoWork decide which rewrite steps
            // actually apply.
            _maps = EntityBase.GetByQuery<Map>(string.Format("from Map where DataSourceType='{0}' or DataSourceType='{1}' or DataSourceType='{2}' or DestinationType='{3}' or DestinationType='{4}' or DestinationType='{5}'",
                DS_BULK, DS_CHANGE, DS_REALTIME, DEST_GP, DEST_GP_FILE, DEST_GP_QUEUE));

            foreach (var map in _maps)
            {
                // Values are given in column order: Map, Data Source, Destination. A null parent
                // makes each map a root node.
                tlMaps.AppendNode(new object[] { map.Id, map.DataSource.GetEntityFriendlyName(), map.Destination.GetEntityFriendlyName() }, null);
            }
        }

        private void btnUpgrade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InitializeWorker();
        }

        private Map GetMap(string mapId)
        {
            // First throws InvalidOperationException when no loaded map has that id, rather than
            // returning null.
            return _maps.First(x => x.Id == mapId);
        }

        private void InitializeWorker()
        {
            // The button stays disabled until RunWorkerCompleted, so a second run cannot start
            // over the same maps. The maximum equals the map count because DoWork reports exactly
            // once per map. For example, 12 maps give 12 increments, which fill the bar.
            btnUpgrade.Enabled = false;
            progressBarControl1.Position = 0;
            progressBarControl1.Properties.Minimum = 0;
            progressBarControl1.Properties.Maximum = _maps.Count;
            _worker = new BackgroundWorker();
            // There is no cancel path. FormClosing compensates by blocking the close while the
            // worker is busy.
            _worker.WorkerSupportsCancellation = false;
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += _worker_DoWork;
            _worker.ProgressChanged += _worker_ProgressChanged;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Raised on the UI thread after DoWork returns, which makes re-enabling the button here
        /// safe.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnUpgrade.Enabled = true;
            if (e.Error != null)
            {
                MessageHelper.Show("Extender Upgrade did not complete: " + e.Error.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            MessageHelper.Show("Extender Upgrade completed. Please run system maintenance again before opening any maps.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Ignores the percentage passed to ReportProgress and always steps by one, because
            // Maximum was set to the map count.
            progressBarControl1.Increment(1);
        }

        /// <summary>
        /// Runs on the worker thread and touches only entities, never controls. For each map it
        /// applies data source changes, then destination changes, then saves, finalizes and reports
        /// progress, in that fixed order.
        /// </summary>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var map in _maps)
            {
                //Datasource changes
                if (map.DataSource is ExtenderBulkDataSource)
                {
                    var dataSource = (map.DataSource as ExtenderBulkDataSource);
                    // The two checks cannot chain, because the first writes 2, which the second
                    // does not test. Any other value is left unchanged, and the bulk source's
                    // table and query are not touched.
                    if (dataSource.ExtenderType == 26)
                    {
                        dataSource.ExtenderType = 2;
                    }
                    if (dataSource.ExtenderType == 36)
                    {
                        dataSource.ExtenderType = 1;
                    }
                }

                if (map.DataSource is ExtenderChangeDataSource)
                {
                    var dataSource = (map.DataSource as ExtenderChangeDataSource);
                    // Accepting both the old and the new value means a map already on 2 or 1 still
                    // gets its table name set. This makes a re-run harmless for these fields.
                    if (dataSource.ExtenderType == 26 || dataSource.ExtenderType == 2)
                    {
                        dataSource.ExtenderType = 2;
                        dataSource.TablePhysicalName = "EXT01200";
                    }
                    if (dataSource.ExtenderType == 36 || dataSource.ExtenderType == 1)
                    {
                        dataSource.ExtenderType = 1;
                        dataSource.TablePhysicalName = "EXT01100";
                    }
                    // Must come after the type and table are set, because the default query is
                    // rebuilt from the updated properties.
                    dataSource.QueryText = dataSource.HandleDefaultQueryString();
                }

                if (map.DataSource is ExtenderRealTimeDataSourceAssociation)
                {
                    // The association wraps a separate real-time source, so that inner object is
                    // changed, re-registered and saved on its own here, apart from map.Save below.
                    var dataSource = ((map.DataSource as ExtenderRealTimeDataSourceAssociation).RealTimeDataSource as ExtenderRealTimeDataSource);
                    if (dataSource.ExtenderType == 26 || dataSource.ExtenderType == 2)
                    {
                        dataSource.ExtenderType = 2;
                        dataSource.TablePhysicalName = "EXT01200";
                    }
                    if (dataSource.ExtenderType == 36 || dataSource.ExtenderType == 1)
                    {
                        dataSource.ExtenderType = 1;
                        dataSource.TablePhysicalName = "EXT01100";
                    }
                    dataSource.QueryText = dataSource.HandleDefaultQueryString();
                    dataSource.HandleRegister(true);
                    dataSource.Save();
                }

                //Destination changes
                if (map.Destination is MsGpDestinationBase)
                {
                    var destination = (map.Destination as MsGpDestinationBase);
                    // At most one rename applies, because the two names differ and each branch
                    // writes a name the other does not test.
                    if (destination.NodeTypeName == "ExtenderDetailFormType")
                    {
                        destination.NodeTypeName = "ExtenderFormType";
                        destination.NodeType = 6326;
                    }
                    if (destination.NodeTypeName == "ExtenderDetailWindowType")
                    {
                        destination.NodeTypeName = "ExtenderWindowType";
                        destination.NodeType = 6328;
                    }

                    // A single line can pass through several of the following blocks in turn. The
                    // parameter blocks test the old technical name, so they must run before the
                    // rename blocks at the end strip "Detail".
                    foreach (var mapLine in map.Lines)
                    {
                        //The detail line has parameters from 1-20 so it has to be split now
                        if (mapLine.TechnicalName.Contains("taExtenderFormLineAddUpdate") || mapLine.TechnicalName.Contains("taExtenderDetailFormLineAddUpdate"))
                        {
                            // Removals are collected first and applied after the loop, so the
                            // parameter collection is not changed while it is being enumerated.
                            IList<MapLineParameter> removeParameters = new List<MapLineParameter>();

                            foreach (var parameter in mapLine.Parameters)
                            {
                                if (parameter.TechnicalName.Contains("Field_Value_") && !parameter.TechnicalName.Contains("Field_Value_Row_"))
                                {
                                    // The number is the text after the last underscore, for
                                    // example "Field_Value_7" gives 7. Convert.ToInt16 throws
                                    // FormatException if that suffix is not numeric.
                                    var number = Convert.ToInt16(parameter.TechnicalName.Substring(parameter.TechnicalName.LastIndexOf("_", StringComparison.Ordinal) + 1));
                                    // Values 11 to 20 are dropped. Values 1 to 5 become row 1, and
                                    // values 6 to 10 become row 2 with the column reduced by 5.
                                    if (number > 10)
                                    {
                                        removeParameters.Add(parameter);
                                    }
                                    else if (number < 6)
                                    {
                                        parameter.Name = "Field Value Row 1 Column " + parameter.TechnicalName.Substring(parameter.TechnicalName.LastIndexOf("_", StringComparison.Ordinal) + 1);
                                        parameter.TechnicalName = parameter.TechnicalName.Replace("Field_Value_", "Field_Value_Row_1_Column_");
                                    }
                                    else
                                    {
                                        // For example, Field_Value_8 gives remainder 3, so the
                                        // parameter becomes "Field_Value_Row_2_Column_3" with name
                                        // "Field Value Row 2 Column 3".
                                        var remainder = (number - 5).ToString();
                                        parameter.Name = "Field Value Row 2 Column " + remainder;
                                        parameter.TechnicalName = "Field_Value_Row_2_Column_" + remainder;
                                    }
                                }
                            }

                            foreach (var parameter in removeParameters)
                            {
                                mapLine.Parameters.Remove(parameter);
                            }

                        }

                        if (mapLine.TechnicalName.Contains("taExtenderDetailWindowAddUpdate"))
                        {
                            IList<MapLineParameter> removeParameters = new List<MapLineParameter>();

                            // After this rename the technical name no longer contains
                            // "taExtenderDetailWindow", so the window rename block below skips
                            // this line.
                            mapLine.Sequence = 2;
                            mapLine.TechnicalName = "taExtenderWindowLineAddUpdate";
                            mapLine.Description = "Extender Window Line Add Update";
                            foreach (var parameter in mapLine.Parameters)
                            {
                                if (parameter.TechnicalName.Contains("FieldValue"))
                                {
                                    // These names have no underscore before the digits, so the
                                    // number is read from the first digit onward. For example,
                                    // "FieldValue12" gives 12 and is removed, while "FieldValue4"
                                    // becomes "Field_Value_Row_1_Column_4".
                                    var number = Convert.ToInt16(parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOfAny("0123456789".ToCharArray())));
                                    if (number > 10)
                                    {
                                        removeParameters.Add(parameter);
                                    }
                                    else if (number < 6)
                                    {
                                        parameter.Name = "Field Value Row 1 Column " + parameter.TechnicalName.Substring(parameter.TechnicalName.IndexOfAny("0123456789".ToCharArray()));
                                        parameter.TechnicalName = parameter.TechnicalName.Replace("FieldValue", "Field_Value_Row_1_Column_");
                                    }
                                    else
                                    {
                                        var remainder = (number - 5).ToString();
                                        parameter.Name = "Field Value Row 2 Column " + remainder;
                                        parameter.TechnicalName = "Field_Value_Row_2_Column_" + remainder;

                                    }
                                }
                            }

                            foreach (var parameter in removeParameters)
                            {
                                mapLine.Parameters.Remove(parameter);
                            }
                        }

                        if (mapLine.TechnicalName.Contains("taExtenderDetailFormSetValue") || mapLine.TechnicalName.Contains("taExtenderDetailWindowSetValue"))
                        {
                            IList<MapLineParameter> removeParameters = new List<MapLineParameter>();

                            foreach (var parameter in mapLine.Parameters)
                            {
                                // The match is exact, so only a parameter whose technical name is
                                // exactly "LineItem" is removed.
                                if (parameter.TechnicalName == "LineItem")
                                {
                                    removeParameters.Add(parameter);
                                }
                            }

                            foreach (var parameter in removeParameters)
                            {
                                mapLine.Parameters.Remove(parameter);
                            }
                        }

                        if (mapLine.TechnicalName.Contains("taExtenderDetailForm"))
                        {
                            // Every "Detail" is removed, then anything from the first underscore
                            // onward. For example, "taExtenderDetailFormSetValue_2" becomes
                            // "taExtenderFormSetValue". The description loses "Detail " including
                            // its trailing space.
                            mapLine.TechnicalName = mapLine.TechnicalName.Replace("Detail", string.Empty);
                            var underscore = mapLine.TechnicalName.IndexOf("_");
                            if (underscore != -1)
                            {
                                mapLine.TechnicalName = mapLine.TechnicalName.Substring(0, underscore);
                            }
                            mapLine.Description = mapLine.Description.Replace("Detail ", string.Empty);
                        }
                        else if (mapLine.TechnicalName.Contains("taExtenderDetailWindow"))
                        {
                            mapLine.TechnicalName = mapLine.TechnicalName.Replace("Detail", string.Empty);
                            var underscore = mapLine.TechnicalName.IndexOf("_");
                            if (underscore != -1)
                            {
                                mapLine.TechnicalName = mapLine.TechnicalName.Substring(0, underscore);
                            }
                            mapLine.Description = mapLine.Description.Replace("Detail ", string.Empty);
                        }
                    }
                }

                // Saving happens before the finalization hooks run, so they see the persisted map.
                map.Save();
                map.DataSource.HandleFinalization(DataSourceBase.FinalizationEvent.References);
                map.Destination.HandleFinalization(DestinationBase.FinalizationEvent.LockMap);
                // The argument is ignored by _worker_ProgressChanged, and each call simply marks
                // one more finished map.
                _worker.ReportProgress(1);
            }
        }

        /// <summary>
        /// Closing is always allowed before any run and after a run completes. It is refused, with
        /// a warning, only while IsBusy is true.
        /// </summary>
        private void FormExtenderUpgrade_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (_worker == null)
            {
                return;
            }

            if (_worker.IsBusy)
            {
                MessageHelper.Show("The upgrade process is running, please wait for it to complete before closing the window.", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
            e.Cancel = _worker.IsBusy;
        }

        /// <summary>
        /// Releases the designer component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree list, toolbar, image list and progress bar. It wires Load to LoadMaps,
        /// the Upgrade click to InitializeWorker, and FormClosing to the busy check. The tree list
        /// columns Map, Data Source and Destination are declared in the same order as the values
        /// appended in LoadMaps. The button's image index 13 selects the image keyed
        /// "DatabaseUpArrow16.png".
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormExtenderUpgrade));
            tlMaps = new DevExpress.XtraTreeList.TreeList();
            tlcMap = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            tlcDataSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            tlcDestination = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            barManager1 = new DevExpress.XtraBars.BarManager();
            bar1 = new DevExpress.XtraBars.Bar();
            btnUpgrade = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imgCollection = new DevExpress.Utils.ImageCollection();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((ISupportInitialize)tlMaps).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)imgCollection).BeginInit();
            ((ISupportInitialize)progressBarControl1.Properties).BeginInit();
            SuspendLayout();
            // 
            // tlMaps
            // 
            tlMaps.Columns.AddRange(new[] { tlcMap, tlcDataSource, tlcDestination });
            tlMaps.Location = new System.Drawing.Point(12, 48);
            tlMaps.Name = "tlMaps";
            tlMaps.OptionsView.EnableAppearanceEvenRow = true;
            tlMaps.OptionsView.ShowButtons = false;
            tlMaps.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            tlMaps.OptionsView.ShowFocusedFrame = false;
            tlMaps.OptionsView.ShowIndicator = false;
            tlMaps.OptionsView.ShowRoot = false;
            tlMaps.Size = new System.Drawing.Size(520, 340);
            tlMaps.TabIndex = 0;
            // 
            // tlcMap
            // 
            tlcMap.Caption = "Map";
            tlcMap.FieldName = "Map";
            tlcMap.Name = "tlcMap";
            tlcMap.OptionsColumn.ReadOnly = true;
            tlcMap.Visible = true;
            tlcMap.VisibleIndex = 0;
            // 
            // tlcDataSource
            // 
            tlcDataSource.Caption = "Data Source";
            tlcDataSource.FieldName = "Data Source";
            tlcDataSource.Name = "tlcDataSource";
            tlcDataSource.OptionsColumn.ReadOnly = true;
            tlcDataSource.Visible = true;
            tlcDataSource.VisibleIndex = 1;
            // 
            // tlcDestination
            // 
            tlcDestination.Caption = "Destination";
            tlcDestination.FieldName = "Destination";
            tlcDestination.Name = "tlcDestination";
            tlcDestination.OptionsColumn.ReadOnly = true;
            tlcDestination.Visible = true;
            tlcDestination.VisibleIndex = 2;
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.Bars.AddRange(new[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imgCollection;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnUpgrade });
            barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[] { new DevExpress.XtraBars.LinkPersistInfo(btnUpgrade) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnUpgrade
            // 
            btnUpgrade.Caption = "Upgrade";
            btnUpgrade.Id = 0;
            btnUpgrade.ImageIndex = 13;
            btnUpgrade.Name = "btnUpgrade";
            btnUpgrade.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnUpgrade.ItemClick += btnUpgrade_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(544, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 419);
            barDockControlBottom.Size = new System.Drawing.Size(544, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Size = new System.Drawing.Size(0, 388);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(544, 31);
            barDockControlRight.Size = new System.Drawing.Size(0, 388);
            // 
            // imgCollection
            // 
            imgCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imgCollection.ImageStream");
            imgCollection.Images.SetKeyName(0, "Ribbon_Info_16x16.png");
            imgCollection.Images.SetKeyName(1, "CalculatorHandheld16.png");
            imgCollection.Images.SetKeyName(2, "Database24.png");
            imgCollection.Images.SetKeyName(3, "Node24.png");
            imgCollection.Images.SetKeyName(4, "policy-16x16x8b.gif");
            imgCollection.Images.SetKeyName(5, "Help16.png");
            imgCollection.Images.SetKeyName(6, "User Locked16.png");
            imgCollection.Images.SetKeyName(7, "User Locked (Yellow)16.png");
            imgCollection.Images.SetKeyName(8, "Database24_B.png");
            imgCollection.Images.SetKeyName(9, "Database24_G.png");
            imgCollection.Images.SetKeyName(10, "Database24_R.png");
            imgCollection.Images.SetKeyName(11, "Database24_Y.png");
            imgCollection.Images.SetKeyName(12, "contacts.png");
            imgCollection.Images.SetKeyName(13, "DatabaseUpArrow16.png");
            // 
            // progressBarControl1
            // 
            progressBarControl1.Location = new System.Drawing.Point(12, 394);
            progressBarControl1.MenuManager = barManager1;
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new System.Drawing.Size(520, 18);
            progressBarControl1.TabIndex = 5;
            // 
            // FormExtenderUpgrade
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(544, 419);
            Controls.Add(progressBarControl1);
            Controls.Add(tlMaps);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            HelpContextKey = 500030;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormExtenderUpgrade";
            Text = "Extender Upgrade";
            FormClosing += FormExtenderUpgrade_FormClosing;
            Load += FormExtenderUpgrade_Load;
            ((ISupportInitialize)tlMaps).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)imgCollection).EndInit();
            ((ISupportInitialize)progressBarControl1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
