/*
 * Persists every XmlFileDestination setting in its own column, named after its property, beside
 * the base-class columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class XmlFileDestinationMap : SubclassMap<XmlFileDestination>
    {
        public XmlFileDestinationMap()
        {
            Map(m => m.Path);
            Map(m => m.AppendDateTime);
            Map(m => m.OverwriteExisting);
            // StringClob with ntext stores XmlFormat as large text rather than a length-limited
            // string.
            Map(m => m.XmlFormat).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.XmlUri);
            Map(m => m.SeparateFiles);
            Map(m => m.AppendKeyField);
        }
    }
}
