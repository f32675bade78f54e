/*
 * Maps the list-option lookup column's entity, attribute, column name, option name, default value
 * and selected option. All of them are stored as plain columns on the subclass.
 */
using System;
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ListOptionLookupColumnMap : SubclassMap<MsCrm2011ListOptionLookupColumn>
    {
        public MsCrm2011ListOptionLookupColumnMap()
            : base()
        {
            Map(m => m.Entity);
            Map(m => m.EntityName);
            Map(m => m.Attribute);
            Map(m => m.ColumnName);
            Map(m => m.Name);
            Map(m => m.DefaultValue);
            Map(m => m.MsCrm2011ListOptionLookupColumnOption);
        }
    }
}
