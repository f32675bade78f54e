/*
 * Offers a static cache interface whose methods keep nothing. The store calls return at once,
 * GetCachedItem returns a new empty object on every call, and CachedItemExists answers true for
 * any key.
 */
using System.Collections;

namespace lanleRa.PelroTec.Wcf.Library.Cache
{
    public static class ServiceCache
    {
        private static Hashtable _requestCache;

        private static Hashtable RequestCache
        {
            get { return _requestCache ?? (_requestCache = new Hashtable()); }
        }

        public static void CacheRequest(string key, object value)
        {
        }

        public static void CacheItem(string key, object value)
        {
        }

        public static object GetCachedItem(string key)
        {
            return new object();
        }

        public static bool CachedItemExists(string key)
        {
            return true;
        }
    }
}
