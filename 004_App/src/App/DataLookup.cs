/*
 * Builds the choices for a filter drop-down and reads or sets a ComboBox's value.
 * QueryDistinctValues turns up to four optional filters into one SQL query with named parameters,
 * and returns one column of the result. The same resolved string-table entry appears throughout:
 * it is both the first list item and a value that counts as "no filter". GetComboText turns that
 * entry back into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace App
{
    class DataLookup
    {
        /// <summary>
        /// customer must not be null because it is trimmed before any check. It is trimmed and
        /// uppercased, so "  abc " matches as "ABC". The other three filters are compared exactly
        /// as passed.
        /// </summary>
        internal static List<string> QueryDistinctValues(DataAccessBase dataAccess, string customer, string code, string name, string title)
        {
            customer = customer.Trim().ToUpper();

            // Every returned list starts with this entry, so the caller always has a "no filter"
            // choice at index 0.
            List<string> list = new List<string> { StringTable.Resolve(2122) };
            // If all four filters are empty, no query runs and the list holds only the first
            // entry.
            if (customer == "")
            {
                if (code == "")
                {
                    if (name == "")
                    {
                        if (title == "")
                        {
                            return list;
                        }
                    }
                }
            }

            // Parameter values are bound by name. The customer value is always stored, even when
            // it is empty.
            Dictionary<string, string> di = new Dictionary<string, string>();
            di[StringTable.Resolve(1249)] = customer;

            string sql = StringTable.Resolve(142331);
            // The code filter adds a fragment and two parameters: the code itself and the code
            // with a resolved suffix joined to it.
            if (code != "" && code != StringTable.Resolve(2122))
            {
                sql += StringTable.Resolve(130682);
                if (customer != "" && customer != StringTable.Resolve(2122))
                {
                    sql += StringTable.Resolve(129122);
                    if (!di.ContainsKey(StringTable.Resolve(1249)))
                    {
                        di.Add(StringTable.Resolve(1249), customer);
                    }
                }
                sql += StringTable.Resolve(130956);
                di.Add(StringTable.Resolve(2965), code);
                di.Add(StringTable.Resolve(130963), code + StringTable.Resolve(130976));
            }

            // Unlike the other filters, the name is written into the SQL text itself rather than
            // bound as a parameter.
            if (name != "")
            {
                if (name != StringTable.Resolve(2122))
                {
                    string escapedName = name.Replace("'", "''");
                    sql = sql + StringTable.Resolve(129159) + escapedName + StringTable.Resolve(129307) + escapedName + StringTable.Resolve(38755);
                }
            }

            if (title != "")
            {
                if (title != StringTable.Resolve(2122))
                {
                    sql += StringTable.Resolve(129338);
                    di.Add(StringTable.Resolve(16987), title);
                }
            }
            // The closing fragments come last. One of them embeds the value list produced by
            // SqliteDatabase.BuildValueList.
            sql = sql + StringTable.Resolve(42367) + SqliteDatabase.BuildValueList(StringTable.Resolve(142432), false, false);
            foreach (DataRow row in dataAccess.Query(sql + StringTable.Resolve(142457), di).Rows)
            {
                // Each row gives one string from a single named column. The order is whatever the
                // query returns.
                list.Add(row[StringTable.Resolve(51326)].ToString());
            }
            return list;
        }

        /// <summary>
        /// A real selected item wins and is returned untrimmed. If the selection is empty, is the
        /// "no filter" entry, or does not exist, the typed text is used instead after trimming.
        /// Example: nothing is selected and the user typed " X " → "X".
        /// </summary>
        internal static string GetComboText(ComboBox comboBox)
        {
            string text = "";
            if (comboBox.SelectedIndex > -1)
            {
                string text2 = comboBox.SelectedItem.ToString();
                if (text2 == StringTable.Resolve(2122) || text2 == "")
                {
                    text = "";
                }
                else
                {
                    return text2;
                }
            }
            if (comboBox.Text != "")
            {
                if (text == "")
                {
                    text = comboBox.Text.Trim();
                    if (text == StringTable.Resolve(2122))
                    {
                        text = "";
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Selects the first item whose ToString equals value exactly. If nothing matches, the
        /// current selection stays as it was.
        /// </summary>
        internal static void SelectComboItem(string value, ref ComboBox comboBox)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i].ToString() == value)
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
        }
    }
}
