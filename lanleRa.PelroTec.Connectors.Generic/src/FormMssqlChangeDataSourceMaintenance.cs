/*
 * Lists the rows of a SQL Server change-tracking table, lets the user flag them processed or
 * unprocessed and queue deletions, then writes those edits back from a background worker. GetData
 * builds a filtered select from the two combo boxes and loads the rows into a DataTable. It
 * accepts changes so that only later edits count as modified, and it hides queued sequences with a
 * row filter. The toolbar handlers either edit sc_Processed in place or add sequence numbers to
 * the shared deletion list and reload. _worker_DoWork then asks for confirmation, deletes the
 * queued sequences in one statement and updates each modified row separately.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

// ReSharper disable once CheckNamespace
namespace lanleRa.PelroTec.Connectors.Generic
{
    public class FormMssqlChangeDataSourceMaintenance : FormChangeDataSourceMaintenanceBase
    {
        /// <summary>
        /// Set after the first delete click, so message 343 is shown only once per form instance.
        /// </summary>
        private bool _deleteRunOnce;
        /// <summary>
        /// Replaced on every GetData call, so unsaved sc_Processed edits in the previous table are
        /// dropped when the data is reloaded.
        /// </summary>
        private DataTable _table;
        private IContainer components;
        /// <summary>
        /// Both properties return an empty string while no map id is set; otherwise they cast the
        /// map's data source, which throws if it is not an MssqlChangeDataSource.
        /// </summary>
        private string ChangeTableName => _mapId != null ? ((MssqlChangeDataSource)_map.DataSource).TrackTableName : string.Empty;
        private string ConnectionString => _mapId != null ? ((MssqlChangeDataSource)_map.DataSource).ConnectionString : string.Empty;

        public override string FormTitle => "MSSQL Table Change Data Source Maintenance";

        public FormMssqlChangeDataSourceMaintenance(string map)
        {
            InitializeComponent();
            _mapId = map;
        }

        public override void SetChangeTypes()
        {
            cmbChangeType.Properties.Items.Clear();
            cmbChangeType.Properties.Items.Add("Creates");
            cmbChangeType.Properties.Items.Add("Updates");
            cmbChangeType.Properties.Items.Add("Deletes");
            // All is inserted at index 0 and selected; GetData adds no sc_Action clause for it.
            cmbChangeType.Properties.Items.Insert(0, "All");
            cmbChangeType.SelectedIndex = 0;
        }

        public override void SetStatus()
        {
            // Index 0 means no processed filter in GetData, index 1 selects processed rows and any
            // other index selects unprocessed rows.
            cmbStatus.SelectedIndex = 0;
        }

        public override void barButtonDeleteSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With nothing selected the method returns without showing the message or reloading.
            if (gridView1.SelectedRowsCount == 0) return;

            if (!_deleteRunOnce)
            {
                MessageHelper.Show(MessageHelper.MessageCode.DeletesWillOnlyHappenIfProcessed, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _deleteRunOnce = true;
            }

            // Sequence numbers are kept as strings and later joined unquoted into the row filter
            // and the delete statement. Nothing is removed from the database here; GetData reloads
            // and hides the queued rows, or only the filter is set while status edits are pending.
            foreach (var i in gridView1.GetSelectedRows())
            {
                var r = gridView1.GetRow(i) as DataRowView;
                _forDelete.Add(r["sc_Sequence"].ToString());
            }
            if (_changesMade)
                _table.DefaultView.RowFilter = "sc_Sequence not in (" + string.Join(",", _forDelete.ToArray()) + ")";
            else
                GetData();
        }

        public override void barButtonProcessSelected(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Setting the value marks each row Modified, which is the state _worker_DoWork writes
            // back.
            foreach (var i in gridView1.GetSelectedRows())
            {
                var r = gridView1.GetRow(i) as DataRowView;
                r["sc_Processed"] = true;
                _changesMade = true;
            }
            // Commits any open cell edit so the grid shows the new values.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        public override void barButtonUnProcessSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var i in gridView1.GetSelectedRows())
            {
                var r = gridView1.GetRow(i) as DataRowView;
                // Same as processing, but clears the flag; the save step then clears
                // sc_DateProcessed.
                r["sc_Processed"] = false;
                _changesMade = true;
            }
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        public override void SetGridColumns()
        {
            // Columns are rebuilt from _table, so GetData must have run first. Sequence and
            // Processed are fixed at positions 0 and 1, and only Processed is editable.
            gridView1.Columns.Clear();

            var c0 = new GridColumn { FieldName = "sc_Sequence", Caption = "Sequence", VisibleIndex = 0 };
            c0.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(c0);

            var c1 = new GridColumn { FieldName = "sc_Processed", Caption = "Processed", VisibleIndex = 1 };
            gridView1.Columns.Add(c1);

            var i = 2;
            foreach (DataColumn col in _table.Columns)
            {
                if (col.ColumnName == "sc_Sequence" || col.ColumnName == "sc_Processed") continue;

                // Other columns follow in table order with sc_ removed from the caption, e.g.
                // sc_Action shows as Action.
                var c = new GridColumn { FieldName = col.ColumnName, Caption = col.ColumnName.Replace("sc_", ""), VisibleIndex = i };
                c.OptionsColumn.AllowEdit = false;
                gridView1.Columns.Add(c);
                i++;
            }

            var item = new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "TrackingId", "Count={0}");
            // Columns[0] is the Sequence column added above, so the count appears under it.
            gridView1.Columns[0].Summary.Add(item);

            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
        }

        public override void GetData()
        {
            // Get Data Source Table
            _table = new DataTable();
            // The schema is the text before the first dot of MssqlTable, e.g. [sales].[Orders]
            // gives [sales]; without a dot it defaults to [dbo].
            var schemaName = ((MssqlChangeDataSource)_map.DataSource).MssqlTable.Contains(".") 
                ? ((MssqlChangeDataSource)_map.DataSource).MssqlTable.Substring(0, ((MssqlChangeDataSource)_map.DataSource).MssqlTable.IndexOf(".", StringComparison.Ordinal)) 
                : "[dbo]";
            using (var conn = new SqlConnection(ConnectionString))
            {
                var sb = new StringBuilder();
                sb.AppendFormat("select * from {0}.[{1}] ", schemaName, ChangeTableName);
                // Change types map to the sc_Action codes CR, UP and DL; All adds no where clause.
                if (cmbChangeType.SelectedItem.ToString() == "Creates")
                {
                    sb.Append("where sc_Action = 'CR' ");
                }
                else if (cmbChangeType.SelectedItem.ToString() == "Updates")
                {
                    sb.Append("where sc_Action = 'UP' ");
                }
                else if (cmbChangeType.SelectedItem.ToString() == "Deletes")
                {
                    sb.Append("where sc_Action = 'DL' ");
                }

                // The processed clause starts with where when no action clause exists and with and
                // otherwise. For example, Deletes with status index 2 gives "select * from
                // [dbo].[T] where sc_Action = 'DL' and sc_Processed = 0 order by sc_Sequence".
                if (cmbStatus.SelectedIndex != 0)
                {
                    if (cmbChangeType.SelectedItem.ToString() == "All")
                        sb.AppendFormat("where sc_Processed = {0} ", cmbStatus.SelectedIndex == 1 ? 1 : 0);
                    else
                        sb.AppendFormat("and sc_Processed = {0} ", cmbStatus.SelectedIndex == 1 ? 1 : 0);
                }

                sb.Append("order by sc_Sequence");

                // The timeout comes from Setup.SetupCommandTimeout converted to an int.
                using (var cmd = new SqlCommand(sb.ToString(), conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    using (var adapter = new SqlDataAdapter(cmd))
                    {
                        var ds = new DataSet();
                        conn.Open();
                        adapter.Fill(ds);
                        conn.Close();
                        _table = ds.Tables[0];
                    }
                }
            }
            // Sets every loaded row to Unchanged, so only rows the user edits afterwards are
            // Modified at save time.
            _table.AcceptChanges();

            // Hide the rows queued for deletion.
            var sb2 = new StringBuilder();
            foreach (var del in _forDelete)
            {
                // Builds a DataView filter, e.g. queued 5 and 9 give "sc_Sequence not in (5,9)".
                // The rows stay in _table and are only hidden.
                sb2.AppendFormat("{0}{1}", sb2.Length == 0 ? "sc_Sequence not in (" : ",", del);
            }
            if (sb2.Length > 0)
            {
                sb2.Append(")");
                _table.DefaultView.RowFilter = sb2.ToString();
            }

            bindingSource1.DataSource = _table;
            gridControl1.DataSource = bindingSource1;
            // A freshly loaded table has no edits, so the pending flag is reset.
            _changesMade = false;
        }

        public override void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();
            var mssqlTable = ((MssqlChangeDataSource)_map.DataSource).MssqlTable;
            var schemaName = mssqlTable.Contains(".") ? mssqlTable.Substring(0, mssqlTable.IndexOf(".", StringComparison.Ordinal)) : "[dbo]";
            // Deletions are confirmed first. Cancel returns before any status update is written,
            // and No leaves the queue in place for a later run.
            if (_forDelete.Count > 0)
            {
                var result = MessageHelper.Show(MessageHelper.MessageCode.YouHaveSelectedLinesForDeletionDoYouWantToProceed, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    _worker.ReportProgress(1, "Removing deleted lines.");
                    var sb = new StringBuilder();
                    foreach (var del in _forDelete)
                    {
                        sb.AppendFormat("{0}{1}", sb.Length == 0 ? "" : ",", del);
                    }
                    // Produces one statement, e.g. "delete from [dbo].[T] where sc_Sequence in (5,9)".
                    sb.Insert(0, $"delete from {schemaName}.[{ChangeTableName}] where sc_Sequence in (");
                    sb.Append(")");
                   
                    ((MssqlChangeDataSource)_map.DataSource).ExecuteSql(sb.ToString());
                    // Cleared only after ExecuteSql returns, so an exception leaves the queue
                    // intact.
                    _forDelete = new List<string>();
                }
                else if (result == DialogResult.No)
                {
                    _worker.ReportProgress(1, "Deletions will not be processed");
                }
                else
                {
                    return;
                }
            }
            _worker.ReportProgress(1, "Updating change record status changes");
            if (_changesMade)
            {
                // Cancel returns with _changesMade still set; No skips writing but still clears
                // the flag below.
                var result = MessageHelper.Show(MessageHelper.MessageCode.SourceTablesChangedBeforePublishingToChangeDataSourceWhenReorderingLinesTheChangesWillNotSave, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        // Each Modified row becomes its own update. Processed rows get
                        // sc_DateProcessed set to the server time, and unprocessed rows get it set
                        // to null.
                        foreach (DataRow r in _table.Rows)
                        {
                            // A row edited and set back to its original value is still Modified,
                            // so it is written again.
                            if (r.RowState == DataRowState.Modified)
                            { 
                                _worker.ReportProgress(0, "Sequence number " + r["sc_Sequence"]);
                                if (Convert.ToBoolean(r["sc_Processed"]))
                                {
                                    var sb = new StringBuilder();
                                    sb.AppendFormat("update {3}.[{0}] set sc_Processed = {1}, sc_DateProcessed = GetDate() where sc_Sequence = {2}",
                                        ChangeTableName,
                                        1,
                                        r["sc_Sequence"],
                                        schemaName);
                                    ((MssqlChangeDataSource)_map.DataSource).ExecuteSql(sb.ToString());
                                }
                                else
                                {
                                    var sb = new StringBuilder();
                                    sb.AppendFormat("update {3}.[{0}] set sc_Processed = {1}, sc_DateProcessed = null where sc_Sequence = {2}",
                                        ChangeTableName,
                                        0,
                                        r["sc_Sequence"],
                                        schemaName);
                                    ((MssqlChangeDataSource)_map.DataSource).ExecuteSql(sb.ToString());
                                }
                            }
                        }
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        return;
                }
                _changesMade = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FormMssqlChangeDataSourceMaintenance";
        }

        #endregion
    }
}
