/*
 * Records whether processing one map succeeded for one SalesForce real-time event log, with any
 * error text and the time it ran. It is a persisted entity: setup starts every status as
 * unsuccessful, and the required check needs both the log and the map id.
 */
using System;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	public class SalesForceRealTimeDataSourceLogMapStatus : EntityBase
	{
		private Guid _id;
		private SalesForceRealTimeDataSourceLog _log;
		private String _map;
		private bool _successful;
		private string _error;
		private DateTime _processTime;

		public virtual Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual SalesForceRealTimeDataSourceLog SalesForceRealTimeDataSourceLog
		{
			get { return _log; }
			set { _log = value; }
		}

		public virtual String MapId
		{
			get { return _map; }
			set { _map = value; }
		}

		public virtual bool WasSuccessful
		{
			get { return _successful; }
			set { _successful = value; }
		}

		public virtual String RunError
		{
			get { return _error; }
			set { _error = value; }
		}

		public virtual DateTime ProcessTime
		{
			get { return _processTime; }
			set { _processTime = value; }
		}

		public SalesForceRealTimeDataSourceLogMapStatus() { }

		public SalesForceRealTimeDataSourceLogMapStatus(SalesForceRealTimeDataSourceLog log, String map)
		{
			_log = log;
			_map = map;
		}

		public override void HandleDerivedSetup()
		{
			_successful = false;
		}

		public override bool CheckRequired()
		{
			// Error text and process time may stay empty, since only the log and the map id are
			// required.
			return _log != null && _map != null;
		}
	}
}
