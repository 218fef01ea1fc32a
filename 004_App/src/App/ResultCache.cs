/*
 * Keeps named Sample3 results sorted by key. Reading an unknown key through the indexer creates an
 * empty Sample3. Writing needs the key to exist already, so a key must be read or added before it
 * can be assigned.
 */
using System;
using System.Collections.Generic;

namespace App
{
    class ResultCache
    {
        internal SortedDictionary<string, Sample3> Entries = new SortedDictionary<string, Sample3>();

        internal int Count
        {
            get { return Entries.Count; }
        }
        internal void Clear()
        {
            Entries.Clear();
        }

        internal List<string> GetKeys()
        {
            List<string> result = new List<string>();
            foreach (var pair in Entries)
            {
                result.Add(pair.Key);
            }
            return result;
        }
        internal bool HasEntry(string key)
        {
            return Entries.ContainsKey(key);
        }

        internal void RemoveEntry(string key)
        {
            Entries.Remove(key);
        }
        internal Sample3 this[string key]
        {
            // A missing key gets a fresh Sample3, so even a lookup raises Count; use HasEntry to
            // test without adding.
            get
            {
                if (!Entries.ContainsKey(key))
                {
                    Entries.Add(key, 
                        new Sample3());
                }
                return Entries[key];
            }
            set
            {
                // Assigning to a key that is not present throws instead of adding it.
                if (Entries.ContainsKey(key))
                {
                    Entries[key] = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Each item is a KeyValuePair&lt;string, Sample3&gt;, yielded in sorted key order.
        /// </summary>
        internal System.Collections.IEnumerator GetEnumerator()
        {
            return (System.Collections.IEnumerator)Entries.GetEnumerator();
        }
    }
}
