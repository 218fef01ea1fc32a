using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal static class ListExtensions
    {
        /// <summary>
        /// A new list without repeats, in the order of first appearance; the comparison is exact,
        /// so "ab" and "AB" both stay.
        /// </summary>
        internal static List<string> DistinctStrings(List<string> values)
        {
            return values.Distinct().ToList();
        }
    }
}
