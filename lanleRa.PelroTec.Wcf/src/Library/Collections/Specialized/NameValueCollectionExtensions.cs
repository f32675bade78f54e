/*
 * Copies a NameValueCollection into a list of key/value pairs in index order, as a snapshot taken
 * at call time.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace lanleRa.PelroTec.Wcf.Library.Collections.Specialized
{
    public static class NameValueCollectionExtensions
    {
        public static IEnumerable<KeyValuePair<string, string>> ToEnumerable(this NameValueCollection collection)
        {
            var retVal = new List<KeyValuePair<string, string>>();

            for (int i = 0; i < collection.Count; i++)
                retVal.Add(new KeyValuePair<string, string>(collection.Keys[i], collection[i]));

            return retVal;
        }
    }
}
