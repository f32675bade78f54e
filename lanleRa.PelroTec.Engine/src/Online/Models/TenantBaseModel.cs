/*
 * Common base for tenant descriptions returned to the front end: display name, server name and
 * technical name. Concrete tenant types derive from it.
 */
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.Online.Models
{
    public abstract class TenantBaseModel
    {
        #region properties
        public string Name { get; set; }
        public string ServerName { get; set; }
        public string TechnicalName { get; set; }
        #endregion properties
    }
}
