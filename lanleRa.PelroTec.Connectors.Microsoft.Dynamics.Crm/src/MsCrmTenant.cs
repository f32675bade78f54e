/*
 * Holds the settings of one CRM tenant, adding a service address to the base tenant data. Equality
 * and copying both take ServiceUrl into account, so two tenants that differ only in that address
 * are treated as distinct.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using System.Windows.Forms;

#endregion

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    [DataContract]
    public class MsCrmTenant : TenantBase
    {
        #region Variables

        private string _serviceUrl;

        #endregion

        #region Properties
 
        [DataMember]
        public virtual string ServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        #endregion
		
		#region Constructors

        public MsCrmTenant(Map map) : base(map) {}

		public MsCrmTenant(){}

		#endregion

        #region Methods

        public override bool AllowRun()
        {
            return true;
        }

        /// <summary>
        /// Returns false for null or for any object that is not an MsCrmTenant. Otherwise it
        /// requires base equality plus an ordinal string match of ServiceUrl, where two nulls count
        /// as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool same = false;

            if (obj != null)
            {
                MsCrmTenant otherTenant = obj as MsCrmTenant;

                if (otherTenant != null)
                {
                    same = (base.Equals(obj)) && (ServiceUrl == otherTenant.ServiceUrl);
                }
            }
            return same;
        }

        /// <summary>
        /// Builds a new tenant bound to the given map, copying the listed identity, selection and
        /// address properties.
        /// </summary>
        public override TenantBase CopyTenant(Map map)
        {
            return new MsCrmTenant(map)
            {
                IsUserAdded = IsUserAdded,
                Name = Name,
                Selected = Selected,
                ServerName = ServerName,
                ServiceUrl = ServiceUrl,
                TechnicalName = TechnicalName
            };
        }

        #endregion
    }
}
