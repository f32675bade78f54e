/*
 * Written for the build: the "ipFilter" configuration section, holding the named filters and the
 * name of the filter IPFilterModule applies, e.g.
 *   <ipFilter>
 *     <httpModule FilterName="Default" />
 *     <filters>
 *       <add name="Default" defaultBehavior="Deny"><allow hostsIPv4="127.0.0.1/32" /></add>
 *     </filters>
 *   </ipFilter>
 */
using System.Configuration;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class IPFilterConfiguration : ConfigurationSection
    {
        public static IPFilterConfiguration Default
        {
            get { return (IPFilterConfiguration)ConfigurationManager.GetSection("ipFilter"); }
        }

        [ConfigurationProperty("filters")]
        public FilterConfigurationCollection Filters
        {
            get { return (FilterConfigurationCollection)base["filters"]; }
        }

        [ConfigurationProperty("httpModule")]
        public HttpModuleConfiguration HttpModuleConfig
        {
            get { return (HttpModuleConfiguration)base["httpModule"]; }
        }
    }
}
