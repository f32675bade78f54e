/*
 * Maps a column-set column's entity name, and its attribute list as unbounded ntext.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ColumnSetColumnMap : SubclassMap<MsCrm2011ColumnSetColumn>
    {
        public MsCrm2011ColumnSetColumnMap()
        {
            Map(m => m.EntityName);
            Map(m => m.Attributes).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
