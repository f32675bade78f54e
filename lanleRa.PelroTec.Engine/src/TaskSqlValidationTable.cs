/*
 * Pairs a DataTable with the task name and tenant (database) it belongs to, along with run
 * details. TaskSqlValidation uses the task name and tenant pair to find cached reference tables
 * and to group error rows.
 */
using System;
using System.Data;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Engine
{
	public class TaskSqlValidationTable : EntityBase{
		#region properties
			
		private Guid _id;
        public Guid Id { get { return _id; } set { _id = value; } }
			
		private string _mapId;
        public string MapId { get { return _mapId; } set { _mapId = value; } }
			
		private long _runNumber;
        public long RunNumber { get { return _runNumber; } set { _runNumber = value; } }
			
		private string _tenantName;
        public string TenantName { get { return _tenantName; } set { _tenantName = value; } }

		private string _taskName;
        public string TaskName { get { return _taskName; } set { _taskName = value; } }
			
		/// <summary>
		/// This holds either a reference table built from a validation query or an error table with
		/// the extra error column.
		/// </summary>
		private DataTable _dataTable;
        public DataTable DataTable { get { return _dataTable; } set { _dataTable = value; } }
			
		private DateTime _runDate;
        public DateTime RunDate { get { return _runDate; } set { _runDate = value; } }
			
		private string _tableXml;
		public string TableXml{		get{ return _tableXml;} set{ _tableXml = value;}}

        private string _runUser;
        public string RunUser { get { return _runUser; } set { _runUser = value; } }

        private Map.MapRunType _runType;
        public Map.MapRunType RunType { get { return _runType; } set { _runType = value; } }

		#endregion
		#region constructors
		public TaskSqlValidationTable(){}
		#endregion
		#region methods
		
		/// <summary>
		/// The strings start empty and the DataTable stays null until a task assigns one.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_mapId = string.Empty;
			_tenantName = string.Empty;
			_taskName = string.Empty;
			_tableXml = string.Empty;
            _runUser = string.Empty;
		}
		
		/// <summary>
		/// Every record passes, since no property is required.
		/// </summary>
		public override bool CheckRequired()
		{
			return true;
		}
		
		#endregion
	}
}
