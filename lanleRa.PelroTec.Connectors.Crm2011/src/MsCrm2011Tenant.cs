/*
 * Defines a CRM tenant that adds a service URL to the base tenant's fields. Two tenants are equal
 * when the base comparison holds and their service URLs match, and CopyTenant builds a copy bound
 * to another map.
 */
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract]
    public class MsCrm2011Tenant : TenantBase
    {
        string _serviceUrl;

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization leaves it out.
        /// </summary>
        public virtual string ServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        public MsCrm2011Tenant(Map map) :
            base(map)
        { }
        public MsCrm2011Tenant() :
            base()
        { }

        /// <summary>
        /// Tenants of this type are always allowed to run.
        /// </summary>
        public override bool AllowRun()
        {
            return true;
        }

        /// <summary>
        /// Objects of any other type, and null, compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equals = false;
			if (obj != null)
			{
				MsCrm2011Tenant other = obj as MsCrm2011Tenant;
				if (other != null)
				{
                    equals =
                        base.Equals(obj) &&
                        ServiceUrl == other.ServiceUrl;
				}
			}
			return equals;
        }

        /// <summary>
        /// Copies the listed tenant fields onto a new tenant bound to the given map.
        /// </summary>
        public override TenantBase CopyTenant(Map map)
        {
            return new MsCrm2011Tenant(map)
            {
                Name = Name,
                Selected = Selected,
                ServerName = ServerName,
                TechnicalName = TechnicalName,
                ServiceUrl = ServiceUrl,
                IsUserAdded = IsUserAdded
            };
        }
    }
}
