/*
 * Persists one source-to-target column pair with its operator, as a child row of a SQL Server
 * lookup column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MssqlLookupColumnRelationMap : ClassMap<MssqlLookupColumnRelation>
    {
        public MssqlLookupColumnRelationMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.SourceColumn);
            this.Map(m => m.TargetColumn);
            this.Map(m => m.Operator);
            this.References(m => m.MssqlLookupColumn);
        }
    }
}
