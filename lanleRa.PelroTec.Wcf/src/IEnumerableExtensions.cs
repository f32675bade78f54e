/*
 * Adds an Exists extension that adapts a Predicate<T> to LINQ Any.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace lanleRa.PelroTec.Wcf
{
    public static class IEnumerableExtensions
    {
        public static bool Exists<T>(this IEnumerable<T> items, Predicate<T> predicate)
        {
            return
                items.Any(item => predicate(item));
        }
    }
}
