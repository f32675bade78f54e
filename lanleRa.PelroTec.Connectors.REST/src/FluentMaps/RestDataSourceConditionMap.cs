/*
 * Stores one name-and-value pair as a condition row. It is tied many-to-one to its RestDataSource,
 * which loads these rows eagerly through its Conditions collection.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    class RestDataSourceConditionMap : ClassMap<RestDataSourceCondition>
    {
        public RestDataSourceConditionMap()
        {
            this.Id(i => i.Id);
            this.Map(m => m.ParameterName);
            this.Map(m => m.ParameterValue);

            this.References(m => m.RestDataSource);
        }
    }
}
