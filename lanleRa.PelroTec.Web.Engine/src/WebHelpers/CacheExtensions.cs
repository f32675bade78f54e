/*
 * Adds get-or-store helpers to the ASP.NET cache. The overloads that take a generator call it only
 * when the key is missing. All overloads end in the four-argument form, which inserts the value
 * with an absolute expiry and returns whatever the key held.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace lanleRa.PelroTec.Web.Engine.WebHelpers
{
    /// <summary>
    /// Extensions for caching
    /// </summary>
    public static class CacheExtensions
    {
        /// <summary>
        /// Very simple cache extensions. Uses the cache to get or store any data.
        /// Manually remove the cache key to update the cache
        /// </summary>
        /// <typeparam name="T">The type to store in the cache</typeparam>
        /// <param name="cache">The cache instance this extension is based off of</param>
        /// <param name="key">The key for the cache entry.</param>
        /// <param name="generator">The expensive method that generates data if the cache is empty.</param>
        /// <returns>The cached item or the data that was generated</returns>
        public static T GetOrStore<T>(this Cache cache, string key, Func<T> generator)
        {
            // When the key is already present, or no generator is given, default(T) is passed on.
            // The final overload then returns the stored entry and ignores that default.
            return GetOrStore<T>(cache, key, cache[key] != null || generator == null ? default(T) : generator(), DefaultCacheExpiration);
        }

        public static T GetOrStore<T>(this Cache cache, string key, Func<T> generator, double expireInMinutes)
        {
            return GetOrStore<T>(cache, key, cache[key] != null || generator == null ? default(T) : generator(), expireInMinutes);
        }


        public static T GetOrStore<T>(this Cache cache, string key, T obj)
        {
            return GetOrStore(cache, key, obj, DefaultCacheExpiration);
        }


        /// <summary>
        /// A single lock shared by every key and every caller of these extensions.
        /// </summary>
        private static object sync = new object();
        public static T GetOrStore<T>(this Cache cache, string key, T obj, double expireInMinutes)
        {
            object o = cache[key];
            if (o == null)
            {
                //slide a fast responding lock check since it will run a ton in a heavy 
                //loading environment.                 
                lock (sync) // just a random static object to sync on
                {
                    o = cache[key];
                    if (o == null)
                    {
                        //check if obj is null
                        o = obj == null ? default(T) : obj;
                        // The expiry is absolute. With the default of 5, an entry is dropped five
                        // minutes after it is inserted, however often it is read.
                        if (o != null)
                            cache.Insert(key, o, null, DateTime.Now.AddMinutes(expireInMinutes), Cache.NoSlidingExpiration);
                    }
                }
            }

            // An existing entry of another type throws InvalidCastException here.
            return (T)o;
        }

        #region Defaults

        /// <summary>
        /// Minutes of lifetime used by the overloads that take no expiry.
        /// </summary>
        public const int DefaultCacheExpiration = 5; // five minutes

        #endregion
    }
}
