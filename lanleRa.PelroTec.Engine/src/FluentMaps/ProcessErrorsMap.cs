/*
 * Maps ProcessErrors, the record WcfHelper saves when replaying SaveProcessErrors requests. Map
 * id, run number, tenant names, run date, user, run type and error count are columns, and the
 * error data table XML is stored as ntext.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class ProcessErrorsMap : ClassMap<ProcessErrors>
    {
        public ProcessErrorsMap()
        {
            Id(x => x.Id);
            Map(x => x.MapId);
            Map(x => x.RunNumber);
            Map(x => x.TenantServerName);
            Map(x => x.TenantTechnicalName);
            Map(x => x.DataTableXml).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.RunDate);
            Map(x => x.RunUser);
            Map(x => x.RunType);
            Map(x => x.ErrorCount);
        }
    }
}
