/*
 * One filter rule: separate IPv4 and IPv6 range lists and the IPFilterType to report when an
 * address falls in any of them. The lists are stored as given, and CheckAddress searches only the
 * one for the stated address family.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public class IPFilterItem
    {
        private IList<IPRange> _rangesv4;
        private IList<IPRange> _rangesv6;
        private IPFilterType _result;

        public IPFilterType FilterType
        {
            get { return _result; }
        }

        public IList<IPRange> ItemsIPv4
        {
            get { return _rangesv4; }
        }

        public IList<IPRange> ItemsIPv6
        {
            get { return _rangesv6; }
        }

        public IPFilterItem(IList<IPRange> ipranges4, IList<IPRange> ipranges6, IPFilterType result)
        {
            if (ipranges4 == null)
                throw new ArgumentNullException("ipranges4");
            if (ipranges6 == null)
                throw new ArgumentNullException("ipranges6");

            _result = result;

            _rangesv4 = ipranges4;
            _rangesv6 = ipranges6;
        }

        public IPFilterType CheckAddress(IPAddress ipAddress, IPAddressType addressType)
        {
            if (addressType == IPAddressType.IPv4)
            {
                for (int i = 0; i < _rangesv4.Count; i++)
                {
                    if (_rangesv4[i].IsMatch(ipAddress))
                        return _result;
                }
            }
            else
            {
                for (int i = 0; i < _rangesv6.Count; i++)
                {
                    if (_rangesv6[i].IsMatch(ipAddress))
                        return _result;
                }
            }

            return IPFilterType.NoMatch;
        }
    }
}
