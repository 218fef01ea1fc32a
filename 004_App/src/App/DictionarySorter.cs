using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal static class DictionarySorter
    {
        /// <summary>
        /// A new dictionary whose entries are enumerated by value, largest first when descending is
        /// set; equal values keep their original order.
        /// </summary>
        internal static Dictionary<string, double> SortByValue(Dictionary<string, double> values, bool descending)
        {
            IEnumerable<KeyValuePair<string, double>> ordered = descending
                ? values.OrderByDescending(entry => entry.Value)
                : values.OrderBy(entry => entry.Value);
            Dictionary<string, double> result = new Dictionary<string, double>();
            foreach (KeyValuePair<string, double> entry in ordered)
            {
                result.Add(entry.Key, entry.Value);
            }
            return result;
        }
    }
}
