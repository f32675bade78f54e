/*
 * Adds the selected value column to the mapped base column record.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ListColumnMap : SubclassMap<ListColumn>
    {
        public ListColumnMap()
        {
            this.Map(m => m.SelectedValue);
        }
    }
}
