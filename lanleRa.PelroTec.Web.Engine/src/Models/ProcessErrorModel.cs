/*
 * Describes one run with errors: run header text and a list of tenant entries, each with a Guid,
 * server and technical name.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorModel
    {
        public string MapId { get; set; }
        public string MapDescription { get; set; }
        public long RunNumber { get; set; }
        public string RunDate { get; set; }
        public string RunUser { get; set; }
        public string RunType { get; set; }

        public List<ProcessErrorTenantModel> Errors { get; set; }
    }

    public class ProcessErrorTenantModel
    {
        public Guid Id { get; set; }
        public string TenantServer { get; set; }
        public string TenantTechnical { get; set; }
    }
}
