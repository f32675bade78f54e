/*
 * Describes an address block as address bytes plus a prefix length in bits, parsed from
 * "address/prefix", from a bare address that matches only itself, or from a lone wildcard
 * character that matches everything. Contains compares whole bytes first, then the leftover high
 * bits of the next byte.
 */
using System;
using System.Linq;
using System.Net;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{

    public class IPRange
    {
        private static readonly Char[] _wildcardChars = new Char[] {'*', 'x', 'X'};
        private readonly Byte[] _address;
        private readonly Int32 _prefixLength;

        private IPRange(Byte[] address, Int32 prefixLength)
        {
            _address = address;
            _prefixLength = prefixLength;
        }

        #region Methods and Functions

        public static IPRange Parse(String value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (IsWildcard(value))
            {
                value = "0.0.0.0/0";
            }

            String[] s = value.Split(Char.Parse("/"));

            Byte[] address;
            Int32 prefixLength;
            if (s.Length == 2)
            {
                address = IPAddress.Parse(s[0]).GetAddressBytes();
                prefixLength = Convert.ToInt32(s[1], 10);
            }
            else if (value.IndexOf('/') != -1)
            {
                address = IPAddress.Parse("").GetAddressBytes();
                prefixLength = Convert.ToInt32(s[0] , 10);
            }
            else
            {
                address = IPAddress.Parse(s[0]).GetAddressBytes();
                // The prefix covers every bit, 32 for IPv4 or 128 for IPv6, so only that exact
                // address matches.
                prefixLength = address.Length * 8;
            }

            return new IPRange(address, prefixLength);
        }

        public Boolean IsMatch(IPAddress address)
        {
            return Contains(address.GetAddressBytes());
        }

        public Boolean Contains(Byte[] address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            // IPv4 and IPv6 byte arrays differ in length, so they never match each other unless
            // the prefix is 0.
            if (address.Length != _address.Length && _prefixLength != 0)
            {
                return false;
            }

            Int32 i = 0;
            Int32 prefixLength = _prefixLength;
            while (prefixLength >= 8)
            {
                if (address[i] != _address[i])
                {
                    return false;
                }

                i++;
                prefixLength -= 8;
            }

            if (prefixLength > 0)
            {
                Byte mask = (Byte) ~(0xff >> prefixLength);
                if ((address[i] & mask) != (_address[i] & mask))
                {
                    return false;
                }
            }

            return true;
        }

        private static Boolean IsWildcard(String value)
        {
            if (value.Length != 1)
            {
                return false;
            }

            return _wildcardChars.Contains(value[0]);
        }
        #endregion //Methods and Functions
    }
}
