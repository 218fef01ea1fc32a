/*
 * Files Section objects under an ascending int key and then a name, together with two int fields,
 * a label and a vector table. AddSection fills the structure and ContainsSection checks it.
 * BuildKeyMap flattens it into each section name's distinct entry names across all keys.
 */
using System;
using System.Collections.Generic;

namespace App
{
    class Volume
    {
        internal int Region;
        internal int Sequence;
        internal SortedDictionary<int, SortedDictionary<string, Section>> Sections = new SortedDictionary<int, SortedDictionary<string, Section>>();

        /// <summary>
        /// 新世代Topaz設定データ平均値修正(Ave)
        /// </summary>
        internal Dictionary<int, double[]> Vectors = new Dictionary<int, double[]>();
        /// <summary>
        /// 新世代Topaz設定データ平均値修正(Ave)
        /// </summary>
        internal string Label = "";

        internal Volume()
        {

        }

        /// <summary>
        /// Adds the section or, when the key and name already exist, replaces the stored section
        /// with this one, so repeat calls never throw.
        /// </summary>
        internal void AddSection(int key, string name, Section section)
        {
            if (!Sections.ContainsKey(key))
            {
                Sections.Add(key, new SortedDictionary<string, Section>());
            }

            if (!Sections[key].ContainsKey(name))
            {
                Sections[key].Add(name, section);
            }

            Sections[key][name] = section;
        }

        internal bool ContainsSection(int key, string name)
        {
            if (!Sections.ContainsKey(key))
            {
                return false;
            }

            if (Sections[key].ContainsKey(name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists are filled in ascending key order, then by sorted section name, then by sorted
        /// entry name; e.g. section A holding x and y under key 1 and section A holding y and z
        /// under key 2 give A → [x, y, z]. A section with no entries still gets an empty list.
        /// </summary>
        internal Dictionary<string, List<string>> BuildKeyMap()
        {
            Dictionary<string, List<string>> map = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<int, SortedDictionary<string, Section>> group in Sections)
            {
                foreach (KeyValuePair<string, Section> kvp in group.Value)
                {
                    string name = kvp.Key;
                    if (!map.ContainsKey(name))
                    {
                        map.Add(name, new List<string>());
                    }

                    foreach (KeyValuePair<string, Sample2> entry in kvp.Value.Entries)
                    {
                        if (!map[name].Contains(entry.Key))
                        {
                            map[name].Add(entry.Key);
                        }
                    }
                }
            }

            return map;
        }
    }
}
