/*
 * Stores connection string templates as Name, Selection and ConnectionString columns, keyed by Id.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class ConnectionStringTemplateMap : ClassMap<ConnectionStringTemplate>
    {
        public ConnectionStringTemplateMap()
        {
            // Assigned means NHibernate creates no key, so callers must set Id before saving.
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.Name);
            Map(x => x.Selection);
            Map(x => x.ConnectionString);
        }
    }
}
