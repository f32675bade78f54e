/*
 * Maps LogEventLog entries: event type, user, machine and time as columns, with the message stored
 * as ntext large text.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
	public class LogEventLogMap : ClassMap<LogEventLog>
	{
		public LogEventLogMap()
		{
			Id(m => m.Id);
			Map(m => m.Message).CustomType("StringClob").CustomSqlType("ntext");
			Map(m => m.EventType);
			Map(m => m.UserName);
			Map(m => m.MachineName);
			Map(m => m.EventDateTime);
		}
	}
}
