/*
 * Maps the change-tracking source's organization, instance, option-set and change settings.
 * FilterFields is stored as unbounded text.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ChangeDataSourceMap : SubclassMap<MsCrm2011ChangeDataSource>
    {
        public MsCrm2011ChangeDataSourceMap()
        {
            Map(m => m.OrganizationName);
            Map(m => m.ReturnOptionSetsAsStrings);
            Map(m => m.IsManageChange);
            // StringClob with ntext keeps long filter text from being held to the short default
            // string length.
            Map(m => m.FilterFields).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.InstanceName);
        }
    }    
}
