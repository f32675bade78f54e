/*
 * Registers the IP filter as a WCF service behavior element: configuration supplies the required
 * filterName attribute, and when WCF builds the behavior, CreateBehavior returns an
 * IPFilterServiceBehavior for that name, matching the type BehaviorType reports.
 */
using System;
using System.Configuration;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public class IPFilterBehaviorExtension : BehaviorExtensionElement
    {
        [ConfigurationProperty("filterName", IsRequired = true)]
        public virtual string FilterName
        {
            get { return base["filterName"] as string; }

            set
            {
                // Writes go into the element's property bag, the same store the getter and
                // configuration loading use.
                base["filterName"] = value;
            }
        }

        protected override object CreateBehavior()
        {
            return new IPFilterServiceBehavior(this.FilterName);
        }

        public override Type BehaviorType
        {
            get
            {
                return typeof(IPFilterServiceBehavior);
            }
        }
    }
}
