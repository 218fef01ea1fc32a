/*
 * Collects named series of double arrays and turns them into a SpectralData2 table. AddValue,
 * AddSeries and SetSeries fill Series. CreateTable copies each series into a new table, which also
 * becomes Table. Reset empties Series and the current table's values.
 */
using System.Collections.Generic;

namespace App
{
    class Sample3
    {
        internal SpectralData2 Output;
        SpectralData2 created;
        internal Dictionary<int, double> ValuesByIndex = new Dictionary<int, double>();
        internal SpectralData2 Table = new SpectralData2();
        internal Dictionary<string, List<double[]>> Series = new Dictionary<string, List<double[]>>();

        internal double Weight;
        internal double Offset;
        internal double Scale;
        internal double? Threshold;
        internal void AddValue(string name,
            double value)
        {
            // Each value becomes a one-element array added to the end of its series, so
            // AddValue("a", 1) then AddValue("a", 2) gives [[1], [2]].
            if (!Series.ContainsKey(name))
            {
                Series.Add(name, 
                    new List<double[]>());
            }

            Series[name].Add(
                new double[] { value });
        }

        internal void AddSeries(string name,
            double[] values)
        {
            if (!Series.ContainsKey(name))
            {
                Series.Add(name, 
                    new List<double[]>());
            }

            Series[name].Add(
                values);
        }

        internal void SetSeries(string name,
            List<double[]> values)
        {
            if (!Series.ContainsKey(name))
            {
                Series.Add(name,
                    new List<double[]>());
            }

            // Replaces the whole list and drops earlier arrays; the caller's list is stored by
            // reference.
            Series[name] =
                values;
        }
        
        /// <summary>
        /// Weight, Offset, Scale, Threshold and ValuesByIndex are left as they are.
        /// </summary>
        internal void Reset()
        {
            Table.Values = 
                new SortedDictionary<string, double>();
            Series.Clear();
        }

        /// <summary>
        /// Tables returned earlier keep their contents; the new one is stored in both Table and
        /// created.
        /// </summary>
        internal SpectralData2 CreateTable(bool indexed = true)
        {
            created = new SpectralData2();
            created.Indexed = indexed;
            foreach (var pair in Series)
            {
                created.AddValues(pair.Key, pair.Value);
            }
            Table = created;
            return created;
        }
    }
}
