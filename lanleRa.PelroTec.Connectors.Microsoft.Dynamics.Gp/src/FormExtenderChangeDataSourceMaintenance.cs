/*
 * Lists the change records tracked for one map, lets the user filter them, mark them processed or
 * unprocessed and queue selected rows for deletion, then writes deletions and status edits back to
 * the database. GetData builds the SQL from the map and both combo boxes, loads the result into
 * _table and binds it to the grid. Rows queued for deletion are only hidden by a row filter until
 * _worker_DoWork runs. That method first asks about the queued deletions and then about the
 * Processed edits, and it uses the Modified row state to find which rows to update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class FormExtenderChangeDataSourceMaintenance : FormChangeDataSourceMaintenanceBase
	{
		/// <summary>
		/// Makes message 343 appear only on the first delete click for each form instance.
		/// </summary>
		private bool _deleteRunOnce;
		/// <summary>
		/// Holds the last loaded result, and every GetData call replaces it; the save step reads
		/// the row states of this table.
		/// </summary>
		private DataTable _table;
		private System.ComponentModel.IContainer components;
		#region Properties

		private string ChangeTableName
		{
			// Yields an empty string when no map is loaded; otherwise the map's data source must
			// be an ExtenderChangeDataSource or the cast throws.
			get { return _map != null ? ((ExtenderChangeDataSource)_map.DataSource).TrackTableName() : string.Empty; }
		}

		private string IntercompanyId
		{
			get { return _map != null ? ((ExtenderChangeDataSource)_map.DataSource).InterCompanyId : string.Empty; }
		}

		#endregion

		#region Constructor

		public FormExtenderChangeDataSourceMaintenance(string map)
		{
			InitializeComponent();
			_mapId = map;
		}

		#endregion

		#region Form methods

		public override string FormTitle
		{
			get { return "Extender Change Data Source Maintenance"; }
		}

		public override void SetChangeTypes()
		{
			cmbChangeType.Properties.Items.Clear();
			cmbChangeType.Properties.Items.Add("Creates");
			cmbChangeType.Properties.Items.Add("Updates");
			// Putting "All" at index 0 makes index 0 the unfiltered choice; GetData adds an Action
			// filter only when the text is exactly "Creates" or "Updates".
			cmbChangeType.Properties.Items.Insert(0, "All");

			cmbChangeType.SelectedIndex = 0;
		}

		public override void SetStatus()
		{
			// Index 0 adds no Processed filter in GetData.
			cmbStatus.SelectedIndex = 0;
		}

		#endregion

		#region Bar button methods

		public override void barButtonDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridView1.SelectedRowsCount == 0) return;
			if (!_deleteRunOnce)
			{
				MessageHelper.Show(343, MessageBoxButtons.OK, MessageBoxIcon.Information);
				_deleteRunOnce = true;
			}
			// Mark record to be deleted
			foreach (var handle in gridView1.GetSelectedRows())
			{
				var row = gridView1.GetRow(handle) as DataRowView;
				// The ID is only recorded here; nothing is deleted until the background worker
				// runs and the user confirms.
				_forDelete.Add(row["DEX_ROW_ID"].ToString());
			}

			// Reloading, or filtering the loaded table while status edits are pending, hides the
			// rows just queued.
			if (_changesMade)
			{
				_table.DefaultView.RowFilter = "DEX_ROW_ID not in (" + string.Join(",", _forDelete.ToArray()) + ")";
			}
			else
			{
				GetData();
			}
		}

		public override void barButtonProcessSelected(object sender, ItemClickEventArgs e)
		{
			foreach (var handle in gridView1.GetSelectedRows())
			{
				var row = gridView1.GetRow(handle) as DataRowView;
				row["Processed"] = true;
				_changesMade = true;
			}
			// Commits any open cell edit so the new values reach the DataRow, whose Modified state
			// drives the save step.
			gridView1.CloseEditor();
			gridView1.UpdateCurrentRow();
		}

		public override void barButtonUnProcessSelected_ItemClick(object sender, ItemClickEventArgs e)
		{
			foreach (var handle in gridView1.GetSelectedRows())
			{
				var row = gridView1.GetRow(handle) as DataRowView;
				row["Processed"] = false;
				_changesMade = true;
			}
			gridView1.CloseEditor();
			gridView1.UpdateCurrentRow();
		}

		#endregion

		#region Gui Methods

		public override void SetGridColumns()
		{
			// set up the columns
			gridView1.Columns.Clear();
			int i = 0;
			foreach (DataColumn column in _table.Columns)
			{
				var col = new GridColumn
				{
					FieldName = column.ColumnName,
					Caption = column.ColumnName,
					Name = column.ColumnName,
					VisibleIndex = i
				};
				// Only the Processed column stays editable.
				if (column.ColumnName != "Processed")
				{
					col.OptionsColumn.AllowEdit = false;
				}
				gridView1.Columns.Add(col);
				i++;
			}

			// Shows a row count in the footer of the first column.
			var countSummary = new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "DEX_ROW_ID",
				"Count={0}");
			gridView1.Columns[0].Summary.Add(countSummary);
			gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
			gridView1.Appearance.FooterPanel.TextOptions.HAlignment = HorzAlignment.Near;
		}

		#endregion

		#region Data Methods

		private static string SqlLiteral(string value)
		{
			// Doubles single quotes for use inside a quoted SQL literal, for example a'b becomes
			// a''b; null passes through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		public override void GetData()
		{
			// Get Summary Info
			var sql = new StringBuilder();
			sql.AppendFormat(
				"select distinct DEX_ROW_ID, Processed, max(DateCreated) as DateCreated, max(DateProcessed) as DateProcessed, max([Action]) as [Action], Index1, Index2, Index3, ");
			sql.AppendFormat("Index4, Index5, Index6, Index7, Index8, Index9, Index10 ");
			sql.AppendFormat("from {0} where MapId = '{1}' ", ChangeTableName, SqlLiteral(_mapId));

			if (cmbChangeType.SelectedItem.ToString() == "Creates")
			{
				sql.Append("and [Action] = 'CR' ");
			}
			else if (cmbChangeType.SelectedItem.ToString() == "Updates")
			{
				sql.Append("and [Action] = 'UP' ");
			}
			if (cmbStatus.SelectedIndex != 0)
				sql.AppendFormat("and Processed = {0} ", cmbStatus.SelectedIndex == 1 ? 1 : 0);

			sql.Append("group by DEX_ROW_ID, Processed, Index1, Index2, Index3, Index4, Index5, Index6, Index7, ");
			sql.Append("Index8, Index9, Index10 ");
			sql.Append("order by DEX_ROW_ID asc");

			var ds = GPQueryHelper.ExecuteSqlDataSet(sql.ToString(), IntercompanyId);
			_table = ds.Tables[0];
			// Marks every loaded row Unchanged, so only later grid edits show as Modified when
			// saving.
			_table.AcceptChanges();

			// Filter any for deletion
			var fsql = new StringBuilder();
			foreach (var rowId in _forDelete)
				fsql.AppendFormat("{0}{1}", fsql.Length == 0 ? "DEX_ROW_ID not in (" : ",", rowId);

			if (fsql.Length > 0)
			{
				fsql.Append(")");
				_table.DefaultView.RowFilter = fsql.ToString();
			}

			bindingSource1.DataSource = _table;
			gridControl1.DataSource = bindingSource1;
			_changesMade = false;
		}

		#endregion

		#region Background worker

		/// <summary>
		/// Runs deletions before status updates; Cancel at either prompt ends the method at once.
		/// </summary>
		public override void _worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// setup the look and feel
			ScLookAndFeelHelper.SetLookAndFeel();
			// First lets look for anything marked for deletion
			if (_forDelete.Count > 0)
			{
				// Yes deletes, No keeps the IDs queued, and Cancel returns before status changes
				// are looked at.
				var result = MessageHelper.Show(344, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					// Delete the lines specified
					_worker.ReportProgress(1, "Removing deleted lines.");
					var delsql = new StringBuilder();
					foreach (var row in _forDelete)
						delsql.AppendFormat("{0}{1}", delsql.Length == 0 ? "" : ",", row);
					// With IDs 5 and 9 the text becomes "delete from <table> where DEX_ROW_ID in
					// (5,9) and MapId = '<map>'".
					delsql.Insert(0, string.Format("delete from {0} where DEX_ROW_ID in (", ChangeTableName));
					delsql.AppendFormat(") and MapId = '{0}'", SqlLiteral(_mapId));
					GPQueryHelper.ExecuteSql(delsql.ToString(), IntercompanyId);
					// Clearing the queue after the delete means the next GetData no longer filters
					// those IDs.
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
				var saveResult = MessageHelper.Show(345, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (saveResult)
				{
					case DialogResult.Yes:
						// Walks every row in _table, including rows hidden by the deletion filter.
						foreach (DataRow row in _table.Rows)
						{
							if (row.RowState == DataRowState.Modified)
							{
								_worker.ReportProgress(0, "Dex row id " + row["DEX_ROW_ID"]);
								GPQueryHelper.ExecuteSql(
									string.Format("update {0} set Processed = {1} where DEX_ROW_ID = {2} and MapId = '{3}'",
										ChangeTableName, Convert.ToBoolean(row["Processed"]) ? 1 : 0, row["DEX_ROW_ID"],
										SqlLiteral(_mapId)), IntercompanyId);
							}
						}
						break;
					case DialogResult.No:
						break;
					default:
						// Cancel returns without resetting _changesMade.
						return;
				}
				_changesMade = false;
			}
		}

		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(563, 399);
			Name = "FormExtenderChangeDataSourceMaintenance";
			Text = "Extender Change Data Source Maintenance";
			ResumeLayout(false);
		}

		#endregion
	}
}
