/*
 * One selectable value for a RestMethodField, with a description and an IsDefault flag, tied to
 * that field by a many-to-one reference.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodFieldOptionMap : ClassMap<RestMethodFieldOption>
    {
        public RestMethodFieldOptionMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.Description);
            this.Map(m => m.OptionValue);
            this.Map(m => m.IsDefault);

            this.References(m => m.RestMethodField);
        }
    }
}
