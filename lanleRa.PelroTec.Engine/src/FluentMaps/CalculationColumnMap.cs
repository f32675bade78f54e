/*
 * Adds a calculation column's script Code, stored as ntext, and its ReturnType to the column
 * hierarchy.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class CalculationColumnMap : SubclassMap<CalculationColumn>
    {
        public CalculationColumnMap()
        {
            Map(m => m.Code).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.ReturnType);
        }
    }
}
