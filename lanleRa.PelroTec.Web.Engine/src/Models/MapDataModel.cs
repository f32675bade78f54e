/*
 * Holds a grid payload: a Total count, an Errors string and the rows, each a string-keyed
 * dictionary of values.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapDataModel
    {
        public int Total { get; set; }
        public string Errors { get; set; }
        public List<Dictionary<string, object>> Data { get; set; }
    }
}
