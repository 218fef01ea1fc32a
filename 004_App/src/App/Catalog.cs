/*
 * Stores Sample2 records in two levels, an ascending int key and then a name, alongside two int
 * keys, a label and a vector table. AddEntry is the single insertion path. Clone and MergeGroup
 * both pass it cloned samples, so the catalog keeps its own Sample2 objects rather than its
 * source's. Lookups go through ContainsEntry, GetSortedKeys and GroupCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    class Catalog
    {
        internal int PrimaryKey;
        internal int SecondaryKey;
        /// <summary>
        /// AddEntry creates each inner dictionary when the first name for its key arrives.
        /// </summary>
        internal SortedDictionary<int, Dictionary<string, Sample2>> Groups = new SortedDictionary<int, Dictionary<string, Sample2>>();

        /// <summary>
        /// 新世代Topaz設定データ平均値修正(Ave)
        /// </summary>
        internal Dictionary<int, double[]> Vectors = new Dictionary<int, double[]>();
        /// <summary>
        /// 新世代Topaz設定データ平均値修正(Ave)
        /// </summary>
        internal string Label = "";

        /// <summary>
        /// Returns a new list, so callers may reorder or change it without touching Groups; keys
        /// come out ascending, e.g. groups 7, 2 and 5 give [2, 5, 7].
        /// </summary>
        internal List<int> GetSortedKeys() 
        {
            List<int> keys = new List<int>();

            int index = 0;
            while (index < Groups.Count)
            {
                keys.Add(Groups.Keys.ElementAt(index));
                index++;
            }

            keys.Sort();

            return keys;
        }

        internal Catalog Clone()
        {
            Catalog copy = new Catalog();
            copy.PrimaryKey = this.PrimaryKey;
            copy.SecondaryKey = this.SecondaryKey;
            copy.Label = this.Label;

            foreach (KeyValuePair<int, Dictionary<string, Sample2>> group in this.Groups)
            {
                foreach (KeyValuePair<string, Sample2> kvp in group.Value)
                {
                    // Each sample is cloned, so changing an array in the copy leaves this
                    // catalog's sample unchanged.
                    copy.AddEntry(group.Key, kvp.Key, kvp.Value.Clone());
                }
            }

            return copy;
        }

        internal bool ContainsEntry(int key, string name) //1ラインでも存在するか？
        {
            if (!Groups.ContainsKey(key))
            {
                return false;
            }

            if (!Groups[key].ContainsKey(name))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 対象のLot&Grandeを持たない工場の情報しかない場合に設定する。
        /// </summary>
        internal void AddEntry(int key, string name, Sample2 sample)
        {
            if (!Groups.ContainsKey(key))
            {
                Groups.Add(key, new Dictionary<string, Sample2>());
            }

            // If the name already exists under this key, Dictionary.Add throws ArgumentException
            // and nothing is replaced.
            Groups[key].Add(name, sample);
        }

        /// <summary>
        /// 選択可能画面表示用
        /// </summary>
        internal void MergeGroup(int key, Dictionary<string, Sample2> entries)
        {
            // If the key already exists, it is left as is and the incoming entries are dropped,
            // not merged; an empty entries dictionary adds no key.
            if (!this.Groups.ContainsKey(key))
            {
                foreach (KeyValuePair<string, Sample2> kvp in entries)
                {
                    AddEntry(key, kvp.Key, kvp.Value.Clone());
                }
            }
        }

        internal int GroupCount
        {
            get
            {
                return this.Groups.Count;
            }
        }
    }
}
