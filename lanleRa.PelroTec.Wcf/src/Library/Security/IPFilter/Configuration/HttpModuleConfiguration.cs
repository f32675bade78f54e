/*
 * Configuration element for the HTTP module, holding the required FilterName attribute that
 * IPFilterModule uses to choose which configured filter to build.
 */
using System;
using System.Configuration;


namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class HttpModuleConfiguration : ConfigurationElement
    {
        private const String _filterNameAttribute = "FilterName";

        [ConfigurationProperty(_filterNameAttribute, IsRequired = true)]
        public String FilterName
        {
            get { return base[_filterNameAttribute] as String; }
        }
    }
}
