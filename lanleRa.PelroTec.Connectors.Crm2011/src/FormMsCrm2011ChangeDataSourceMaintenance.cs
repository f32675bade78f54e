/*
 * Shows the tracked change rows of a change data source in a grid and lets the user edit them
 * before saving. The user can mark rows processed or unprocessed, or queue rows for deletion.
 * GetData queries either the managed change table or the tracking table and copies each row's
 * processed flag into a Boolean IsProcessed column. It then accepts changes, so that later grid
 * edits are the only Modified rows. Delete actions only collect ids into _forDelete and reload,
 * and the reload hides those ids with a row filter. _worker_DoWork then asks for confirmation and
 * applies the deletions first and the status updates second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011ChangeDataSourceMaintenance : FormChangeDataSourceMaintenanceBase
    {
        /// <summary>
        /// Makes the information message appear only on the first delete during the form's
        /// lifetime.
        /// </summary>
        bool _deleteRunOnce = false;
        /// <summary>
        /// The table bound to the grid, rebuilt by every GetData call; its RowState values tell
        /// DoWork which rows were edited.
        /// </summary>
        DataTable _table;
        private System.ComponentModel.IContainer components;

        public FormMsCrm2011ChangeDataSourceMaintenance(string mapId)
            : base()
        {
            _mapId = mapId;
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Null when no map is loaded; every member below relies on it being set.
        /// </summary>
        private MsCrm2011ChangeDataSource dataSource
        {
            get { return _map != null ? _map.DataSource as MsCrm2011ChangeDataSource : null; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Nothing is removed here: ids are queued in _forDelete, and GetData reloads the grid with
        /// those rows filtered out until DoWork deletes them.
        /// </summary>
        public override void barButtonDeleteSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_deleteRunOnce)
            {
                MessageHelper.Show(343, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _deleteRunOnce = true;
            }
            // While status edits are pending only the filter is set, so a reload does not drop them.
            var statusEdits = _changesMade;
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;

                // The key column depends on the mode; for example, unmanaged entity "account"
                // gives "new_account_trackingid", and managed mode uses the change table name
                // followed by "id".
                _forDelete.Add(row[dataSource.IsManageChange ? string.Format("{0}id", dataSource.Instance.CrmHelper.ChangeTableName(dataSource.EntityTechnicalName)) : string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName)].ToString());
                _changesMade = true;
            }
            if (statusEdits)
                _table.DefaultView.RowFilter = string.Format("{0} not in ('{1}')", dataSource.IsManageChange ? string.Format("{0}id", dataSource.Instance.CrmHelper.ChangeTableName(dataSource.EntityTechnicalName)) : string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName), string.Join("','", _forDelete.ToArray()));
            else
                GetData();
        }

        /// <summary>
        /// Only the IsProcessed column of the local table changes here; the source is written only
        /// when DoWork runs.
        /// </summary>
        public override void barButtonProcessSelected(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // flick through selected rows
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                // get the associated data row
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;
                row["IsProcessed"] = true;
                _changesMade = true;
            }

            // this forces all the changes over to the data table so we can then accept the changes.
            gridView1.CloseEditor();
            // Committing the edit turns the rows into Modified rows, which is what DoWork looks
            // for.
            gridView1.UpdateCurrentRow();

        }

        public override void barButtonUnProcessSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // flick through selected rows
            foreach (int rowHandle in gridView1.GetSelectedRows())
            {
                // get the associated data row
                DataRowView row = gridView1.GetRow(rowHandle) as DataRowView;
                row["IsProcessed"] = false;
                _changesMade = true;
            }

            // this forces all the changes over to the data table so we can then accept the changes.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();

        }

        /// <summary>
        /// Runs on the background worker. Cancel in either prompt returns at once, which leaves
        /// _forDelete and _changesMade as they were so a later run can try again.
        /// </summary>
        public override void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ScLookAndFeelHelper.SetLookAndFeel();
            
            if (_forDelete.Count > 0)
            {
                DialogResult result = MessageHelper.Show(344, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        _worker.ReportProgress(1, "Removing deleted lines.");
                        // Deletes the queued ids from the same table that GetData reads: the
                        // change table in managed mode, otherwise the tracking table.
                        dataSource.Instance.CrmHelper.HandleDeleteSelectedChangeTransactions(dataSource.OrganizationName, _forDelete, dataSource.IsManageChange ? dataSource.Instance.CrmHelper.ChangeTableName(dataSource.EntityTechnicalName) : dataSource.TrackTableName());
                        // Clearing the queue means the next GetData no longer filters these ids
                        // out.
                        _forDelete = new List<string>();
                        break;
                    case DialogResult.No:
                        // On No the queue is kept, so the rows stay hidden and pending.
                        _worker.ReportProgress(1, "Deletions will not be processed");
                        break;
                    default:
                        return;
                }
            }

            _worker.ReportProgress(1, "Updating change record status changes");

            // Status edits are saved only when this flag is set.
            if (_changesMade)
            {
                DialogResult result = MessageHelper.Show(345, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:

                        foreach (DataRow row in _table.Rows)
                        {
                            // execute the update only for changed records
                            if (row.RowState == DataRowState.Modified)
                            {
                                // The progress text reads a column named from "eones" or "new",
                                // the entity name and "_trackingid", which is a different column
                                // from the id used below in managed mode.
                                _worker.ReportProgress(0, "Tracking id " + row[string.Format("{0}_{1}_trackingid", dataSource.IsManageChange ? "eones" : "new", dataSource.EntityTechnicalName.Trim())]);

                                string id = string.Empty;

                                if (dataSource.IsManageChange)
                                    id = row[string.Format("eones_ch_{0}id", dataSource.EntityTechnicalName.Trim())].ToString();
                                else
                                    id = row[string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName.Trim())].ToString();

                                // Sends the edited IsProcessed value and the row's key to the data
                                // source.
                                dataSource.UpdateSource(Convert.ToBoolean(row["IsProcessed"]), id);
                            }

                        }
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        // Returning on Cancel skips the reset below, so the pending edits are
                        // still flagged.
                        return;
                }
            }
            _changesMade = false;

        }

        #endregion

        #region Methods

        public override string FormTitle
        {
            get { return "Microsoft CRM Change Data Source Maintenance"; }
        }

        #region Region Form Setup

        /// <summary>
        /// This source offers only the single "All" change type, which is selected.
        /// </summary>
        public override void SetChangeTypes()
        {
            cmbChangeType.Properties.Items.Clear();

            cmbChangeType.Properties.Items.Add("All");

            cmbChangeType.SelectedIndex = 0;
        }

        public override void SetStatus()
        {
            cmbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// The grid is laid out with the tracking id first and Processed second, then every other
        /// table column. The raw processed flags and both id columns are skipped so that each value
        /// appears only once.
        /// </summary>
        public override void SetGridColumns()
        {
            gridView1.Columns.Clear();

            // Add id column
            DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
            column.Name = "TrackingId";
            column.VisibleIndex = 1;
            column.Caption = "Tracking Id";

            if (dataSource.IsManageChange)
                column.FieldName = string.Format("eones_ch_{0}id", dataSource.EntityTechnicalName.Trim());
            else
                column.FieldName = string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName.Trim());

            // The id is read-only, while the Processed column stays editable so it can be toggled
            // in the grid.
            column.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(column);

            DevExpress.XtraGrid.Columns.GridColumn colProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            colProcessed.Name = "Processed";
            colProcessed.FieldName = "IsProcessed";
            colProcessed.VisibleIndex = 2;
            colProcessed.Caption = "Processed";
            gridView1.Columns.Add(colProcessed);

            // Starts at 3 because indexes 1 and 2 are taken by the two fixed columns.
            int itemIndex = 3;
            foreach (DataColumn cl in _table.Columns)
            {
                // add the column if it isn't one we want to hide.
                if (cl.ColumnName != "new_processed"
                    && cl.ColumnName != dataSource.Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_PROCESSED
                    && cl.ColumnName != string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName.Trim())
                    && cl.ColumnName != string.Format("eones_ch_{0}id", dataSource.EntityTechnicalName.Trim()))
                {
                    DevExpress.XtraGrid.Columns.GridColumn newColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    // Prefixes are stripped from the column name only; for example "new_name"
                    // becomes "name", while FieldName keeps the full name.
                    newColumn.Name = cl.ColumnName.Replace("new_", "").Replace("eones_", "");
                    newColumn.FieldName = cl.ColumnName;
                    newColumn.VisibleIndex = itemIndex;

                    newColumn.OptionsColumn.AllowEdit = false;

                    gridView1.Columns.Add(newColumn);
                    itemIndex++;
                }
            }
            // Shows a row count in the footer of the first column.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItemLastMonth = new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "TrackingId", "Count={0}");
            gridView1.Columns[0].Summary.Add(summaryItemLastMonth);

            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        /// <summary>
        /// Builds a query over the change or tracking table, loads the result into a table shaped
        /// by the schema call, adds IsProcessed, and binds the table with queued deletions hidden.
        /// </summary>
        public override void GetData()
        {
            var query = new StringBuilder();
            var trackTableName = dataSource.IsManageChange ? dataSource.Instance.CrmHelper.ChangeTableName(dataSource.EntityTechnicalName) : dataSource.TrackTableName();
            query.AppendFormat("select * from {0}", trackTableName);

            // Index 0 means no status filter; otherwise "Processed" compares to 1 and any other
            // status compares to 0.
            if (cmbStatus.SelectedIndex != 0)
            {
                // The first condition gets "where" and later ones get "and"; for example,
                // unmanaged table T with status Processed gives "select * from T where
                // T.new_processed = 1".
                query.AppendFormat(" {0} {1}.{2} = {3}",
                query.ToString().Contains(" where ") ? "and" : "where",
                    trackTableName,
                    dataSource.IsManageChange ? dataSource.Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_PROCESSED : "new_processed",
                    cmbStatus.SelectedItem.ToString() == "Processed" ? "1" : "0");
            }

            // Managed change tables are restricted to rows belonging to this map's id.
            if (dataSource.IsManageChange)
            {
                query.AppendFormat(" {0} {1}.{2} = '{3}'",
                query.ToString().Contains(" where ") ? "and" : "where",
                    trackTableName,
                    dataSource.Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_MAP,
                    dataSource.Map.Id.Trim());
            }

            DataSet ds = new DataSet();
            // The rows returned by the query are loaded into the table built from GetSchema, and
            // that table then becomes _table.
            ds.Tables.Add(dataSource.Instance.CrmHelper.GetSchema(dataSource.OrganizationName, query.ToString()));

            _table = dataSource.Instance.CrmHelper.GetResultsFromQueryExpression(dataSource.OrganizationName, query.ToString(), false);
            ds.Tables[0].Load(_table.CreateDataReader());
            _table = ds.Tables[0];

            // A separate Boolean column lets grid edits change the status without touching the raw
            // processed field.
            DataColumn processed = new DataColumn("IsProcessed", Type.GetType("System.Boolean"));
            _table.Columns.Add(processed);

            foreach (DataRow row in _table.Rows)
            {
                if (Convert.ToBoolean(row[dataSource.IsManageChange ? dataSource.Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_PROCESSED : "new_processed"]))
                    row["IsProcessed"] = true;
                else
                    row["IsProcessed"] = false;
            }

            // Accepting here makes the IsProcessed values filled in above count as unchanged, so
            // only later user edits become Modified.
            _table.AcceptChanges();

            bindingSource1.DataSource = _table;

            // Hide the rows that are marked for deletion.
            StringBuilder filter = new StringBuilder();
            string fieldName = dataSource.IsManageChange ? string.Format("{0}id", dataSource.Instance.CrmHelper.ChangeTableName(dataSource.EntityTechnicalName)) : string.Format("new_{0}_trackingid", dataSource.EntityTechnicalName);

            // For example, queued ids a and b give "new_account_trackingid not in ('a','b')".
            foreach (string id in _forDelete)
                filter.AppendFormat("{0}'{1}'", filter.Length == 0 ? string.Format("{0} not in (", fieldName) : ",", id);
            if (filter.Length > 0)
            {
                filter.Append(")");
                _table.DefaultView.RowFilter = filter.ToString();
            }

            gridControl1.DataSource = bindingSource1;

            // Every reload clears the flag, including the reload called from the delete handler.
            _changesMade = false;
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Microsoft CRM Change Data Source Maintenance";
            base.HelpContextKey = 700001;
        }
        #endregion

        #endregion

    }
}
