/*
 * Records which user made which check type and when, one row per activity.
 */
using System;
using lanleRa.PelroTec;
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MapActivityMap : ClassMap<MapActivity>
    {
        public MapActivityMap()
        {
            // Assigned ids must be set in code before saving; NHibernate will not generate them.
            this.Id(m => m.Id).GeneratedBy.Assigned();
            this.Map(m => m.AdUser);
            this.Map(x => x.CheckType);
            this.Map(x => x.DateTime);
        }
    }
}
