/*
 * Maps RollingColumn: an identifier, its next number and a description, as plain columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class RollingColumnMap : ClassMap<RollingColumn>
    {
        public RollingColumnMap()
        {
            Id(m => m.Id);
            Map(m => m.NextNumber);
            Map(m => m.Description);
        }

    }
}
