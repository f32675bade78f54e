/*
 * Maps SystemMessage: title, start and end dates and type as columns, with the message body stored
 * as ntext large text.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
	public class SystemMessageMap : ClassMap<SystemMessage>
	{
		private SystemMessageMap()
		{
			Id(m => m.Id);
			Map(m => m.MessageTitle);
			Map(m => m.Message).CustomType("StringClob").CustomSqlType("ntext");
			Map(m => m.StartDate);
			Map(m => m.EndDate);
			Map(m => m.MessageType);
		}
	}
}
