/*
 * Computes cost and quantity figures from DataTable rows, with prices taken from a local database
 * or a page record. BuildQuery builds a query whose column names carry a suffix chosen by the
 * product code from LicenseManager.Checker, and QueryFirstValue runs it and formats the first
 * row's value. BuildTotals and ScaleRows relate each row's quantity to a per-row divisor column.
 * ComputeRowValues finds a price for each row and sums the scaled prices. ComputeWeightedTotals
 * parses those sums and multiplies them by a factor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace App
{
	internal static class CostCalculator
	{
		internal static string QueryFirstValue(string colorCode, string typeName, string baseName, string tableName, bool useAlternate)
		{
			Dictionary<string, string> parameters;
			// BuildQuery fills the parameters through its out argument, and they go to
			// ExecuteQuery together with the query text.
			DataTable dataTable = LocalDatabase.ExecuteQuery(CostCalculator.BuildQuery(out parameters, colorCode, typeName, baseName, tableName, useAlternate), parameters);
			// Stays 0 when there is no row or the cell will not parse, so callers get a formatted
			// zero rather than an exception.
			double value = 0.0;
			if (dataTable.Rows.Count > 0)
			{
				double result = 0.0;
				if (double.TryParse(dataTable.Rows[0][StringTable.Resolve(65315)].ToString(), out result))
				{
					value = result;
				}
			}
			return value.ToString(StringTable.Resolve(51420));
		}

		internal static Dictionary<string, string> BuildTotals(DataTable table, string quantityColumn)
		{
			string arg = StringTable.Resolve(65609);
			// The price column names are a fixed prefix plus this suffix, which comes from the
			// normalized product code.
			arg = PriceRules.NormalizeCode(LicenseManager.Checker.GetCode());
			double weightedSum = 0.0;
			double priceSum = 0.0;
			double volumeSum = 0.0;
			double ratioSum = 0.0;
			double quantitySum = 0.0;
			foreach (DataRow dataRow in table.Rows)
			{
				// double.Parse throws on an empty or non-numeric quantity or divisor cell, so
				// every row must carry both. For example, quantity 200 and divisor 4 add 800 to
				// weightedSum only if the multiplier column is 4, and they add 50 to volumeSum.
				weightedSum += double.Parse(dataRow[quantityColumn].ToString()) * double.Parse(dataRow[StringTable.Resolve(53007)].ToString());
				volumeSum += double.Parse(dataRow[quantityColumn].ToString()) / double.Parse(dataRow[StringTable.Resolve(52520)].ToString());
				quantitySum += double.Parse(dataRow[quantityColumn].ToString());
				// An empty price cell adds nothing here, because passing it to double.Parse would
				// throw.
				if (dataRow[StringTable.Resolve(65569) + arg].ToString() == "")
				{
					priceSum += 0.0;
				}
				else
				{
					priceSum += double.Parse(dataRow[quantityColumn].ToString()) * double.Parse(dataRow[StringTable.Resolve(65569) + arg].ToString());
				}
				double price = 0.0;
				bool hasPrice = double.TryParse(dataRow[StringTable.Resolve(65569) + arg].ToString(), out price);
				double divisor = 0.0;
				// TryParse leaves the divisor at 0 when the cell does not parse, and a zero
				// divisor skips the ratio term below.
				double.TryParse(dataRow[StringTable.Resolve(65576) + arg].ToString(), out divisor);
				if (divisor == 0.0)
				{
					ratioSum += 0.0;
				}
				else
				{
					// For example, quantity 10, price 3 and divisor 2 add 15.
					ratioSum += (double.Parse(dataRow[quantityColumn].ToString()) * price / divisor);
				}
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// An empty table yields an empty dictionary, not zero entries, so callers must check
			// that a key is present.
			if (table.Rows.Count > 0)
			{
				dictionary.Add(StringTable.Resolve(53129), weightedSum.ToString());
				dictionary.Add(StringTable.Resolve(53164), priceSum.ToString());
				dictionary.Add(StringTable.Resolve(53197), volumeSum.ToString());
				dictionary.Add(StringTable.Resolve(53096), ratioSum.ToString());
				dictionary.Add(StringTable.Resolve(1213), quantitySum.ToString());
			}
			return dictionary;
		}

		internal static string BuildQuery(out Dictionary<string, string> parameters, string colorCode, string typeName, string baseName, string tableOverride, bool useAlternate)
		{
			parameters = new Dictionary<string, string>();
			string query = "";
			string tableName = StringTable.Resolve(65541);
			string suffix = StringTable.Resolve(65609);
			if (useAlternate)
			{
				tableName = StringTable.Resolve(133240);
			}
			// An explicit table name wins over the alternate-table choice, and an empty string
			// means no override.
			if (tableOverride != "")
			{
				tableName = tableOverride;
			}
			string productCode = LicenseManager.Checker.GetCode();
			// Two groups of three product codes each select their own suffix, and any other code
			// keeps the default suffix.
			if (productCode == StringTable.Resolve(50734) || productCode == StringTable.Resolve(50756) || productCode == StringTable.Resolve(50817))
			{
				suffix = StringTable.Resolve(103975);
			}
			else if (productCode == StringTable.Resolve(50741) || productCode == StringTable.Resolve(50796) || productCode == StringTable.Resolve(50842))
			{
				suffix = StringTable.Resolve(2068);
			}
			query = StringTable.Resolve(218493) + suffix + StringTable.Resolve(218629) + suffix + StringTable.Resolve(218771) + suffix + StringTable.Resolve(218792);
			query = query + StringTable.Resolve(218831) + suffix + StringTable.Resolve(218991) + suffix + StringTable.Resolve(218771) + suffix + StringTable.Resolve(219205);
			// The table name is placed into the query text, while the three filter values are
			// passed separately as parameters.
			query = query + StringTable.Resolve(219314) + tableName + StringTable.Resolve(219327);
			parameters.Add(StringTable.Resolve(1230), colorCode);
			parameters.Add(StringTable.Resolve(3490), typeName);
			parameters.Add(StringTable.Resolve(1334), baseName);
			return query;
		}

		/// <summary>
		/// Rescales the quantity column in place so that the sum of quantity/divisor becomes 1000 ×
		/// targetAmount. For example, rows (200, 2) and (300, 3) sum to 200, so a target of 1 gives
		/// a factor of 5 and new quantities of 1000 and 1500.
		/// </summary>
		internal static void ScaleRows(ref DataTable table, double targetAmount)
		{
			double factor = 0.0;
			foreach (DataRow dataRow in table.Rows)
			{
				factor += double.Parse(dataRow[StringTable.Resolve(1213)].ToString()) / double.Parse(dataRow[StringTable.Resolve(52520)].ToString());
			}
			factor = 1000.0 * targetAmount / factor;
			// When the ratio sum is zero, the division is infinite, and the factor falls back to
			// 0.
			if (double.IsInfinity(factor))
			{
				factor = 0.0;
			}
			foreach (DataRow dataRow2 in table.Rows)
			{
				double scaled = double.Parse(dataRow2[StringTable.Resolve(1213)].ToString()) * factor;
				// The scaled value is turned into a string and passed through ParseLocalized
				// before it is stored back in the row.
				dataRow2[StringTable.Resolve(1213)] = NumberUtils.ParseLocalized(scaled.ToString(), StringTable.Resolve(10492));
			}
		}

		internal static double[] ComputeWeightedTotals(DataTable table, bool useAlternate, string quantityColumn = "quantity", string filterCode = "", string factorText = "1", PageRecord record = null)
		{
			double factor = 0.0;
			// Factor text that does not parse counts as 1, so the results stay unscaled.
			if (!double.TryParse(factorText, out factor))
			{
				factor = 1.0;
			}
			string[] values = CostCalculator.ComputeRowValues(table, useAlternate, quantityColumn, filterCode, record);
			// Zeros are returned only when all three strings are empty, and any other result is
			// parsed.
			if (values[0] == "")
			{
				if (values[1] == "" && values[2] == "")
				{
					return new double[3];
				}
			}
			return new double[]
			{
				double.Parse(values[0]) * factor,
				double.Parse(values[1]) * factor,
				double.Parse(values[2]) * factor
			};
		}

		internal static string[] ComputeRowValues(DataTable table, bool useAlternate, string quantityColumn = "quantity", string filterCode = "", PageRecord record = null)
		{
			// Row codes are trimmed as well before they are compared, and an empty filter includes
			// every row.
			filterCode = filterCode.Trim();
			double[] totals = new double[3];
			foreach (object obj in table.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string code = dataRow[StringTable.Resolve(1325)].ToString().Trim();
				if (filterCode != "")
				{
					string text = code;
					if (text != filterCode)
					{
						continue;
					}
				}
				double divisor = 0.0;
				double quantity = 0.0;
				double result = 0.0;
				if (double.TryParse(dataRow[StringTable.Resolve(52520)].ToString(), out result))
				{
					divisor = result;
				}
				if (double.TryParse(dataRow[quantityColumn].ToString(), out result))
				{
					quantity = result;
				}
				// A row with a zero or unparsable divisor adds nothing to the totals.
				if (divisor != 0.0)
				{
					double price = 0.0;
					if (record == null)
					{
						string tableName = StringTable.Resolve(14246);
						if (useAlternate)
						{
							tableName = StringTable.Resolve(156808);
						}
						// Single quotes in the code are doubled because the code is placed
						// directly into the query text.
						DataTable dataTable = LocalDatabase.ExecuteQuery(StringTable.Resolve(37904) + tableName + StringTable.Resolve(219541) + code.Replace("'", "''") + StringTable.Resolve(38050));
						if (dataTable.Rows.Count > 0)
						{
							double parsedPrice = 0.0;
							if (double.TryParse(dataTable.Rows[0][StringTable.Resolve(3816)].ToString(), out parsedPrice))
							{
								price = parsedPrice;
							}
						}
					}
					else
					{
						// When a record is supplied, the price comes from ComboBoxHelper2 rather
						// than from the database.
						price = ComboBoxHelper2.ComputeTotal(code, record);
					}
					for (int i = 0; i < totals.Length; i++)
					{
						// Each of the three slots receives the same increment. For example,
						// divisor 2, quantity 500 and price 8 give 0.5 × 0.5 × 8 = 2.
						totals[i] += 1.0 / divisor * (quantity / 1000.0) * price;
					}
				}
			}
			string[] formatted = new string[totals.Length];
			for (int j = 0; j < totals.Length; j++)
			{
				formatted[j] = totals[j].ToString(StringTable.Resolve(219580));
				if (formatted[j].Trim() == "")
				{
					// A formatted result that is blank is replaced with a fixed fallback string.
					formatted[j] = StringTable.Resolve(3018);
				}
			}
			return formatted;
		}
	}
}
