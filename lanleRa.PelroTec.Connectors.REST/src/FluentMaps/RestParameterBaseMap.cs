/*
 * Root mapping for parameters. It owns the Id and the name, technical name, default value,
 * result-select and method columns that every subclass mapping of RestParameterBase shares.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestParameterBaseMap : ClassMap<RestParameterBase>
    {
        public RestParameterBaseMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.ParameterName);
            this.Map(m => m.ParameterTechnicalName);
            // Default value and result select are ntext, so long values are not cut to the default
            // string length.
            this.Map(m => m.DefaultValue).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.RestResultSelect).CustomType("StringClob").CustomSqlType("ntext");

            this.References(m => m.RestMethod);
        }
    }
}
