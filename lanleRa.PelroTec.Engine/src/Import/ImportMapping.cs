/*
 * Data shapes for importing maps across tenants. InvalidTenant describes a tenant reference that
 * is given a new technical name, and ImportMapping pairs a source tenant with its target tenant of
 * a given type.
 */
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.Import
{
    public class InvalidTenant
    {
        public string TenantType { get; set; }
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public string Server { get; set; }

        public string NewTechnicalName { get; set; }
    }

    public class ImportMapping
    {
        public string SourceTenant { get; set; }
        public string TargetTenant { get; set; }
        public string TenantType { get; set; }
    }
}
