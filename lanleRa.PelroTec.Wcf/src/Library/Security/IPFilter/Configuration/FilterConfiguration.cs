/*
 * Written for the build: one named filter of the ipFilter section: its behaviour for addresses no
 * item matches and its items, each an <allow> or <deny> element with hostsIPv4 / hostsIPv6 lists
 * (comma separated, a range as address/prefix length).
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class FilterConfiguration : ConfigurationElement
    {
        private readonly List<FilterConfigurationItem> _filters = new List<FilterConfigurationItem>();

        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public String Name
        {
            get { return base["name"] as String; }
        }

        [ConfigurationProperty("defaultBehavior", DefaultValue = IPFilterType.Deny)]
        public IPFilterType DefaultBehavior
        {
            get { return (IPFilterType)base["defaultBehavior"]; }
        }

        public IList<FilterConfigurationItem> Filters
        {
            get { return _filters; }
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            if (elementName != "allow" && elementName != "deny")
                return base.OnDeserializeUnrecognizedElement(elementName, reader);

            _filters.Add(new FilterConfigurationItem
            {
                FilterType = elementName == "allow" ? IPFilterType.Allow : IPFilterType.Deny,
                HostsIPv4 = reader.GetAttribute("hostsIPv4"),
                HostsIPv6 = reader.GetAttribute("hostsIPv6")
            });
            reader.Skip();
            return true;
        }
    }
}
