/*
 * Keeps Sample2 entries by name in sorted name order, with cloning and with lookups by name or by
 * sample instance.
 */
using System.Collections.Generic;

namespace App
{
    class Section //7桁LOT毎に統合して使用
    {
        internal int Position;
        internal SortedDictionary<string, Sample2> Entries = new SortedDictionary<string, Sample2>();
        internal string Name = "";

        internal Section Clone()
        {
            Section copy = new Section();

            foreach (KeyValuePair<string, Sample2> kvp in this.Entries)
            {
                copy.AddEntry(kvp.Key, kvp.Value.Clone());
            }

            return copy;
        }

        internal void AddEntry(string name, Sample2 sample)
        {
            // Throws ArgumentException when the name is already present.
            Entries.Add(name, sample);
        }

        internal int EntryCount
        {
            get
            {
                return Entries.Count;
            }
        }

        /// <summary>
        /// Sample2 defines no Equals, so this is a linear scan for the same instance; a clone of a
        /// stored sample is not found.
        /// </summary>
        internal bool Contains(Sample2 sample)
        {
            return Entries.ContainsValue(sample);
        }

        internal bool Contains(string name)
        {
            return Entries.ContainsKey(name);
        }
    }
}
