/*
 * Pairs a service name with its fields, as filled by OdataMetadataHelper.GetServiceAndFields.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class OdataService
    {
        public string ServiceName { get; set; }

        public IList<OdataServiceFields> Fields { get; set; }
    }
}
