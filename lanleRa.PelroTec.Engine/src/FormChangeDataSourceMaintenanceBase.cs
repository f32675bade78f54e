/*
 * Written for the build: the screen the connectors' change data source maintenance forms
 * (FormMssqlChangeDataSourceMaintenance, FormMsCrm2011ChangeDataSourceMaintenance,
 * FormMsGPChangeDataSourceMaintenance ...) build on; ChangeDataSourceBase.GetMaintenanceUI opens
 * them with the map id. It loads the map, lets the subclass fill the change type and status
 * lists, loads the change rows (GetData) into the grid and sets its columns. Toolbar buttons call
 * the subclass's process, unprocess and delete handlers; any grid edit marks changes made. Save
 * runs the subclass's _worker_DoWork on a background worker, shows its progress and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace lanleRa.PelroTec.Engine
{
    public class FormChangeDataSourceMaintenanceBase : PelroTecXtraForm
    {
        protected string _mapId;
        protected Map _map;
        /// <summary>
        /// Keys of the rows queued for deletion; the subclass hides them in GetData and deletes
        /// them in _worker_DoWork.
        /// </summary>
        protected List<string> _forDelete = new List<string>();
        protected bool _changesMade;
        protected BackgroundWorker _worker;

        protected ComboBoxEdit cmbChangeType;
        protected ComboBoxEdit cmbStatus;
        protected GridControl gridControl1;
        protected GridView gridView1;
        protected BindingSource bindingSource1;
        protected LabelControl lblProgress;
        private BarManager _barManager;
        private bool _loading;

        public virtual string FormTitle
        {
            get { return "Change Data Source Maintenance"; }
        }

        public FormChangeDataSourceMaintenanceBase()
        {
            bindingSource1 = new BindingSource();
            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.CellValueChanged += (s, e) => _changesMade = true;

            cmbChangeType = new ComboBoxEdit { Dock = DockStyle.Left, Width = 160 };
            cmbStatus = new ComboBoxEdit { Dock = DockStyle.Left, Width = 160 };
            lblProgress = new LabelControl { Dock = DockStyle.Bottom };
            var filters = new Panel { Dock = DockStyle.Top, Height = 24 };
            filters.Controls.Add(cmbStatus);
            filters.Controls.Add(cmbChangeType);
            cmbChangeType.SelectedIndexChanged += Filter_Changed;
            cmbStatus.SelectedIndexChanged += Filter_Changed;

            Controls.Add(gridControl1);
            Controls.Add(filters);
            Controls.Add(lblProgress);

            _barManager = new BarManager();
            var bar = new Bar(_barManager, "Tools");
            var buttonProcess = new BarButtonItem(_barManager, "Process Selected");
            var buttonUnProcess = new BarButtonItem(_barManager, "Unprocess Selected");
            var buttonDelete = new BarButtonItem(_barManager, "Delete Selected");
            var buttonSave = new BarButtonItem(_barManager, "Save");
            var buttonRefresh = new BarButtonItem(_barManager, "Refresh");
            buttonProcess.ItemClick += (s, e) => barButtonProcessSelected(s, e);
            buttonUnProcess.ItemClick += (s, e) => barButtonUnProcessSelected_ItemClick(s, e);
            buttonDelete.ItemClick += (s, e) => barButtonDeleteSelected_ItemClick(s, e);
            buttonSave.ItemClick += (s, e) => Save();
            buttonRefresh.ItemClick += (s, e) => Reload();
            bar.AddItems(new BarItem[] { buttonProcess, buttonUnProcess, buttonDelete, buttonSave, buttonRefresh });
            _barManager.Form = this;

            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _worker.DoWork += (s, e) => _worker_DoWork(s, e);
            _worker.ProgressChanged += (s, e) => lblProgress.Text = Convert.ToString(e.UserState);
            _worker.RunWorkerCompleted += (s, e) =>
            {
                lblProgress.Text = e.Error == null ? string.Empty : e.Error.Message;
                Reload();
            };

            Load += FormChangeDataSourceMaintenanceBase_Load;
        }

        private void FormChangeDataSourceMaintenanceBase_Load(object sender, EventArgs e)
        {
            if (DesignMode || _mapId == null)
                return;
            Text = FormTitle;
            _map = Map.Get(_mapId, Map.SecurityCheck.MapAccess, false, Map.MapRunType.Setup);
            _loading = true;
            try
            {
                SetChangeTypes();
                SetStatus();
            }
            finally
            {
                _loading = false;
            }
            Reload();
        }

        private void Filter_Changed(object sender, EventArgs e)
        {
            if (!_loading && _map != null)
                Reload();
        }

        /// <summary>
        /// Loads the rows for the current filters and rebuilds the grid columns.
        /// </summary>
        protected void Reload()
        {
            GetData();
            SetGridColumns();
        }

        private void Save()
        {
            if (!_worker.IsBusy)
                _worker.RunWorkerAsync();
        }

        public virtual void SetChangeTypes()
        {
        }

        public virtual void SetStatus()
        {
        }

        public virtual void GetData()
        {
        }

        public virtual void SetGridColumns()
        {
        }

        public virtual void barButtonProcessSelected(object sender, ItemClickEventArgs e)
        {
        }

        public virtual void barButtonUnProcessSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        public virtual void barButtonDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        public virtual void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
        }
    }
}
