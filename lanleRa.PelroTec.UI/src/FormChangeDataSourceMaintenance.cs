/*
 * Written for the build (the map setup screen's maintenance menu opens it with the chosen change
 * data source; HelpContentIndex lists lanleRa_PelroTec_UI_FormChangeDataSourceMaintenance): edits
 * the ChangeDataSourceMaintenance record of that data source type (its full type name, the name
 * Map.DataSourceType holds), which the Windows service's change maintenance reads: remove processed
 * and unprocessed change records older than a number of days, remove the change tables (offered
 * when the data source allows it) and the time of day it runs. Save stores the record.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Edits the stored maintenance settings for one change data source type. The constructor
    /// builds a grid of check boxes, spinners and a run-time editor, plus a toolbar with Save and
    /// Close. Load finds the settings record by the type's full name, or creates a new one, and
    /// copies its values into the controls. It also enables the remove-tables option only when an
    /// instance of the type reports support for it. Save copies the controls back into the record
    /// and closes the form only when the record's Save returns true. Save reads _maintenance, which
    /// Load sets, so it must not run before Load.
    /// </summary>
    public class FormChangeDataSourceMaintenance : PelroTecXtraForm
    {
        /// <summary>
        /// May be null; Load checks it before anything reads its Name or Type.
        /// </summary>
        private readonly ConnectorDataSource _connectorDataSource;
        /// <summary>
        /// Set once in Load and then edited in place by Save, so a second Save call writes into the
        /// same record.
        /// </summary>
        private ChangeDataSourceMaintenance _maintenance;
        private readonly CheckEdit chkRemoveProcessed;
        private readonly SpinEdit spnRemoveProcessedDays;
        private readonly CheckEdit chkRemoveUnProcessed;
        private readonly SpinEdit spnRemoveUnProcessedDays;
        private readonly CheckEdit chkRemoveTables;
        private readonly TimeEdit timeRunTime;
        private readonly BarManager barManager1;

        public FormChangeDataSourceMaintenance(ConnectorDataSource connectorDataSource)
        {
            _connectorDataSource = connectorDataSource;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            chkRemoveProcessed = new CheckEdit { Text = "Remove processed changes older than (days)", Width = 300 };
            spnRemoveProcessedDays = new SpinEdit();
            chkRemoveUnProcessed = new CheckEdit { Text = "Remove unprocessed changes older than (days)", Width = 300 };
            spnRemoveUnProcessedDays = new SpinEdit();
            chkRemoveTables = new CheckEdit { Text = "Remove change tables", Width = 300 };
            timeRunTime = new TimeEdit();
            table.Controls.Add(chkRemoveProcessed, 0, 0);
            table.Controls.Add(spnRemoveProcessedDays, 1, 0);
            table.Controls.Add(chkRemoveUnProcessed, 0, 1);
            table.Controls.Add(spnRemoveUnProcessedDays, 1, 1);
            table.Controls.Add(chkRemoveTables, 0, 2);
            table.Controls.Add(new LabelControl { Text = "Run time" }, 0, 3);
            table.Controls.Add(timeRunTime, 1, 3);
            Controls.Add(table);

            barManager1 = new BarManager();
            var bar = new Bar(barManager1, "Tools");
            var buttonSave = new BarButtonItem(barManager1, "Save");
            var buttonClose = new BarButtonItem(barManager1, "Close");
            buttonSave.ItemClick += (s, e) => Save();
            buttonClose.ItemClick += (s, e) => Close();
            bar.AddItems(new BarItem[] { buttonSave, buttonClose });
            barManager1.Form = this;

            ClientSize = new System.Drawing.Size(480, 180);
            Text = "Change Data Source Maintenance";
            Load += FormChangeDataSourceMaintenance_Load;
        }

        private void FormChangeDataSourceMaintenance_Load(object sender, EventArgs e)
        {
            // With no data source there is no type name to look up, so the form closes before
            // _maintenance is set.
            if (_connectorDataSource == null)
            {
                Close();
                return;
            }
            Text = "Change Data Source Maintenance: " + _connectorDataSource.Name;
            var typeName = _connectorDataSource.Type.FullName;
            // When Get finds no record, a new one is made carrying the same type name, so a first
            // save stores it under that name.
            _maintenance = EntityBase.Get<ChangeDataSourceMaintenance>(typeName) ?? new ChangeDataSourceMaintenance { ChangeDataSourceType = typeName };

            // The type must have a public parameterless constructor for CreateInstance to succeed.
            // A type that does not derive from ChangeDataSourceBase gives null from the cast,
            // which leaves the option disabled.
            var dataSource = Activator.CreateInstance(_connectorDataSource.Type) as ChangeDataSourceBase;
            chkRemoveTables.Enabled = dataSource != null && dataSource.EnableRemoveChangeTableMaintenance;

            chkRemoveProcessed.Checked = _maintenance.RemoveProcessed;
            spnRemoveProcessedDays.Value = _maintenance.RemoveProcessedDays;
            chkRemoveUnProcessed.Checked = _maintenance.RemoveUnProcessed;
            spnRemoveUnProcessedDays.Value = _maintenance.RemoveUnProcessedDays;
            chkRemoveTables.Checked = _maintenance.RemoveTables;
            timeRunTime.Time = _maintenance.RunTime;
        }

        private void Save()
        {
            _maintenance.RemoveProcessed = chkRemoveProcessed.Checked;
            // SpinEdit.Value is a decimal, and the cast drops any fraction, so 7.9 is stored as 7.
            _maintenance.RemoveProcessedDays = (int)spnRemoveProcessedDays.Value;
            _maintenance.RemoveUnProcessed = chkRemoveUnProcessed.Checked;
            _maintenance.RemoveUnProcessedDays = (int)spnRemoveUnProcessedDays.Value;
            // A record loaded with RemoveTables true for a type that does not allow it is saved as
            // false, because its box is disabled.
            _maintenance.RemoveTables = chkRemoveTables.Enabled && chkRemoveTables.Checked;
            _maintenance.RunTime = timeRunTime.Time;
            // When Save returns false, the form stays open and the record already holds the edited
            // values.
            if (_maintenance.Save())
            {
                Close();
            }
        }
    }
}
