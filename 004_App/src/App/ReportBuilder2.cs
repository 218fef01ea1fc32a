/*
 * Builds one DataTable per page from CostReport results and aligns them so that every table lists
 * the same row keys in the same order. Both methods follow the same three passes. First they
 * collect a table per page id, tagging each row with that id. Next they take, for each key, the
 * largest value seen across all tables and order the keys with DictionarySorter. Last they rebuild
 * each table with one row per key, copying the source row where it exists. The returned
 * dictionaries are keyed by position 0, 1, 2… rather than by page id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App
{
    internal static class ReportBuilder2
	{
		/// <summary>
		/// Pairs pages[i] with records[i], so records must be at least as long as pages. A non-null
		/// page with a null record is kept as a null placeholder. That placeholder later becomes an
		/// empty four-column table.
		/// </summary>
		internal static SortedDictionary<int, DataTable> BuildTablesByKey(List<PageRecord5> pages, List<PageRecord4> records)
		{
			Dictionary<int, DataTable> tablesById = new Dictionary<int, DataTable>();
			SortedDictionary<int, DataTable> result = new SortedDictionary<int, DataTable>();
			Dictionary<string, double> maxValues;
			int index = 0;
			PageRecord5 page;
			PageRecord4 record;
			PageRecord5 pageCopy;
			PageRecord4 recordCopy;
			DataTable table;
			while (index < pages.Count)
			{
				page = pages[index];
				record = records[index];
				if (page == null || record == null)
				{
					// The first entry for an Id2 wins, whether it is a null placeholder or a
					// table. A later page with the same Id2 is dropped, and so is a table with no
					// rows.
					if (page != null && !tablesById.ContainsKey(page.Id2))
					{
						tablesById.Add(page.Id2, null);
					}
				}
				else
				{
					// BuildResultTable receives clones, so the caller's page and record objects
					// are left unchanged.
					pageCopy = page.Clone();
					recordCopy = record.Clone();
					CostReport report = new CostReport(null);
					table = report.BuildResultTable(recordCopy, StringTable.Resolve(17040), pageCopy, false, false, "", page.DataAccess, null);
					// Adds a column holding the page's Id2 on every row. The rebuild pass reads
					// this from the source table's first row.
					table.Columns.Add(StringTable.Resolve(1349));
					foreach (DataRow direction in table.Rows)
					{
						direction[StringTable.Resolve(1349)] = page.Id2;
					}
					if (table.Rows.Count > 0 && !tablesById.ContainsKey(page.Id2))
					{
						tablesById.Add(page.Id2, table);
					}
				}
				index++;
			}
			maxValues = new Dictionary<string, double>();
			foreach (KeyValuePair<int, DataTable> current in tablesById)
			{
				if (current.Value == null)
				{
					continue;
				}
				// For each key (column 1325, with the 52444 text removed when the key ends with
				// it), records the largest column-1213 value across all tables. The floor is 0,
				// and an unparsable value counts as 0. Example: table A has x=5 and y=2, table B
				// has x=7, so the result is x=7 and y=2.
				foreach (DataRow rw in current.Value.Rows)
				{
					string text = rw[StringTable.Resolve(1325)].ToString();
					if (text.EndsWith(StringTable.Resolve(52444)))
					{
						text = text.Replace(StringTable.Resolve(52444), "");
					}
					double num;
					double.TryParse(rw[StringTable.Resolve(1213)].ToString(), out num);
					if (!maxValues.ContainsKey(text))
					{
						maxValues.Add(text, 0.0);
					}
					if (num > maxValues[text])
					{
						maxValues[text] = num;
					}
				}
			}
			// The key order returned here becomes the row order of every rebuilt table.
			maxValues = DictionarySorter.SortByValue(maxValues, true);
			for (int i = 0; i < tablesById.Count; i++)
			{
				DataTable DataTable = tablesById.ElementAt(i).Value;
				if (DataTable == null)
				{
					DataTable DataTable2 = new DataTable();
					DataTable2.Columns.Add(StringTable.Resolve(1325));
					DataTable2.Columns.Add(StringTable.Resolve(65558));
					DataTable2.Columns.Add(StringTable.Resolve(1213));
					DataTable2.Columns.Add(StringTable.Resolve(2140));
					result.Add(i, DataTable2);
				}
				else
				{
					// Copies the schema only, then adds one row per key from all tables, not just
					// this one's. Each new row is stamped with this table's id.
					DataTable DataTable3 = DataTable.Clone();
					DataTable3.Rows.Clear();
					foreach (KeyValuePair<string, double> kvp in maxValues)
					{
						DataRow dataRow = DataTable3.NewRow();
						dataRow[StringTable.Resolve(1325)] = kvp.Key;
						dataRow[StringTable.Resolve(1349)] = DataTable.Rows[0][StringTable.Resolve(1349)].ToString();
						DataTable3.Rows.Add(dataRow);
					}
					foreach (DataRow DataRow in DataTable3.Rows)
					{
						foreach (DataRow DataRow2 in DataTable.Rows)
						{
							// Keys are compared with the 52444 text stripped. The first match
							// copies every column, which overwrites the stripped key with the
							// source's original text.
							if (DataRow[StringTable.Resolve(1325)].ToString().Replace(StringTable.Resolve(52444), "") == DataRow2[StringTable.Resolve(1325)].ToString().Replace(StringTable.Resolve(52444), ""))
							{
								foreach (DataColumn item4 in DataTable3.Columns)
								{
									DataRow[item4.ColumnName] = DataRow2[item4.ColumnName];
								}
								break;
							}
						}
					}
					result.Add(i, DataTable3);
				}
			}
			// Any row with an empty column 1213 had no matching source row. In the example, B's y
			// row has no match, so its key is replaced by string 11897.
			foreach (KeyValuePair<int, DataTable> kPair in result)
			{
				if (kPair.Value == null)
				{
					continue;
				}
				foreach (DataRow RdR in kPair.Value.Rows)
				{
					if (RdR[StringTable.Resolve(1213)].ToString().Trim() == "")
					{
						RdR[StringTable.Resolve(1325)] = StringTable.Resolve(11897);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Page rows come from a query built from the page id and CompoundCodes. Column 2175 of
		/// each row must parse as an int or int.Parse throws. Tables are tagged with that number
		/// instead of Id2.
		/// </summary>
		internal static SortedDictionary<int, DataTable> BuildTablesFromQuery(PageRecord5 SearchCriteria, PageRecord4 record)
		{
			Dictionary<int, DataTable> tablesById = new Dictionary<int, DataTable>();
			SortedDictionary<int, DataTable> result = new SortedDictionary<int, DataTable>();
			string sel = StringTable.Resolve(218000) + SearchCriteria.PageId.ToString() + StringTable.Resolve(218184) + string.Join(StringTable.Resolve(71681), CodeTables.CompoundCodes) + StringTable.Resolve(218235);
			DataTable pageRows = DatabaseHelper.ExecuteQuery(sel);
			foreach (DataRow dataRow in pageRows.Rows)
			{
				int num = int.Parse(dataRow[StringTable.Resolve(2175)].ToString());
				PageRecord5 pageCopy = SearchCriteria.Clone();
				PageRecord4 recordCopy = record.Clone();
				// Each row's column-1230 text becomes both the cloned page's Path and the cloned
				// record's Title.
				pageCopy.Path = dataRow[StringTable.Resolve(1230)].ToString();
				recordCopy.Title = dataRow[StringTable.Resolve(1230)].ToString();
				// Single quotes in Title and Notes are doubled before being placed in the SQL
				// text. When the lookup returns rows, the first row's column 1334 replaces the
				// record's Kind and the page's Visibility.
				if (CodeTables.ExtendedCodes.Contains(recordCopy.Kind))
				{
					sel = StringTable.Resolve(218320) + recordCopy.Title.Replace("'", "''") + StringTable.Resolve(52942) + (recordCopy.Notes ?? "").Replace("'", "''") + StringTable.Resolve(218415) + string.Join(StringTable.Resolve(71681), CodeTables.ExtendedCodes) + StringTable.Resolve(218456);
					DataTable dataTable = SearchCriteria.DataAccess.Query(sel, null);
					if (dataTable.Rows.Count > 0)
					{
						string text;
						recordCopy.Kind = (text = dataTable.Rows[0][StringTable.Resolve(1334)].ToString());
						pageCopy.Visibility = text;
					}
				}
				// This check runs after the extended lookup, so it sees the Kind that lookup may
				// have replaced.
				if (CodeTables.PrimaryCodes.Contains(recordCopy.Kind))
				{
					sel = StringTable.Resolve(218320) + recordCopy.Title.Replace("'", "''") + StringTable.Resolve(52942) + (recordCopy.Notes ?? "").Replace("'", "''") + StringTable.Resolve(218415) + string.Join(StringTable.Resolve(71681), CodeTables.PrimaryCodes) + StringTable.Resolve(218456);
					DataTable dataTable2 = SearchCriteria.DataAccess.Query(sel, null);
					if (dataTable2.Rows.Count > 0)
					{
						string text;
						recordCopy.Kind = (text = dataTable2.Rows[0][StringTable.Resolve(1334)].ToString());
						pageCopy.Visibility = text;
					}
				}
				// Criteria is set from the normalized Notes before BuildResultTable runs.
				DataTable DataTable = new CostReport(null)
				{
					Criteria = TypeNameMapper.NormalizeCode(recordCopy.Notes)
				}.BuildResultTable(recordCopy, StringTable.Resolve(17040), pageCopy, false, false, "", SearchCriteria.DataAccess, null);
				DataTable.Columns.Add(StringTable.Resolve(1349));
				foreach (DataRow direction in DataTable.Rows)
				{
					direction[StringTable.Resolve(1349)] = num;
				}
				// No null placeholders are added here. A page whose table is empty, or whose
				// number repeats, gets no output table.
				if (DataTable.Rows.Count > 0 && !tablesById.ContainsKey(num))
				{
					tablesById.Add(num, DataTable);
				}
			}
			Dictionary<string, double> dictionary = new Dictionary<string, double>();
			// Every stored table is non-null, so unlike BuildTablesByKey this pass has no null
			// check.
			foreach (KeyValuePair<int, DataTable> kPair in tablesById)
			{
				foreach (DataRow dataRow2 in kPair.Value.Rows)
				{
					string text = dataRow2[StringTable.Resolve(1325)].ToString();
					if (text.EndsWith(StringTable.Resolve(52444)))
					{
						text = text.Replace(StringTable.Resolve(52444), "");
					}
					double num2 = 0.0;
					double.TryParse(dataRow2[StringTable.Resolve(1213)].ToString(), out num2);
					if (!dictionary.ContainsKey(text))
					{
						dictionary.Add(text, 0.0);
					}
					if (num2 > dictionary[text])
					{
						dictionary[text] = num2;
					}
				}
			}
			dictionary = DictionarySorter.SortByValue(dictionary, true);
			// Same rebuild as in BuildTablesByKey, except that every entry has a source table.
			for (int i = 0; i < tablesById.Count; i++)
			{
				KeyValuePair<int, DataTable> keyValuePair = tablesById.ElementAt(i);
				DataTable dataTable3 = keyValuePair.Value;
				DataTable DataTable2 = dataTable3.Clone();
				DataTable2.Rows.Clear();
				foreach (KeyValuePair<string, double> kvp in dictionary)
				{
					DataRow dataRow2 = DataTable2.NewRow();
					dataRow2[StringTable.Resolve(1325)] = kvp.Key;
					dataRow2[StringTable.Resolve(1349)] = dataTable3.Rows[0][StringTable.Resolve(1349)].ToString();
					DataTable2.Rows.Add(dataRow2);
				}
				foreach (DataRow dataRow2 in DataTable2.Rows)
				{
					foreach (DataRow dataRow3 in dataTable3.Rows)
					{
						if (dataRow2[StringTable.Resolve(1325)].ToString().Replace(StringTable.Resolve(52444), "") == dataRow3[StringTable.Resolve(1325)].ToString().Replace(StringTable.Resolve(52444), ""))
						{
							foreach (DataColumn dataColumn in DataTable2.Columns)
							{
								dataRow2[dataColumn.ColumnName] = dataRow3[dataColumn.ColumnName];
							}
							break;
						}
					}
				}
				result.Add(i, DataTable2);
			}
			// Uses the same empty-column-1213 rule to mark unmatched keys with string 11897.
			foreach (KeyValuePair<int, DataTable> current4 in result)
			{
				foreach (DataRow RdR in current4.Value.Rows)
				{
					if (RdR[StringTable.Resolve(1213)].ToString().Trim() == "")
					{
						RdR[StringTable.Resolve(1325)] = StringTable.Resolve(11897);
					}
				}
			}
			return result;
		}
	}
}
