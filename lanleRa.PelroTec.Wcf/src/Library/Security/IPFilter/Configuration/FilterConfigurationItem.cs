/*
 * One configured rule: a result type and comma-separated IPv4 and IPv6 host lists.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class FilterConfigurationItem
    {
        public IPFilterType FilterType { get; set; }
        public String HostsIPv4 { get; set; }
        public String HostsIPv6 { get; set; }
    }
}
