/*
 * A List of MapItem, with a constructor that fills it from any sequence of items.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapList : List<MapItem>
    {
        public MapList() { }
        public MapList(IEnumerable<MapItem> source) : base(source) { }
    }
}
