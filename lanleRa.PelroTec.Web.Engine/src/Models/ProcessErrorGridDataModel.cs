/*
 * Has the same shape as MapDataModel: Total, an Errors string and rows as string-keyed
 * dictionaries.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorGridDataModel
    {
        public int Total { get; set; }
        public string Errors { get; set; }
        public List<Dictionary<string, object>> Data { get; set; }
    }
}
