/*
 * Written for the build: a named list of filter items checked in order; the first item that
 * matches an address decides (Allow or Deny), and an address no item matches gets the default
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public class IPFilter
    {
        public string Name { get; private set; }
        public IList<IPFilterItem> Items { get; private set; }
        public IPFilterType DefaultBehavior { get; private set; }

        public IPFilter(string name, IList<IPFilterItem> items, IPFilterType defaultBehavior)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            Name = name;
            Items = items;
            DefaultBehavior = defaultBehavior;
        }

        public IPFilterType CheckAddress(IPAddress ipAddress)
        {
            IPAddressType addressType = ipAddress.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddressType.IPv6 : IPAddressType.IPv4;
            foreach (IPFilterItem item in Items)
            {
                IPFilterType result = item.CheckAddress(ipAddress, addressType);
                if (result != IPFilterType.NoMatch)
                    return result;
            }

            return DefaultBehavior;
        }
    }
}
