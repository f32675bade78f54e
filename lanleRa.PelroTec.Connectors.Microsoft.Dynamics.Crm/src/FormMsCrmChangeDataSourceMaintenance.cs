/*
 * Lists the change-tracking records of a CRM entity in a grid, lets the user flag them processed
 * or unprocessed, and queues deletions. GetData queries the tracking table, optionally filtered by
 * status, and loads the rows into a typed table. It adds a boolean IsProcessed column and hides
 * rows already queued for deletion. The process buttons edit IsProcessed in place, and the delete
 * button only queues tracking ids and reloads. _worker_DoWork later asks for confirmation, sends
 * the deletions, then sends the status of every modified row. SetGridColumns reads _table's
 * columns, so GetData must have loaded it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class FormMsCrmChangeDataSourceMaintenance : FormChangeDataSourceMaintenanceBase
    {

        #region Members

        /// <summary>
        /// Makes sure the notice about deletions is shown only on the first delete click for this
        /// form instance.
        /// </summary>
        bool _deleteRunOnce;
        bool _tableInitialized;
        /// <summary>
        /// Rows from the last GetData call, with the derived IsProcessed column; _worker_DoWork
        /// uses their RowState to find user edits.
        /// </summary>
        DataTable _table;
        IContainer components;
        #endregion


        #region Properties
        /// <summary>
        /// Returns null both when no map is loaded and when the map's source is not an
        /// MsCrmChangeDataSource; the members below dereference it without a check.
        /// </summary>
        MsCrmChangeDataSource dataSource
        {
            get
            {
                if (_map != null)
                {
                    return _map.DataSource as MsCrmChangeDataSource;
                }
                return null;
            }
        }
        #endregion

        #region Constructor

        public FormMsCrmChangeDataSourceMaintenance(string mapId)
        {
            _mapId = mapId;
            InitializeComponent();
        }

        #endregion


        #region Overrides
        public override string FormTitle
        {
            get
            {
                return "Microsoft CRM 4 Change Data Source Maintenance";
            }
        }

        /// <summary>
        /// Only a single "All" entry is offered, so there is no filtering by change type.
        /// </summary>
        public override void SetChangeTypes()
        {
            cmbChangeType.Properties.Items.Clear();
            cmbChangeType.Properties.Items.Add("All");
            cmbChangeType.SelectedIndex = 0;
        }

        /// <summary>
        /// GetData treats index 0 as "no status filter".
        /// </summary>
        public override void SetStatus()
        {
            cmbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Nothing is deleted here: the tracking ids are queued in _forDelete and GetData hides
        /// them. _worker_DoWork performs the actual deletion. The id column is "new_" + trimmed
        /// entity name + "_trackingid", e.g. entity "account" gives new_account_trackingid.
        /// </summary>
        public override void barButtonDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_deleteRunOnce)
            {
                MessageHelper.Show(MessageHelper.MessageCode.DeletesWillOnlyHappenIfProcessed, MessageBoxButtons.OK, MessageBoxIcon.Information);
                _deleteRunOnce = true;
            }
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;
                _forDelete.Add(row["new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid"].ToString());
            }
            // While status edits are pending only the filter is set, so a reload does not drop them.
            if (_changesMade)
                _table.DefaultView.RowFilter = "new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid not in ('" + string.Join("','", _forDelete.ToArray()) + "')";
            else
                GetData();
        }

        /// <summary>
        /// CloseEditor and UpdateCurrentRow post the pending grid edit to _table, so the edited
        /// rows count as Modified when _worker_DoWork scans them.
        /// </summary>
        public override void barButtonProcessSelected(object sender, ItemClickEventArgs e)
        {
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;
                row["IsProcessed"] = true;
                _changesMade = true;
            }
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        /// <summary>
        /// Mirror of barButtonProcessSelected, setting the flag to false.
        /// </summary>
        public override void barButtonUnProcessSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;
                row["IsProcessed"] = false;
                _changesMade = true;
            }
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
        }

        /// <summary>
        /// Column order is fixed: the read-only tracking id first, then the editable Processed
        /// flag, then every other table column read-only. new_processed is skipped because
        /// IsProcessed stands in for it. Names drop the "new_" prefix, e.g. new_name becomes name.
        /// </summary>
        public override void SetGridColumns()
        {
            gridView1.Columns.Clear();
            GridColumn colTrackingId = new GridColumn()
            {

                Name = "TrackingId",
                FieldName = "new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid",
                Caption = "Tracking Id",
                VisibleIndex = 1
            };
            colTrackingId.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(colTrackingId);

            GridColumn colProcessed = new GridColumn()
            {
                FieldName = "IsProcessed",
                Name = "Processed",
                Caption = "Processed",
                VisibleIndex = 2
            };
            gridView1.Columns.Add(colProcessed);
            int i = 3;
            foreach (DataColumn dataColumn in _table.Columns)
            {

                if (dataColumn.ColumnName != "new_processed" && dataColumn.ColumnName != "new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid")
                {
                    GridColumn col = new GridColumn()
                    {
                        Name = dataColumn.ColumnName.Replace("new_", ""),
                        FieldName = dataColumn.ColumnName,
                        VisibleIndex = i
                    };
                    col.OptionsColumn.AllowEdit = false;
                    gridView1.Columns.Add(col);
                    i++;
                }
            }
            // Building columns is not a user edit, so the change flag is reset.
            _changesMade = false;
            _tableInitialized = true;
            // The count summary on the first column shows the number of visible rows in the
            // footer.
            GridColumnSummaryItem item = new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "TrackingId", "Count={0}");
            gridView1.Columns[0].Summary.Add(item);
            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        public override void GetData()
        {


            StringBuilder query = new StringBuilder();
            query.AppendFormat("select * from {0}", dataSource.TrackTableName());
            // Index 0 means all rows; otherwise "Processed" maps to 1 and any other item to 0.
            // With table T this gives e.g. "select * from T where T.new_processed = 1". "and" is
            // used only if the query already contains " where ".
            if (cmbStatus.SelectedIndex != 0)
            {

                query.AppendFormat(" {0} {1}.new_processed = {2}", query.ToString().Contains(" where ") ? "and" : "where", dataSource.TrackTableName(),
                   (cmbStatus.SelectedItem.ToString() == "Processed") ? "1" : "0");
            }


            // The empty schema table is created first and the results are loaded into it, so the
            // columns take their types from GetCrmSchema. _table is then repointed to that typed
            // table.
            DataSet dataSetTypedSchema = new DataSet();
            dataSetTypedSchema.Tables.Add(dataSource.CrmHelper.GetCrmSchema(dataSource.OrganizationName,
                query.ToString()));

            _table = dataSource.CrmHelper.GetCrmResults(dataSource.OrganizationName,
                query.ToString());
            dataSetTypedSchema.Tables[0].Load(_table.CreateDataReader());

            _table = dataSetTypedSchema.Tables[0];

            // Only the text "0" maps to false; "1" maps to true, and so does DBNull, whose
            // ToString is empty.
            DataColumn isProcessed = new DataColumn("IsProcessed", Type.GetType("System.Boolean"));
            _table.Columns.Add(isProcessed);

            foreach (DataRow row in _table.Rows)
            {
                if (row["new_processed"].ToString() == "0")
                {
                    row["IsProcessed"] = false;
                }
                else
                {
                    row["IsProcessed"] = true;
                }
            }
            // Accepting here keeps the derived IsProcessed values from counting as modifications,
            // so only later user edits are sent.
            _table.AcceptChanges();


            // Builds a row filter that hides queued ids, e.g. ids a and b give
            // "new_account_trackingid not in ('a','b')". The rows stay in _table and are only
            // hidden from the view.
            StringBuilder sb = new StringBuilder();
            foreach (string id in _forDelete)
            {
                sb.AppendFormat("{0}'{1}'", sb.Length == 0 ? "new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid not in (" : ",", id);
            }
            if (sb.Length > 0)
            {
                sb.Append(")");
                _table.DefaultView.RowFilter = sb.ToString();
            }
            bindingSource1.DataSource = _table;
            gridControl1.DataSource = bindingSource1;

            _changesMade = false;

        }

        /// <summary>
        /// Deletions come first. Yes sends them and empties the queue. No keeps the queue and goes
        /// on to status updates. Cancel returns before any status update. Status changes are sent
        /// only after a Yes; any other answer returns with _changesMade still set.
        /// </summary>
        public override void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();
            if (_forDelete.Count > 0)
            {
                DialogResult result = MessageHelper.Show(MessageHelper.MessageCode.YouHaveSelectedLinesForDeletionDoYouWantToProceed, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    _worker.ReportProgress(1, "Removing deleted lines.");
                    dataSource.CrmHelper.DeleteChangeRecords(_forDelete, dataSource.OrganizationName, dataSource.EntityTechnicalName, (dataSource.Connector as MsCrmConnector).MetadataUrl);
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
                DialogResult result = MessageHelper.Show(MessageHelper.MessageCode.SourceTablesChangedBeforePublishingToChangeDataSourceWhenReorderingLinesTheChangesWillNotSave,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Iterates _table.Rows rather than the view, so modified rows hidden by the
                    // delete filter are still updated.
                    foreach (DataRow row in _table.Rows)
                    {
                        if (row.RowState == DataRowState.Modified)
                        {
                            _worker.ReportProgress(1, string.Format("Updating tracking id : {0}.", row["new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid"].ToString()));
                            dataSource.UpdateSource(Convert.ToBoolean(row["IsProcessed"]), row["new_" + dataSource.EntityTechnicalName.Trim() + "_trackingid"].ToString());
                        }
                    }

                }
                else
                {
                    return;
                }

                _changesMade = false;

            }
        }
        #endregion


        #region Disposal
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormMsCrmChangeDataSourceMaintenance";
        }

        #endregion


    }
}
