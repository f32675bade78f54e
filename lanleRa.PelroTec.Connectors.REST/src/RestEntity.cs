/*
 * Holds one call to a web service method: the request body, the URL, key field values as
 * name/value pairs, and the method being called.
 */
using lanleRa.PelroTec.Connectors.REST.Helpers;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestEntity
    {
        public string MethodBody { get; set; }

        public string MethodUrl { get; set; }

        public List<KeyValuePair<string, object>> KeyFieldData { get; set; }

        public RestMethod RestMethod { get; set; }
    }
}
