/*
 * One filter rule on a result column: a select token, a comparison operator and a value to compare
 * against, tied many-to-one to its RestMethodResultColumn.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodResultColumnFilterMap : ClassMap<RestMethodResultColumnFilter>
    {
        public RestMethodResultColumnFilterMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.SelectToken);
            this.Map(m => m.FilterOperator);
            this.Map(m => m.SelectValue);

            this.References(m => m.RestMethodResultColumn);
        }
    }
}
