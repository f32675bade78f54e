/*
 * Lets an operator review the change-tracking rows of one map in a GP company database, queue rows
 * for deletion and flip their Processed flag, then write those choices back in a background pass.
 * GetData builds a filtered query from the two combo boxes, loads it into _table, hides sequences
 * queued in _forDelete with a row filter, and binds the grid. SetGridColumns lays out columns from
 * _table, so it must run after a load. The button handlers only change _table or _forDelete in
 * memory. _worker_DoWork then issues one delete for the queued sequences and one update per
 * Modified row, each after an operator prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGPChangeDataSourceMaintenance : FormChangeDataSourceMaintenanceBase
    {
        #region Private Members

        /// <summary>
        /// Makes the first delete click show message 343 and lets later clicks skip it, for the
        /// life of this form.
        /// </summary>
        private bool _deleteRunOnce;
        private DataTable _table;
        /// <summary>
        /// Both properties fall back to an empty string while _map is null. Otherwise they cast the
        /// map's data source to MsGPChangeDataSource, so a source of another type throws
        /// InvalidCastException.
        /// </summary>
        private string IntercompanyId => _map != null ? ((MsGPChangeDataSource)_map.DataSource).InterCompanyId : string.Empty;
        private string ChangeTableName => _map != null ? ((MsGPChangeDataSource)_map.DataSource).TrackTableName() : string.Empty;
        private IContainer components = null;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through as null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            AutoScaleMode = AutoScaleMode.Font;
            Text = "Microsoft Dynamics GP Change Data Source Maintenance";
        }
        #endregion

        #region Public Members

        public override string FormTitle => "Microsoft Dynamics GP Change Data Source Maintenance";

       
        #endregion

        #region Constructors

        public FormMsGPChangeDataSourceMaintenance(string map)
        {
            InitializeComponent();
            _mapId = map;
        }

        #endregion

        #region Event Handlers
        
        public override void SetChangeTypes()
        {
            cmbChangeType.Properties.Items.Clear();
            cmbChangeType.Properties.Items.Add("Creates");
            cmbChangeType.Properties.Items.Add("Updates");
            cmbChangeType.Properties.Items.Add("Deletes");
            // All is inserted at index 0 after the three kinds are added, so index 0 means GetData
            // adds no [Action] filter.
            cmbChangeType.Properties.Items.Insert(0, "All");
            cmbChangeType.SelectedIndex = 0;
        }

        public override void SetStatus()
        {
        // GetData reads index 0 as no Processed filter.
        cmbStatus.SelectedIndex = 0;
        }

        #region Grid Display Formatting

        public override void GetData()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("select Sequence, Processed, DateCreated, DateProcessed, [Action], Index1, Index2, Index3, ");
            sql.AppendFormat("Index4, Index5, Index6, Index7, Index8, Index9, Index10, DEX_ROW_ID ");
            sql.AppendFormat("from {0} where MapId = '{1}' ", ChangeTableName, SqlLiteral(_mapId));
            // Example: Creates with status index 1 yields "... where MapId = 'M' and [Action] =
            // 'CR' and Processed = 1 order by Sequence asc".
            if (cmbChangeType.SelectedItem.ToString() == "Creates")
            {
                sql.Append("and [Action] = 'CR' ");
            }
            else if (cmbChangeType.SelectedItem.ToString() == "Updates")
            {
                sql.Append("and [Action] = 'UP' ");
            }
            else if (cmbChangeType.SelectedItem.ToString() == "Deletes")
            {
                sql.Append("and [Action] = 'DL' ");
            }
            if (cmbStatus.SelectedIndex != 0)
            {
                // Status index 1 selects Processed = 1, and any other nonzero index selects
                // Processed = 0.
                sql.AppendFormat("and Processed = {0} ", cmbStatus.SelectedIndex == 1 ? 1 : 0);
            }
            sql.Append("order by Sequence asc");

            var ds = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), IntercompanyId);
            _table = ds.Tables[0];
            // Marks every loaded row Unchanged, so only rows the operator edits afterwards report
            // Modified to _worker_DoWork.
            _table.AcceptChanges();
            var sb = new StringBuilder();
            // Queued sequences stay in the database until the pass runs, and this view filter
            // hides them. For example, {7, 9} gives "Sequence not in (7,9)", and an empty list
            // sets no filter.
            foreach (string headerText in _forDelete)
            {
                sb.AppendFormat("{0}{1}", sb.Length == 0 ? "Sequence not in (" : ",", headerText);
            }
            if (sb.Length > 0)
            {
                sb.Append(")");
                _table.DefaultView.RowFilter = sb.ToString();
            }

            bindingSource1.DataSource = _table;
            gridControl1.DataSource = bindingSource1;
            // Freshly loaded data has no pending edits, so the flag is cleared.
            _changesMade = false;
        }

        #endregion

        #region Button Events

        public override void barButtonDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridView1.SelectedRowsCount == 0)
            {
                return;
            }
            if (!_deleteRunOnce)
            {
                MessageHelper.Show(343, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _deleteRunOnce = true;
            }
            // Rows are only queued by Sequence, not removed. A reload, or filtering the loaded table
            // while Processed edits are pending, then hides them.
            foreach (int rowIndx in gridView1.GetSelectedRows())
            {
                var row = gridView1.GetRow(rowIndx) as DataRowView;
                _forDelete.Add(row["Sequence"].ToString());
            }
            if (_changesMade)
                _table.DefaultView.RowFilter = "Sequence not in (" + string.Join(",", _forDelete.ToArray()) + ")";
            else
                GetData();
        }

        public override void barButtonProcessSelected(object sender, ItemClickEventArgs e)
        {
            foreach (int rowIndx in gridView1.GetSelectedRows())
            {
                var row = gridView1.GetRow(rowIndx) as DataRowView;
                row["Processed"] = true;
                _changesMade = true;
            }
            // Commits the grid's open editor and current row so the DataRow values reach _table
            // and the rows show as Modified for _worker_DoWork.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        public override void barButtonUnProcessSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (int rowIndx in gridView1.GetSelectedRows())
            {
                var row = gridView1.GetRow(rowIndx) as DataRowView;
                row["Processed"] = false;
                _changesMade = true;
            }
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        #endregion

        #region Grid Formatters

        /// <summary>
        /// {0} is the change table, {1} the Sequence and {2} the quoted map id. The not-exists
        /// guard leaves a row that is already processed untouched, so its DateProcessed keeps its
        /// first value.
        /// </summary>
        private string _setProcessedQuery = @"if not exists(select * from {0} where Sequence = {1} and MapId = '{2}' and Processed = 1)
                begin
	                update {0} set Processed = 1, DateProcessed = GETDATE() where Sequence = {1} and MapId = '{2}'
                end";

        /// <summary>
        /// Mirror of the template above: unprocessing resets DateProcessed to 1900-01-01 and skips
        /// rows that are already unprocessed.
        /// </summary>
        private string _removeProcessedQuery = @"if not exists(select * from {0} where Sequence = {1} and MapId = '{2}' and Processed = 0)
                begin
	                update {0} set Processed = 0, DateProcessed = convert(datetime,'1900-01-01') where Sequence = {1} and MapId = '{2}'
                end";

        public override void SetGridColumns()
        {
            gridView1.Columns.Clear();
            int columnIx = 0;
            // Columns follow _table's column order, so GetData must load _table first. Only
            // Processed stays editable.
            foreach (DataColumn column in _table.Columns)
            {
                var col = new GridColumn
                {
                    FieldName = column.ColumnName,
                    Caption = column.ColumnName,
                    Name = column.ColumnName,
                    VisibleIndex = columnIx
                };
                
                if (column.ColumnName != "Processed")
                {
                    col.OptionsColumn.AllowEdit = false;
                }
                gridView1.Columns.Add(col);
                columnIx++;
            }
            // Counts DEX_ROW_ID values and shows the count in the footer of the first column,
            // which is Sequence in GetData's query.
            var item = new GridColumnSummaryItem(SummaryItemType.Count, "DEX_ROW_ID", "Count={0}");
            gridView1.Columns[0].Summary.Add(item);

            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
        }

        #endregion

        #region BackgroundWorker Events

        public override void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();
            // remove deleted entries
            if (_forDelete.Count > 0)
            {
                // Yes deletes every queued sequence in one statement and clears the queue. No
                // leaves the queue, so those rows stay hidden. Cancel ends the pass before any
                // status update.
                var result = MessageHelper.Show(344, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    _worker.ReportProgress(1, "Removing deleted lines.");
                    var sb = new StringBuilder();
                    foreach (string headerText in _forDelete)
                    {
                        sb.AppendFormat("{0}{1}", sb.Length == 0 ? "" : ",", headerText);
                    }
                    // The prefix is inserted after the comma list is built, giving e.g. "delete
                    // from T where Sequence in (7,9)".
                    sb.Insert(0, string.Format("delete from {0} where Sequence in (", ChangeTableName));
                    sb.Append(")");

                    GPQueryHelper.ExecuteSql(sb.ToString(), IntercompanyId);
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
                var result = MessageHelper.Show(345, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // Writes only rows that are Modified since GetData's AcceptChanges, one
                        // statement per row. The row's current Processed value picks the set
                        // template or the reset template.
                        foreach (DataRow row in _table.Rows)
                        {
                            if (row.RowState == DataRowState.Modified)
                            {
                                _worker.ReportProgress(0, "Sequence number " + row["Sequence"].ToString());
                                if (Convert.ToBoolean(row["Processed"]))
                                {
                                    GPQueryHelper.ExecuteSql(string.Format(_setProcessedQuery, ChangeTableName, row["Sequence"].ToString(), SqlLiteral(Convert.ToString(_map.Id))),
                                        IntercompanyId);
                                }
                                else
                                {
                                    GPQueryHelper.ExecuteSql(string.Format(_removeProcessedQuery, ChangeTableName, row["Sequence"].ToString(), SqlLiteral(Convert.ToString(_map.Id))),
                                        IntercompanyId);                                    
                                }
                            }
                        }
                        _changesMade = false;
                        break;
                    case DialogResult.No:
                        _changesMade = false;
                        break;
                    // Cancel returns with _changesMade still set, so the edits stay pending.
                    default:
                        return;
                }
            }
        }

        #endregion

        #endregion
    }
}
