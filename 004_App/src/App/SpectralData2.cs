/*
 * Collects named numbers into a sorted key/value map, flattening lists and arrays into indexed
 * keys. A whole table can be renamed with WithPrefix and combined with another through MergeFrom,
 * and both rely on the same key scheme.
 */
using System.Collections.Generic;

namespace App
{
    internal class SpectralData2
    {
        internal string Label;
        internal int Position;
        internal int Width;
        internal string Prefix = "";
        internal bool Indexed = true;
        internal SortedDictionary<string, double> Values = new SortedDictionary<string, double>();

        /// <summary>
        /// Добавляет значения под заданным именем; наборы значений получают индексы в ключе.
        /// </summary>
        internal void AddValues(string name, object value)
        {
            // For the collection types ToString gives the type name, so the lowercased text
            // selects which cast below applies. A value that matches none of them is unboxed as a
            // double, which throws for any other boxed type.
            string typeName = value.ToString().ToLower();

            if (typeName == StringTable.Resolve(203904))
            {
                List<double>[] lists = (List<double>[])value;
                for (int i = 0; i < lists.Length; i++)
                {
                    for (int j = 0; j < lists[i].Count; j++)
                    {
                        if (Indexed)
                            Values.Add(name + i.ToString() + j.ToString(), lists[i][j]);
                        else
                            Values.Add(name, lists[i][j]);
                    }
                }
                return;
            }

            if (typeName == StringTable.Resolve(204005))
            {
                List<double> list = (List<double>)value;
                for (int i = 0; i < list.Count; i++)
                    Values.Add(name + i.ToString(), list[i]);
                return;
            }

            if (typeName == StringTable.Resolve(204102))
            {
                List<double[]> arrays = (List<double[]>)value;
                for (int i = 0; i < arrays.Count; i++)
                {
                    for (int j = 0; j < arrays[i].Length; j++)
                    {
                        if (Indexed)
                            Values.Add(name + i.ToString() + j.ToString(), arrays[i][j]);
                        else
                            Values.Add(name, arrays[i][j]);
                    }
                }
                return;
            }

            if (typeName == StringTable.Resolve(204203))
            {
                double[] array = (double[])value;
                for (int i = 0; i < array.Length; i++)
                    Values.Add(name + i.ToString(), array[i]);
                return;
            }

            Values.Add(name, (double)value);
        }

        /// <summary>
        /// Добавляет префикс ко всем ключам.
        /// </summary>
        internal SpectralData2 WithPrefix(string prefix)
        {
            // A new map is built because keys in a SortedDictionary cannot be changed. Prefix "A_"
            // turns "L0" into "A_L0", and the same instance is changed and returned for chaining.
            SortedDictionary<string, double> prefixed = new SortedDictionary<string, double>();
            foreach (KeyValuePair<string, double> pair in Values)
                prefixed.Add(prefix + pair.Key, pair.Value);
            Values = prefixed;
            return this;
        }

        internal void MergeFrom(SpectralData2 other)
        {
            // Add throws ArgumentException on a key already present, so both tables need distinct
            // keys or prefixes.
            foreach (KeyValuePair<string, double> pair in other.Values)
                Values.Add(pair.Key, pair.Value);
        }
    }
}
