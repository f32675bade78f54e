/*
 * Lists real-time change log entries joined with their per-map run statuses in a grid, and lets
 * the user delete or re-run them. On load, the entity and map drop-downs are filled from distinct
 * values already in the log tables, with the entity preselected from the data source's SObject,
 * and the grid columns are built. Rows appear only after Refresh calls GetData. The grid's hidden
 * Id cell and its Selected check box carry each status id and tick state, which the remove and
 * reprocess handlers read back. Both reprocess paths turn statuses into (map name, record id)
 * pairs for ReProcessMaps, which runs each map once over its ids and saves the outcome; every
 * action ends by calling GetData again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	public partial class FormSalesForceRealTimeDataSourceViewLog : PelroTecXtraForm
	{
		/// <summary>
		/// Set from the constructor argument; its SObject picks the entity preselected when the
		/// form loads.
		/// </summary>
		SalesForceRealTimeDataSource _dataSource;

		public FormSalesForceRealTimeDataSourceViewLog(RealTimeDataSourceBase dataSource)
		{
			InitializeComponent();
			// The as cast leaves the field null when the argument is some other
			// RealTimeDataSourceBase type.
			_dataSource = dataSource as SalesForceRealTimeDataSource;
		}

		private void FormSalesForceRealTimeDataSourceViewLog_Load(object sender, EventArgs e)
		{
			InitialiseUI();
		}

		private void InitialiseUI()
		{
			SetDropDowns(_dataSource.SObject);

			// With no log rows, both drop-downs stay empty and the grid columns are not built.
			if (cmbEntity.Items.Count == 0)
			{
				return;
			}

			SetGridColumns();
		}

		private void SetDropDowns(string entity)
		{
			cmbEntity.Items.Clear();
			IList _sfEntities = EntityBase.ReturnSQLResults("select distinct Entity from SalesForceRealTimeDataSourceLog ");

			if (_sfEntities.Count == 0)
			{
				return;
			}

			// Each result item is cast to string here, so the query's single column must come back
			// as text.
			foreach (string _sEntity in _sfEntities)
			{
				cmbEntity.Items.Add(_sEntity);
			}

			// Inserted after the real values so index 0 is always the "All Entities" entry; the
			// SelectedIndex 0 test below and the text comparisons in the handlers both rely on it.
			cmbEntity.Items.Insert(0, "All Entities");
			// Falls back to the "All Entities" entry if the SObject name is not in the list or assigning it throws.
			try
			{
				cmbEntity.SelectedItem = entity;
				if (cmbEntity.SelectedIndex < 0) cmbEntity.SelectedIndex = 0;
			}
			catch
			{
				cmbEntity.SelectedIndex = 0;
			}

			IList _maps;
			// Narrows the map list to maps with statuses for the chosen entity;
			// cmbEntity_SelectionChangeCommitted repeats this when the user changes entity.
			if (cmbEntity.SelectedIndex == 0)
			{
				_maps = EntityBase.ReturnSQLResults("select distinct MapId from SalesForceRealTimeDataSourceLogMapStatus "); 

			}
			else
			{
				// Single quotes in the entity name are doubled so the name stays inside the SQL
				// string literal.
				_maps = EntityBase.ReturnSQLResults(@"select distinct s.MapId
                            from SalesForceRealTimeDataSourceLogMapStatus s
                            inner join SalesForceRealTimeDataSourceLog l
	                            on l.SalesForceRealTimeDataSourceLogId = s.SalesForceRealTimeDataSourceLogId
                            where l.Entity = '" + cmbEntity.SelectedItem.ToString().Replace("'", "''") + "'");
			}

			cmbMap.Items.Clear();
			foreach (string _map in _maps)
			{
				cmbMap.Items.Add(_map);
			}
			// "All Maps" sits at index 0 and is selected, so a fresh load starts unfiltered by
			// map.
			cmbMap.Items.Insert(0, "All Maps");

			cmbMap.SelectedIndex = 0;
		}

		/// <summary>
		/// Each DataPropertyName must equal a column name of the DataTable built in GetData, and
		/// the Names "Id" and "Selected" are the keys the remove and reprocess handlers use to read
		/// cells.
		/// </summary>
		private void SetGridColumns()
		{
			dgvLog.Columns.Clear();

			// Hidden column to store the ItemId.
			var _colId = new DataGridViewTextBoxColumn
			{
				Name = "Id",
				DataPropertyName = "SalesForceRealTimeDataSourceLogMapStatusId",
				ReadOnly = true,
				Visible = false
			};
			dgvLog.Columns.Add(_colId);


			// This is the only editable column. Its ticks live in the bound table's Checked
			// column, which GetData resets to false, so every refresh drops all selections.
			var _colEnabled = new DataGridViewCheckBoxColumn { Name = "Selected", DataPropertyName = "Checked" };
			dgvLog.Columns.Add(_colEnabled);

			var _colEntity = new DataGridViewTextBoxColumn { Name = "Entity", DataPropertyName = "Entity", ReadOnly = true };
			dgvLog.Columns.Add(_colEntity);

			var _colDate = new DataGridViewTextBoxColumn { Name = "Date", DataPropertyName = "LogDate", ReadOnly = true };
			dgvLog.Columns.Add(_colDate);

			var _colAction = new DataGridViewTextBoxColumn { Name = "Action", DataPropertyName = "Action", ReadOnly = true };
			dgvLog.Columns.Add(_colAction);

			var _colMap = new DataGridViewTextBoxColumn { Name = "Map", DataPropertyName = "MapId", ReadOnly = true };
			dgvLog.Columns.Add(_colMap);

			var _colSuccessful = new DataGridViewTextBoxColumn { Name = "Successful", DataPropertyName = "WasSuccessful", ReadOnly = true };
			dgvLog.Columns.Add(_colSuccessful);

			var _colError = new DataGridViewTextBoxColumn { Name = "Error", DataPropertyName = "RunError", ReadOnly = true };
			dgvLog.Columns.Add(_colError);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			GetData();
		}

		private void GetData()
		{
			// With no selection in either drop-down (no log rows), there is nothing to load.
			if (cmbEntity.SelectedItem == null || cmbMap.SelectedItem == null)
			{
				return;
			}
			string _entity = cmbEntity.SelectedItem.ToString();
			string _map = cmbMap.SelectedItem.ToString();
			bool _all = rbAll.Checked;

			// Filters are joined as they are added: the first uses "where" and later ones use
			// "and". For example, entity Account, All Maps and Show Unprocessed give "where
			// l.Entity = 'Account' and WasSuccessful = 0 ".
			StringBuilder _sbWheres = new StringBuilder();

			if (_entity != "All Entities")
			{
				_sbWheres.AppendFormat("where l.Entity = '{0}' ", _entity.Replace("'", "''"));
			}
			if (_map != "All Maps")
			{
				_sbWheres.AppendFormat(_sbWheres.Length == 0 ? "where s.MapId = '{0}' " : "and s.MapId = '{0}' ", _map.Replace("'", "''"));
			}
			// When rbAll is unchecked the unprocessed view is active, so only unsuccessful
			// statuses are listed.
			if (!_all)
			{
				_sbWheres.Append(_sbWheres.Length == 0 ? "where WasSuccessful = 0 " : "and WasSuccessful = 0 ");
			}

			StringBuilder _sbSql = new StringBuilder();
			_sbSql.Append(@"select s.SalesForceRealTimeDataSourceLogMapStatusId, l.Entity, l.LogDate, l.[Action], s.MapId, s.WasSuccessful, s.RunError
                from SalesForceRealTimeDataSourceLog l
	                inner join SalesForceRealTimeDataSourceLogMapStatus s on s.SalesForceRealTimeDataSourceLogId = l.SalesForceRealTimeDataSourceLogId ");
			if (_sbWheres.Length > 0)
			{
				_sbSql.Append(_sbWheres.ToString());
			}

			// Each result row is an object[] in select-list order, which the copy loop below
			// indexes by position.
			IList _rs = EntityBase.ReturnSQLResults(_sbSql.ToString());
			DataTable _dt = new DataTable();
			_dt.Columns.Add(new DataColumn("SalesForceRealTimeDataSourceLogMapStatusId"));
			_dt.Columns.Add(new DataColumn("Checked"));
			_dt.Columns.Add(new DataColumn("Entity"));
			_dt.Columns.Add(new DataColumn("LogDate"));
			_dt.Columns.Add(new DataColumn("Action"));
			_dt.Columns.Add(new DataColumn("MapId"));
			_dt.Columns.Add(new DataColumn("WasSuccessful"));
			_dt.Columns.Add(new DataColumn("RunError"));


			foreach (object[] _o in _rs)
			{
				DataRow _dr = _dt.NewRow();
				// From Entity on, source index i goes to table column i+1, because column 1 is the
				// Checked flag that the query does not return.
				_dr[0] = _o[0];
				_dr[1] = false;
				_dr[2] = _o[1].ToString();
				DateTime _d = Convert.ToDateTime(_o[2]);
				// The date is stored as preformatted text, day first for the en-AU culture setting
				// and month first for any other.
				_dr[3] = _d.ToString(Setup.Instance.Culture == "en-AU" ? "dd/MM/yyyy" : "MM/dd/yyyy");
				_dr[4] = _o[3].ToString();
				_dr[5] = _o[4].ToString();
				_dr[6] = Convert.ToBoolean(_o[5].ToString()) ? "Y" : "N";
				_dr[7] = _o[6];
				_dt.Rows.Add(_dr);
			}

			bindingSource1.DataSource = _dt;
			dgvLog.DataSource = bindingSource1;

		}

		/// <summary>
		/// The confirmation names whichever entity and map filters are set. The show-all or
		/// unprocessed choice plays no part, so successful entries are removed even in the
		/// unprocessed view.
		/// </summary>
		private void btnRemoveProcessed_Click(object sender, EventArgs e)
		{
			string _entity = cmbEntity.SelectedItem.ToString();
			string _map = cmbMap.SelectedItem.ToString();
			string _msg = string.Empty;


			if (_entity != "All Entities" && _map != "All Maps")
			{
				_msg = string.Format("Are you sure you want to remove all successful log entries for the SalesForce entity '{0}' and the map '{1}'?", _entity, _map);
			}
			else if (_entity != "All Entities")
			{
				_msg = string.Format("Are you sure you want to remove all successful log entries for the SalesForce entity '{0}'?", _entity);
			}
			else if (_map != "All Maps")
			{
				_msg = string.Format("Are you sure you want to remove all successful log entries for the map '{0}'?", _map);
			}
			else
			{
				_msg = string.Format("Are you sure you want to remove all successful log entries for all SalesForce entities, and all maps?");
			}

			if (XtraMessageBox.Show(_msg, "SalesForce", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			Cursor _c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Loads every successful status, then narrows the list in memory by the same entity
			// and map filters the grid uses.
			IList<SalesForceRealTimeDataSourceLogMapStatus> _maps = EntityBase.GetByQuery<SalesForceRealTimeDataSourceLogMapStatus>(@"from SalesForceRealTimeDataSourceLogMapStatus where WasSuccessful = 1");
			if (_entity != "All Entities")
			{
				_maps = _maps.Where(x => x.SalesForceRealTimeDataSourceLog.Entity == _entity).ToList();
			}
			if (_map != "All Maps")
			{
				_maps = _maps.Where(x => x.MapId == _map).ToList();
			}

			// Counted before deleting, for the summary message.
			int _mapsDeleted = _maps.Count;

			foreach (SalesForceRealTimeDataSourceLogMapStatus _mapStatus in _maps)
			{
				_mapStatus.Delete();
			}

			// After the statuses go, every log with an empty Maps collection is deleted whatever
			// the filters, so logs emptied by earlier deletions are swept up too.
			List<SalesForceRealTimeDataSourceLog> _logs = EntityBase.GetList<SalesForceRealTimeDataSourceLog>().Where(x => x.Maps.Count == 0).ToList();
			int _logsDeleted = _logs.Count;

			foreach (SalesForceRealTimeDataSourceLog _log in _logs)
			{
				_log.Delete();
			}

			XtraMessageBox.Show(_logsDeleted + " log records deleted" + Environment.NewLine + _mapsDeleted + " map records deleted.", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Information);

			GetData();

			Cursor.Current = _c;
		}

		/// <summary>
		/// Deletes the statuses behind ticked rows, then any logs left with no statuses, and
		/// reports both counts.
		/// </summary>
		private void btnRemoveSelected_Click(object sender, EventArgs e)
		{
			if (XtraMessageBox.Show("Are you sure you want to delete all selected records?", "SalesForce", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}

			Cursor _c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			int _mapsDeleted = 0;

			foreach (DataGridViewRow _dr in dgvLog.Rows)
			{
				// Checked cells hold text such as "True" or "False", which Convert.ToBoolean
				// parses.
				if (Convert.ToBoolean(_dr.Cells["Selected"].Value))
				{
					SalesForceRealTimeDataSourceLogMapStatus _mapStatus = EntityBase.Get<SalesForceRealTimeDataSourceLogMapStatus>(new Guid(_dr.Cells["Id"].Value.ToString()));
					// A status already gone returns null and is skipped, so it is not counted.
					if (_mapStatus != null)
					{
						_mapStatus.Delete();
						_mapsDeleted++;
					}
				}
			}

			List<SalesForceRealTimeDataSourceLog> _logs = EntityBase.GetList<SalesForceRealTimeDataSourceLog>().Where(x => x.Maps.Count == 0).ToList();
			int _logsDeleted = _logs.Count;

			foreach (SalesForceRealTimeDataSourceLog _log in _logs)
			{
				_log.Delete();
			}

			XtraMessageBox.Show(_logsDeleted + " log records deleted" + Environment.NewLine + _mapsDeleted + " map records deleted.", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Information);

			GetData();

			Cursor.Current = _c;
		}

		/// <summary>
		/// Uses the same filter-driven confirmation as btnRemoveProcessed, but acts on unsuccessful
		/// statuses.
		/// </summary>
		private void btnReprocessFailures_Click(object sender, EventArgs e)
		{
			string _entity = cmbEntity.SelectedItem.ToString();
			string _map = cmbMap.SelectedItem.ToString();
			string _msg = string.Empty;


			if (_entity != "All Entities" && _map != "All Maps")
			{
				_msg = string.Format("Are you sure you want to reprocess all unsuccessful log entries for the SalesForce entity '{0}' and the map '{1}'?", _entity, _map);
			}
			else if (_entity != "All Entities")
			{
				_msg = string.Format("Are you sure you want to reprocess all unsuccessful log entries for the SalesForce entity '{0}'?", _entity);
			}
			else if (_map != "All Maps")
			{
				_msg = string.Format("Are you sure you want to reprocess all unsuccessful log entries for the map '{0}'?", _map);
			}
			else
			{
				_msg = string.Format("Are you sure you want to reprocess all unsuccessful log entries for all SalesForce entities, and all maps?");
			}

			if (XtraMessageBox.Show(_msg, "SalesForce", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			Cursor _c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Loads all statuses, keeps the failed ones in memory, then applies the entity and map
			// filters.
			IList<SalesForceRealTimeDataSourceLogMapStatus> _maps = EntityBase.GetList<SalesForceRealTimeDataSourceLogMapStatus>().Where(x => x.WasSuccessful == false).ToList();
			if (_entity != "All Entities")
			{
				_maps = _maps.Where(x => x.SalesForceRealTimeDataSourceLog.Entity == _entity).ToList();
			}
			if (_map != "All Maps")
			{
				_maps = _maps.Where(x => x.MapId == _map).ToList();
			}

			List<string[]> _mapsToProcess = new List<string[]>();
			// A log's Ids value is comma-separated, and each id becomes a (map name, id) pair. For
			// example, map M1 with Ids "a,b" adds ["M1","a"] and ["M1","b"].
			foreach (SalesForceRealTimeDataSourceLogMapStatus _mapStatus in _maps)
			{
				foreach (string _strId in _mapStatus.SalesForceRealTimeDataSourceLog.Ids.Split(','))
				{
					string[] _str = new string[2];
					_str[0] = _mapStatus.MapId;
					_str[1] = _strId;
					_mapsToProcess.Add(_str);
				}
			}

			ReProcessMaps(_mapsToProcess, _maps);

			GetData();

			Cursor.Current = _c;
		}

		/// <summary>
		/// Groups the pairs by map in first-seen order and runs each map once over its distinct
		/// ids. mapStatuses supplies the statuses whose result is saved, so no others are updated.
		/// </summary>
		private void ReProcessMaps(List<string[]> mapsToProcess, IList<SalesForceRealTimeDataSourceLogMapStatus> mapStatuses)
		{
			List<string> _mapNames = new List<string>();
			foreach (string[] _thisMap in mapsToProcess)
			{
				if (!_mapNames.Contains(_thisMap[0]))
				{
					_mapNames.Add(_thisMap[0]);
				}
			}

			foreach (string _mapName in _mapNames)
			{
				// Duplicate ids for one map collapse to one; for example, two logs both listing
				// "a" give a single "a".
				List<string> _ids = new List<string>();

				foreach (string[] _thisMap in mapsToProcess)
				{
					if (_thisMap[0] == _mapName)
					{
						if (!_ids.Contains(_thisMap[1]))
						{
							_ids.Add(_thisMap[1]);
						}
					}
				}

				// Map.Get is called with SecurityCheck.None; a null result is handled in the
				// else branch below.
				Map _map = Map.Get(_mapName, Map.SecurityCheck.None, false, Map.MapRunType.Manual);
				if (_map != null)
				{
					SalesForceRealTimeDataSourceAssociation _association = _map.DataSource as SalesForceRealTimeDataSourceAssociation;

					if (_association != null)
					{
						SalesForceRealTimeDataSource _dataSource = _association.RealTimeDataSource as SalesForceRealTimeDataSource;

						string _sfQuery = _dataSource.ParsedSFQuery;

						// With ids ["a","b"], "= '000000000000000000'" in the parsed query becomes
						// "in ('a','b')". With the single id "a", only the quoted literal is
						// replaced, giving "= 'a'".
						if (_ids.Count() > 1)
						{
							StringBuilder _sb = new StringBuilder();
							foreach (string _id in _ids)
							{
								_sb.AppendFormat("{0}'{1}'", _sb.Length == 0 ? "" : ",", _id);
							}

							_sfQuery = _sfQuery.Replace("= '000000000000000000'", string.Format("in ({0})", _sb.ToString()));
						}
						else
						{
							_sfQuery = _sfQuery.Replace("'000000000000000000'", string.Format("'{0}'", _ids[0]));
						}

						string _errorReturn;
						// The connector behind the map's data source runs the rewritten query. The
						// table built from its result, from the unchanged ParsedSFQuery and the
						// SObject, becomes the map's input.
						SalesForceEnterpriseService.QueryResult _result = ((SalesForceConnector)_map.DataSource.Connector).Help.GetQueryResult(_sfQuery, out _errorReturn);
						if (!string.IsNullOrEmpty(_errorReturn))
						{
							XtraMessageBox.Show("Map '" + _mapName + "' could not be processed:" + Environment.NewLine + _errorReturn, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							continue;
						}

						DataSet _dataSet = new DataSet();

						DataTable _dt = ((SalesForceConnector)_map.DataSource.Connector).Help.CreateDataTableFromQueryResult(_dataSource.ParsedSFQuery, _dataSource.SObject, _result, out _errorReturn);

						_dataSet.Tables.Add(_dt);

						// The returned destination's Success, AllErrors and LastError decide which
						// branch updates the statuses.
						DestinationBase _destination = _map.Run(_dt);

						if (_destination.Success)
						{
							// A status is marked successful only when its MapId is this map and
							// every id of its log was in this run. For example, if the run covered
							// ["a","b","c"], a log with Ids "a,b" passes, while one with "a,d"
							// keeps its old state.
							foreach (SalesForceRealTimeDataSourceLogMapStatus _mapStatus in mapStatuses)
							{
								string[] _ids2 = _mapStatus.SalesForceRealTimeDataSourceLog.Ids.Split(',');
								bool _allok = true;
								foreach (string _id2 in _ids2)
								{
									if (!_ids.Contains(_id2))
									{
										_allok = false;
									}
								}
								if (_allok && _mapStatus.MapId == _mapName)
								{
									_mapStatus.WasSuccessful = true;
									_mapStatus.RunError = string.Empty;
									_mapStatus.Save();
								}
							}

							XtraMessageBox.Show("Map '" + _mapName + "' has processed successfully", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// On failure, statuses for this map whose ids all appear in the id
							// list get AllErrors saved as RunError, while the message shows only
							// LastError.
							foreach (SalesForceRealTimeDataSourceLogMapStatus _mapStatus in mapStatuses)
							{

								if (_mapStatus.SalesForceRealTimeDataSourceLog.Ids.Split(',').All(x => _ids.Contains(x)) && _mapStatus.MapId == _mapName)
								{
									_mapStatus.WasSuccessful = false;
									_mapStatus.RunError = _destination.AllErrors;
									_mapStatus.Save();
								}
							}
							XtraMessageBox.Show("Map '" + _mapName + "' has processed with errors:" + Environment.NewLine + _destination.LastError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						// When the map's data source is not a real-time association, matching
						// statuses are saved as failed with a fixed message and the map is not
						// run.
						foreach (SalesForceRealTimeDataSourceLogMapStatus _mapStatus in mapStatuses)
						{

							if (_mapStatus.SalesForceRealTimeDataSourceLog.Ids.Split(',').All(x => _ids.Contains(x)) && _mapStatus.MapId == _mapName)
							{
								_mapStatus.WasSuccessful = false;
								_mapStatus.RunError = "Could not access the data source for this map";
								_mapStatus.Save();
							}
						}

					}


				}
				else
				{
					// When Map.Get returns null but a lookup by name finds the map, the user is
					// told they lack access; a name found by neither lookup is skipped without a
					// message.
					Map _map2 = EntityBase.Get<Map>(_mapName);

					if (_map2 != null)
					{
						XtraMessageBox.Show("You do not have access to run the map '" + _mapName + "'", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			
		}

		/// <summary>
		/// Builds the same pairs as btnReprocessFailures, but from ticked rows, and passes only
		/// those statuses on for updating.
		/// </summary>
		private void btnReprocessSelected_Click(object sender, EventArgs e)
		{
			if (XtraMessageBox.Show("Are you sure you want to re-process all selected log items?", "SalesForce", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}

			Cursor _c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;


			List<string[]> _mapsToProcess = new List<string[]>();
			IList<SalesForceRealTimeDataSourceLogMapStatus> _mapStatuses = new List<SalesForceRealTimeDataSourceLogMapStatus>();
			foreach (DataGridViewRow _dr in dgvLog.Rows)
			{
				if (Convert.ToBoolean(_dr.Cells["Selected"].Value))
				{
					SalesForceRealTimeDataSourceLogMapStatus _mapStatus = EntityBase.Get<SalesForceRealTimeDataSourceLogMapStatus>(new Guid(_dr.Cells["Id"].Value.ToString()));
					if (_mapStatus != null)
					{
						_mapStatuses.Add(_mapStatus);
						foreach (string _strId in _mapStatus.SalesForceRealTimeDataSourceLog.Ids.Split(','))
						{
							string[] _str = new string[2];
							_str[0] = _mapStatus.MapId;
							_str[1] = _strId;
							_mapsToProcess.Add(_str);
						}
					}
				}
			}

			ReProcessMaps(_mapsToProcess, _mapStatuses);

			GetData();

			Cursor.Current = _c;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// SelectionChangeCommitted fires only for user changes, so setting cmbMap.SelectedIndex
		/// below does not trigger cmbMap's handler. The grid is cleared so rows from the old filter
		/// stay hidden until Refresh.
		/// </summary>
		private void cmbEntity_SelectionChangeCommitted(object sender, EventArgs e)
		{
			IList _maps;
			if (cmbEntity.SelectedIndex == 0)
			{
				_maps = EntityBase.ReturnSQLResults("select distinct MapId from SalesForceRealTimeDataSourceLogMapStatus "); 

			}
			else
			{
				_maps = EntityBase.ReturnSQLResults(@"select distinct s.MapId
                            from SalesForceRealTimeDataSourceLogMapStatus s
                            inner join SalesForceRealTimeDataSourceLog l
	                            on l.SalesForceRealTimeDataSourceLogId = s.SalesForceRealTimeDataSourceLogId
                            where l.Entity = '" + cmbEntity.SelectedItem.ToString().Replace("'", "''") + "'");
			}

			cmbMap.Items.Clear();
			foreach (string _map in _maps)
			{
				cmbMap.Items.Add(_map);
			}
			cmbMap.Items.Insert(0, "All Maps");

			cmbMap.SelectedIndex = 0;

			bindingSource1.DataSource = null;
		}

		/// <summary>
		/// Clears the grid so the shown rows never belong to a different map filter; Refresh
		/// reloads them.
		/// </summary>
		private void cmbMap_SelectionChangeCommitted(object sender, EventArgs e)
		{
			bindingSource1.DataSource = null;

		}
	}
}
