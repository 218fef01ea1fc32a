/*
 * Holds a labelled table of named doubles, filled key by key or copied from another set.
 */
using System.Collections.Generic;

namespace App
{
    class ParameterSet
    {
        internal string Label = "";
        List<string> names = new List<string>();
        internal Dictionary<string, double> Values = new Dictionary<string, double>();

        internal void Add(string key,
            double value)
        {
            Values.Add(key, value);
        }
        
        /// <summary>
        /// If a key is already present, Add throws, and the entries copied before it stay in place.
        /// </summary>
        internal void MergeFrom(ParameterSet other)
        {
            foreach (var pair in other.Values)
            {
                Values.Add(pair.Key, pair.Value);
            }
        }
    }
}
