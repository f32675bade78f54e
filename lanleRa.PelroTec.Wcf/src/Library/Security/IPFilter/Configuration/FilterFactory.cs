/*
 * Turns filter configuration into runtime objects: every item becomes an IPFilterItem whose
 * comma-separated host strings are parsed into IPRange lists, and the items, in configuration
 * order, form an IPFilter with the configuration's name and default behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public static class FilterFactory
    {
        public static IPFilter Create(FilterConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            var filters = from f in configuration.Filters
                          select Create(f);

            IPFilterItem[] items = filters.ToArray();
            return new IPFilter(configuration.Name, items, configuration.DefaultBehavior);
        }

        public static IPFilterItem Create(FilterConfigurationItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // NoMatch is what an item reports when none of its ranges hit, so an item of that type
            // could never change a result.
            if (item.FilterType == IPFilterType.NoMatch)
                throw new ArgumentException("The item has an invalid FilterType : '" + item.FilterType.ToString() + "'",
                                            "item");

            if (String.IsNullOrEmpty(item.HostsIPv4) && String.IsNullOrEmpty(item.HostsIPv6))
                throw new ArgumentException("The item does not have any hosts set.", "item");

            String[] ipv4 = (item.HostsIPv4 ?? String.Empty).Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            String[] ipv6 = (item.HostsIPv6 ?? String.Empty).Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);

            var rangesv4 = from s in ipv4
                         select IPRange.Parse(s);

            var rangesv6 = from s in ipv6
                           select IPRange.Parse(s);


            // ToArray parses every entry now, so a malformed host throws from Create rather than
            // later during a request.
            IList<IPRange> items4 = rangesv4.ToArray();
            IList<IPRange> items6 = rangesv6.ToArray();

            return new IPFilterItem(items4, items6, item.FilterType);
        }

    }
}
