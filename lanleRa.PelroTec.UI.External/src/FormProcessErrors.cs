/*
 * Lists every stored process-error record in a grid grouped by map id and then run number, and
 * lets the user open a run's detail window, delete selected records or re-run their saved rows.
 * BindGrid rebuilds the columns and the data from a SQL query every time it is called. The grid
 * events keep _selectedProcessError (one row) and _selectedProcessErrors (the multi-selection)
 * current for the toolbar actions. The grid layout lives in an XtraGridViewHelper whose serialised
 * text is kept in a user form-option entry keyed by IDENTIFIER: it is restored on load, written
 * back on focus loss and on closing, and removed by the reset menu item. Windows opened from here
 * hook form_FormClosed, so the grid reloads when they close.
 */
namespace lanleRa.PelroTec.UI.External
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;

    public class FormProcessErrors : PelroTecXtraForm
    {
        /// <summary>
        /// These names double as grid column FieldName values, so they must match the ProcessErrors
        /// property names the grid binds to; Id is also the key field handed to the layout helper.
        /// </summary>
        private const string COLUMN_ID = "Id";
        private const string COLUMN_MAPID = "MapId";
        private const string COLUMN_RUNNUMBER = "RunNumber";

        /// <summary>
        /// Raw query result from BindGrid; each item is an object[] whose slots follow the column
        /// order of the SELECT.
        /// </summary>
        private IList _errors;
        private XtraGridViewHelper _helper;
        /// <summary>
        /// The list bound as the grid DataSource; BindGrid replaces it on every call.
        /// </summary>
        private IList<ProcessErrors> _processErrorsLists;
        /// <summary>
        /// The single record the detail window opens for; set by focus change, double-click or the
        /// View button.
        /// </summary>
        private ProcessErrors _selectedProcessError;
        /// <summary>
        /// Snapshot of the selected data rows, rebuilt on every SelectionChanged; it stays null
        /// until the first selection change, which the re-run handler checks for.
        /// </summary>
        private List<ProcessErrors> _selectedProcessErrors;
        /// <summary>
        /// Column removed from a record's stored data table before that table is re-run.
        /// </summary>
        private const string ERROR_COLUMN = "EONERUNERRORS";
        /// <summary>
        /// Key of this grid's entry in UserOptions.FormOptionDetails.
        /// </summary>
        private const string IDENTIFIER = "ProcessErrorsGrid";
        private IContainer components;
        private BarButtonItem btnDelete;
        private BarDockControl barDockControlRight;
        private ImageList imageList1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnView;
        private BarButtonItem btnProcess;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControl1;
        private GridControl gridControl;
        private FocusFindGridView gridView;

        public ProcessErrors SelectedProcessError
        {
            get { return _selectedProcessError; }
            set { _selectedProcessError = value; }
        }


        public FormProcessErrors()
        {
            InitializeComponent();
        }


        private void FormProcessErrors_Load(object sender, EventArgs e)
        {
            LoadProcessErrors();
        }


        /// <summary>
        /// Builds the grid and then restores the saved layout. Grouping MapId before RunNumber
        /// makes map the outer group and run the inner one. A deserialised helper is pointed at the
        /// live view and the key field before LoadViewInfo applies the stored layout.
        /// </summary>
        public void LoadProcessErrors()
        {                       
            BindGrid();
            // Columns are sized while still ungrouped, straight after BindGrid has recreated them.
            gridView.BestFitColumns();
            gridView.Columns[COLUMN_MAPID].Group();
            gridView.Columns[COLUMN_RUNNUMBER].Group();

            try
            {
                // Reuses the existing option entry or creates one bound to UserOptions; a new
                // entry is added below so later saves write into the collection.
                var userOption = UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ?? UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ?? new UserFormOptionDetail { Identifier = IDENTIFIER, UserFormOption = UserOptions };

                if (!UserOptions.FormOptionDetails.Any(x => x.Identifier == IDENTIFIER))
                    UserOptions.FormOptionDetails.Add(userOption);

                // An empty DetailValue means no layout has been saved yet, so the default helper
                // is used.
                if (!string.IsNullOrEmpty(userOption.DetailValue))
                {
                    _helper = Deserialise<XtraGridViewHelper>(userOption.DetailValue);
                    _helper.View = gridView;
                    _helper.KeyFieldName = COLUMN_ID;
                    _helper.LoadViewInfo();
                }
                else
                {
                    _helper = new XtraGridViewHelper(gridView, COLUMN_ID);
                }
            }
            catch
            {
                // Any failure while restoring, such as saved text that no longer deserialises,
                // falls back to a fresh helper and the default layout.
                _helper = new XtraGridViewHelper(gridView, COLUMN_ID);
            }
        }


        /// <summary>
        /// Writes the current layout into the option entry, creating the entry if it is missing;
        /// exceptions are swallowed, so a failed save never stops the form from closing.
        /// </summary>
        private void FormProcessErrors_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                var userOption = UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ??
                          UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ?? new UserFormOptionDetail { Identifier = IDENTIFIER, UserFormOption = UserOptions };

                if (!UserOptions.FormOptionDetails.Any(x => x.Identifier == IDENTIFIER))
                    UserOptions.FormOptionDetails.Add(userOption);

                userOption.DetailValue = _helper.SaveViewInfo();
            }
            catch
            {
                // ignored
            }
        }


        /// <summary>
        /// Handler for the detail and progress windows opened from this form. BindGrid clears all
        /// columns, which drops grouping and summaries, so grouping is reapplied before
        /// LoadViewInfo restores the layout on top.
        /// </summary>
        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            BindGrid();
            gridView.BestFitColumns();
            gridView.Columns[COLUMN_MAPID].Group();
            gridView.Columns[COLUMN_MAPID].SummaryItem.SummaryType = SummaryItemType.Count;
            gridView.Columns[COLUMN_RUNNUMBER].Group();
            _helper.LoadViewInfo();
        }


        private void btnView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the first selected row handle is used, even when several rows are selected.
            if (gridView.GetSelectedRows().Count() == 0)
                return;
            var rowHandle = gridView.GetSelectedRows()[0];
            _selectedProcessError = gridView.GetRow(rowHandle) as ProcessErrors;
            OpenProcessErrors();
        }


        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteProcessError();
        }

        /// <summary>
        /// Asks for confirmation, then reloads each selected record by Id and deletes it; a record
        /// that can no longer be found is skipped. Choosing No returns without a rebuild, while a
        /// failure during deletion is swallowed and the grid is still rebuilt, so rows that were
        /// already deleted disappear.
        /// </summary>
        public void DeleteProcessError()
        {
            if (gridView.GetSelectedRows().Count() == 0)
                return;

            // The layout is taken here and LoadViewInfo is called after the rebuild, pairing the
            // two around BindGrid, which clears every column.
            _helper.SaveViewInfo();

            try
            {

                var result = MessageHelper.Show("Are you sure you would like to delete selected process errors?",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        foreach (var error in _selectedProcessErrors)
                        {
                            var delectedError = EntityBase.Get(typeof(ProcessErrors), error.Id) as ProcessErrors;
                            if (delectedError != null)
                                delectedError.Delete();
                        }
                        break;
                    case DialogResult.No:
                        return;
                }
            }
            catch
            {

            }

            BindGrid();
            _helper.LoadViewInfo();
        }


        /// <summary>
        /// Re-runs each selected record through one shared progress window. The first record
        /// creates the window; each later one is added as a further map run with its run number.
        /// For example, three records for maps A, A and B give one window with A's table plus two
        /// added runs. Each record is deleted as soon as its data has been handed over.
        /// </summary>
        private void btnProcess_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_selectedProcessErrors == null)
                return;

            if (!_selectedProcessErrors.Any())
                return;

            if (MessageHelper.Show("Are you sure you want to re-run these errors?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
                return;

            FormProgressMulti frmProgressMulti = null;
            foreach (var error in _selectedProcessErrors)
            {
                try
                {
                    // Only checks that the map loads; if it fails, the message is shown and the
                    // whole loop stops, leaving records handled earlier already queued and
                    // deleted.
                    Map.Get(error.MapId, Map.SecurityCheck.None, false, Map.MapRunType.Import);
                }
                catch (Exception ex)
                {
                    MessageHelper.Show(21, MessageBoxButtons.OK, MessageBoxIcon.Error, true,
                                        ex.Message);
                    return;
                }

                try
                {
                    // Finds the tenant by server name, technical name and map id; each value has
                    // its single quotes doubled before it is placed inside the quoted HQL
                    // literals.
                    TenantBase tenant =
                        EntityBase.GetFirstByQuery<TenantBase>(string.Format(
                            "from TenantBase where ServerName = '{0}' and TechnicalName = '{1}' and MapId = '{2}'",
                            EscapeQueryValue(error.TenantServerName), EscapeQueryValue(error.TenantTechnicalName), EscapeQueryValue(error.MapId)));

                    // The stored XML is read back into a DataSet, and its first table holds the
                    // rows to re-run.
                    var reader = new StringReader(error.DataTableXml);
                    var ds = new DataSet();
                    ds.ReadXml(reader);

                    var dataTable = ds.Tables[0];

                    if (dataTable.Columns.Contains(ERROR_COLUMN))
                    {
                        dataTable.Columns.Remove(ERROR_COLUMN);
                    }

                    if (frmProgressMulti == null)
                    {
                        frmProgressMulti = new FormProgressMulti(error.MapId, ds.Tables[0], tenant, false, this);
                        // Hooked once, on the first record only, so the grid reloads when the
                        // shared progress window closes.
                        frmProgressMulti.FormClosed += form_FormClosed;
                    }
                    else
                        frmProgressMulti.AddMapRun(error.MapId, ds.Tables[0], tenant, error.RunNumber);

                    // delete the process error
                    error.Delete();
                }
                catch (Exception ex)
                {
                    // A failure on one record is reported and the loop moves on to the next
                    // record; that record is not deleted.
                    MessageHelper.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only double-clicks open the detail window; single clicks fall through to the grid's
            // normal selection handling.
            if (e.Clicks < 2)
                return;

            var view = sender as GridView;
            if (view == null)
                return;

            var hitView = view.CalcHitInfo(e.Location);
            // Double-clicks on group rows, headers or empty space are ignored; only a data cell
            // opens the detail window.
            if (hitView.HitTest != GridHitTest.RowCell)
                return;

            _selectedProcessError = gridView.GetRow(hitView.RowHandle) as ProcessErrors;
            OpenProcessErrors();
        }


        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The as cast leaves null whenever the focused row is not a ProcessErrors record,
            // which OpenProcessErrors treats as nothing to open.
            _selectedProcessError = gridView.GetRow(e.FocusedRowHandle) as ProcessErrors;
        }


        private void gridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // need to save selected grid rows
            _selectedProcessErrors = new List<ProcessErrors>();
            foreach (var row in gridView.GetSelectedRows())
            {
                // Negative row handles are XtraGrid group rows and carry no record, so they are
                // skipped.
                if (row < 0)
                    continue;

                var item = gridView.GetRow(row) as ProcessErrors;
                _selectedProcessErrors.Add(item);
            }
        }

        /// <summary>
        /// Saves the layout whenever the grid loses focus. When no option entry exists, as after a
        /// reset, one is created only if the grid has at least one grouped column; BindGrid alone
        /// leaves none, so the default state is not written straight back.
        /// </summary>
        private void gridView_LostFocus(object sender, EventArgs e)
        {
            try
            {
                var detail = _helper.SaveViewInfo();

                var userOption = UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ??
                                 UserOptions.FormOptionDetails.FirstOrDefault(x => x.Identifier == IDENTIFIER) ??
                                 new UserFormOptionDetail { Identifier = IDENTIFIER, UserFormOption = UserOptions };

                if (!UserOptions.FormOptionDetails.Any(x => x.Identifier == IDENTIFIER))
                {
                    if (gridView.SortInfo.GroupCount == 0)
                        return;

                    UserOptions.FormOptionDetails.Add(userOption);
                }

                userOption.DetailValue = detail;
            }
            catch
            {
                // ignored
            }
        }


        private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // No item is added when the grid supplies no menu for the area clicked.
            if (e.Menu == null)
                return;

            var resetGrid = new DevExpress.Utils.Menu.DXMenuItem("Reset Grid to Default", item_Click);
            e.Menu.Items.Add(resetGrid);
        }


        /// <summary>
        /// Removes the stored layout entry and rebuilds the grid with the default column order.
        /// BindGrid does not regroup, and with the entry gone the next LoadProcessErrors starts
        /// from a fresh helper.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            _helper.SaveViewInfo();

            if (UserOptions.FormOptionDetails.Any(x => x.Identifier == IDENTIFIER))
            {
                var userOption = UserOptions.FormOptionDetails.First(x => x.Identifier == IDENTIFIER);
                UserOptions.FormOptionDetails.Remove(userOption);
            }
            BindGrid();
        }


        /// <summary>
        /// The MapId count summary is shown only on level 0 groups (maps) and hidden on the nested
        /// run-number groups.
        /// </summary>
        private void gridView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
        {
            if (e.GroupLevel != 0)
                e.Exists = false;
        }

        #region Methods

        /// <summary>
        /// Clears the columns, reloads every ProcessErrors row through raw SQL and maps each row by
        /// position, so slots 0 to 9 must follow the SELECT order. A row ("M1", "3", …) becomes
        /// MapId "M1" and RunNumber 3. A null number or date, an unknown RunType name or a
        /// malformed id makes a conversion throw, and that aborts the whole load.
        /// </summary>
        private void BindGrid()
        {
            gridView.Columns.Clear();
            _processErrorsLists = new List<ProcessErrors>();

            _errors =
                EntityBase.ReturnSQLResults(
                    "Select [MapId],[RunNumber],[TenantServerName],[TenantTechnicalName],[RunDate],[RunUser],[RunType],[ErrorCount], [ProcessErrorsId],[DataTableXml] From ProcessErrors");
            foreach (object[] item in _errors)
            {
                var errors = new ProcessErrors
                {
                    MapId = item[0].ToString(),
                    RunNumber = Convert.ToInt32(item[1]),
                    TenantServerName = item[2].ToString(),
                    TenantTechnicalName = item[3].ToString(),
                    RunDate = Convert.ToDateTime(item[4]),
                    RunUser = item[5].ToString(),
                    RunType = (Map.MapRunType) Enum.Parse(typeof (Map.MapRunType), item[6].ToString()),
                    ErrorCount = Convert.ToInt32(item[7]),
                    Id = new Guid(item[8].ToString()),
                    DataTableXml = item[9].ToString()
                };

                _processErrorsLists.Add(errors);
            }


            // Columns are built by hand because AutoPopulateColumns is off; each one is read-only.
            var mapId = new GridColumn
            {
                FieldName = COLUMN_MAPID,
                Name = COLUMN_MAPID,
                Caption = "Map Id",
                VisibleIndex = 0
            };
            mapId.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(mapId);

            var runNumber = new GridColumn
            {
                FieldName = COLUMN_RUNNUMBER,
                Name = COLUMN_RUNNUMBER,
                Caption = "Run Number",
                VisibleIndex = 1
            };
            runNumber.AppearanceHeader.Options.UseTextOptions = true;
            runNumber.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            runNumber.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(runNumber);

            var serverName = new GridColumn
            {
                FieldName = "TenantServerName",
                Name = "TenantServerName",
                Caption = "Tenant Server Name",
                VisibleIndex = 2
            };
            serverName.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(serverName);

            var tenantName = new GridColumn
            {
                FieldName = "TenantTechnicalName",
                Name = "TenantTechnicalName",
                Caption = "Tenant Name",
                VisibleIndex = 3
            };
            tenantName.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(tenantName);

            var runDate = new GridColumn
            {
                FieldName = "RunDate",
                Name = "RunDate",
                Caption = "Run Date",
                VisibleIndex = 4
            };
            runDate.OptionsColumn.AllowEdit = false;
            runDate.DisplayFormat.FormatType = FormatType.DateTime;
            // en-US shows the month before the day; every other culture shows the day first.
            runDate.DisplayFormat.FormatString = Setup.Instance.Culture == "en-US" ? "MMM dd yyyy HH:mm:ss" : "dd MMM yyyy HH:mm:ss";
            gridView.Columns.Add(runDate);

            var runUser = new GridColumn
            {
                FieldName = "RunUser",
                Name = "RunUser",
                Caption = "Run User",
                VisibleIndex = 5
            };
            runUser.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(runUser);

            var runType = new GridColumn
            {
                FieldName = "RunType",
                Name = "RunType",
                Caption = "Run Type",
                VisibleIndex = 6
            };
            runType.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(runType);

            var errorCount = new GridColumn
            {
                FieldName = "ErrorCount",
                Name = "ErrorCount",
                Caption = "Error Count",
                VisibleIndex = 7
            };
            errorCount.AppearanceHeader.Options.UseTextOptions = true;
            errorCount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            errorCount.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(errorCount);

            // Id and DataTableXml are added but hidden; Id is the key field passed to the layout
            // helper.
            var error = new GridColumn
            {
                FieldName = COLUMN_ID,
                Name = COLUMN_ID,
                Caption = COLUMN_ID
            };
            error.Visible = false;
            error.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(error);

            var dataTableXml = new GridColumn
            {
                FieldName = "DataTableXml",
                Name = "DataTableXml",
                Caption = "DataTableXml"
            };
            dataTableXml.Visible = false;
            dataTableXml.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(dataTableXml);

            // The DataSource is assigned after the columns exist, so every hand-built column binds
            // by its FieldName.
            gridControl.DataSource = _processErrorsLists;



            try
            {
                // Focus moves to the find box only after the current message finishes; BeginInvoke
                // throws before the window handle exists, and that case is ignored.
                BeginInvoke(new MethodInvoker(gridView.FocusFindEdit));
            }
            catch
            {
                // ignored
            }
        }


        /// <summary>
        /// Reads a layout saved through DataContractSerializer. The helper and its nested row and
        /// column info types are declared as known types so the stored object graph resolves. The
        /// text is turned into bytes as UTF-8 before it is read.
        /// </summary>
        public static T Deserialise<T>(string xmlString)
        {
            var knownTypes = new List<Type>
                                            {
                                                typeof(XtraGridViewHelper), 
                                                typeof(XtraGridViewHelper.RowInfo), 
                                                typeof(XtraGridViewHelper.ColumnInfo)
                                            };
            var serializer = new DataContractSerializer(typeof(T), knownTypes);
            using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
                return (T)serializer.ReadObject(memStream);
        }


        private static string EscapeQueryValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal, so a'b
            // becomes a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }


        private static Form IsFormAlreadyOpen(Type FormType)
        {
            // Matches the exact runtime type only, so a form derived from that type is not treated
            // as the same window.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(openForm => openForm.GetType() == FormType);
        }


        /// <summary>
        /// Opens the per-run detail window, which is a different class with the same name, always
        /// as an Import run. Only one such window is kept: if one is open, it is brought forward
        /// even when it shows another run.
        /// </summary>
        public void OpenProcessErrors()
        {
            if (_selectedProcessError == null)
                return;

            var openProcessErrors = IsFormAlreadyOpen(typeof (lanleRa.PelroTec.UI.FormProcessErrors)) as lanleRa.PelroTec.UI.FormProcessErrors;


            if (openProcessErrors == null)
            {
                var formProcessErrors = new lanleRa.PelroTec.UI.FormProcessErrors(_selectedProcessError.MapId, _selectedProcessError.RunNumber, Map.MapRunType.Import);
                RoutineHelper.CentreWindowsForm(formProcessErrors, this);
                formProcessErrors.Show();
                // Reloads this grid when the detail window closes, since work done there can
                // change the stored records.
                formProcessErrors.FormClosed += form_FormClosed;
            }
            else
            {
                openProcessErrors.Select();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a toolbar whose View and Delete buttons are never shown, so only Re-Process
        /// appears. The grid allows multi-select, always shows the find panel and carries a Count
        /// group summary on MapId that the CustomSummaryExists handler limits to map groups.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormProcessErrors));
            barDockControlRight = new BarDockControl();
            components = new Container();
            imageList1 = new ImageList(components);
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            btnView = new BarButtonItem();
            btnDelete = new BarButtonItem();
            btnProcess = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControl1 = new BarDockControl();
            gridControl = new GridControl();
            gridView = new FocusFindGridView();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            SuspendLayout();
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(862, 31);
            barDockControlRight.Size = new Size(0, 445);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "16_l_remove.gif");
            imageList1.Images.SetKeyName(1, "18_import.gif");
            imageList1.Images.SetKeyName(2, "Edit16.png");
            imageList1.Images.SetKeyName(3, "New Add16.png");
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControl1);
            barManager1.Form = this;
            barManager1.Images = imageList1;
            barManager1.Items.AddRange(new BarItem[] { btnView, btnDelete, btnProcess });
            barManager1.MaxItemId = 9;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnView, true),
                new LinkPersistInfo(btnDelete, true),
                new LinkPersistInfo(btnProcess, true)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnView
            // 
            btnView.Caption = "View";
            btnView.Id = 3;
            btnView.ImageIndex = 2;
            btnView.Name = "btnView";
            btnView.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnView.Visibility = BarItemVisibility.Never;
            btnView.ItemClick += btnView_ItemClick;
            // 
            // btnDelete
            // 
            btnDelete.Caption = "Delete";
            btnDelete.Id = 8;
            btnDelete.ImageIndex = 0;
            btnDelete.Name = "btnDelete";
            btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnDelete.Visibility = BarItemVisibility.Never;
            btnDelete.ItemClick += btnDelete_ItemClick;
            // 
            // btnProcess
            // 
            btnProcess.Caption = "Re-Process";
            btnProcess.Id = 6;
            btnProcess.ImageIndex = 1;
            btnProcess.Name = "btnProcess";
            btnProcess.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnProcess.ItemClick += btnProcess_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(862, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 476);
            barDockControlBottom.Size = new Size(862, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 445);
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = DockStyle.Right;
            barDockControl1.Location = new Point(862, 31);
            barDockControl1.Size = new Size(0, 445);
            // 
            // gridControl
            // 
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(0, 31);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl";
            gridControl.Size = new Size(862, 445);
            gridControl.TabIndex = 5;
            gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.GridControl = gridControl;
            gridView.GroupSummary.AddRange(new GridSummaryItem[]
            {
                new GridGroupSummaryItem(SummaryItemType.Count, COLUMN_MAPID, (GridColumn)null, "", COLUMN_MAPID)
            });
            gridView.Name = "gridView";
            gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.PaintStyleName = "Skin";
            gridView.PopupMenuShowing += gridView_PopupMenuShowing;
            gridView.CustomSummaryExists += gridView_CustomSummaryExists;
            gridView.SelectionChanged += gridView_SelectionChanged;
            gridView.FocusedRowChanged += gridView_FocusedRowChanged;
            gridView.MouseDown += gridView_MouseDown;
            gridView.LostFocus += gridView_LostFocus;
            // 
            // FormProcessErrors
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(862, 476);
            Controls.Add(gridControl);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.None;
            HelpContextKey = 200005;
            Name = "FormProcessErrors";
            Text = "FormProcessErrors";
            FormClosing += FormProcessErrors_FormClosing;
            Load += FormProcessErrors_Load;
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ResumeLayout(false);
        }
    }
}
