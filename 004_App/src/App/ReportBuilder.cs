/*
 * Builds per-channel detail tables and a combined summary table from a cost report, then derives
 * totals and formatted display strings from them. BuildDetailTables has to run first, because it
 * stores the percentages and codes dictionaries and fills detailTables, which the other methods
 * read. BuildSummaryTable turns each non-empty detail table into one summary row with a computed
 * amount column. ComputeWeightedTotal and ComputeShareOfTotal each set Share and Total from the
 * other's direction, and FormatTotalSummary checks those two fields before formatting.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	internal class ReportBuilder
	{
		/// <summary>
		/// Per-channel percentages saved by BuildDetailTables and always divided by 100 where used,
		/// so 25 means a quarter; later methods index it directly by channel key.
		/// </summary>
		private Dictionary<ChannelId, double> percentages;

		/// <summary>
		/// Per-channel codes, used as the row label, as the record lookup name and as input to the
		/// minimum-rate query.
		/// </summary>
		private Dictionary<ChannelId, string> codes;

		private CostReport costReport;

		/// <summary>
		/// Holds one table per channel that produced data; channels with a zero percentage or an
		/// empty lookup are never added.
		/// </summary>
		private Dictionary<ChannelId, DataTable> detailTables;

		private DataTable summaryTable;

		/// <summary>
		/// Starts at 1.0 and falls back to 1.0 whenever SetMultiplier gets text that does not
		/// parse.
		/// </summary>
		internal double Multiplier;

		internal double Share;

		internal double Total;

		/// <summary>
		/// Appended to two column names in both builders; BuildSummaryTable reads detail columns by
		/// these suffixed names, so the suffix must not change between the two calls.
		/// </summary>
		private string unitSuffix;

		internal string Caption;

		internal string Subtitle;

		internal string Footnote;

		private Dictionary<ChannelId, double> extraValues;

		internal ReportBuilder(CostReport report)
		{
			detailTables = new Dictionary<ChannelId, DataTable>();
			summaryTable = new DataTable();
			Multiplier = 1.0;
			Share = 1.0;
			Total = 1.0;
			// Only a starting value; BuildDetailTables replaces it with a suffix derived from the
			// report's user name.
			unitSuffix = StringTable.Resolve(65609);
			Caption = "";
			Subtitle = "";
			Footnote = "";
			extraValues = new Dictionary<ChannelId, double>();
			costReport = report;
		}

		/// <summary>
		/// Parses with the current culture, e.g. "2.5" gives 2.5 and "abc" gives 1.0, so Multiplier
		/// is never left unset.
		/// </summary>
		internal void SetMultiplier(string text)
		{
			double result = 1.0;
			if (double.TryParse(text, out result))
			{
				Multiplier = result;
			}
			else
			{
				Multiplier = 1.0;
			}
		}

		/// <summary>
		/// For each channel, either builds a one-row table from the report's own totals or fetches
		/// records by the channel's code and scales their amount column by the percentage.
		/// </summary>
		internal void BuildDetailTables(Dictionary<ChannelId, double> percentages,Dictionary<ChannelId, string> codes)
		{
			unitSuffix = PriceRules.NormalizeCode(this.costReport.UserName);
			this.codes = codes;
			SampleRecord3 sampleRecord = new SampleRecord3(this.costReport);
			this.percentages = percentages;
			// A fresh dictionary keeps repeated calls from failing on duplicate keys in Add.
			detailTables = new Dictionary<ChannelId, DataTable>();
			foreach (KeyValuePair<ChannelId, double> current in percentages)
			{
				double value = current.Value;
				ChannelId key = current.Key;
				// The first channel with a basis takes this branch whatever its percentage, even
				// zero, and never reaches the record lookup.
				if (this.costReport.HasBasis())
				{
					if (key == ChannelId.First)
					{
						DataTable dataTable = new DataTable();
						DataColumn column = new DataColumn
						{
							ColumnName = StringTable.Resolve(1325),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column);
						DataColumn column2 = new DataColumn
						{
							ColumnName = StringTable.Resolve(65558),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column2);
						DataColumn column3 = new DataColumn
						{
							ColumnName = StringTable.Resolve(3104),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column3);
						DataColumn column4 = new DataColumn
						{
							ColumnName = StringTable.Resolve(53007),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column4);
						DataColumn column5 = new DataColumn
						{
							ColumnName = StringTable.Resolve(65569) + unitSuffix,
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column5);
						DataColumn column6 = new DataColumn
						{
							ColumnName = StringTable.Resolve(65576) + unitSuffix,
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column6);
						DataColumn column7 = new DataColumn
						{
							ColumnName = StringTable.Resolve(52520),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column7);
						DataColumn column8 = new DataColumn
						{
							ColumnName = StringTable.Resolve(1213),
							AllowDBNull = false,
							DefaultValue = 0
						};
						dataTable.Columns.Add(column8);
						DataRow dataRow = dataTable.NewRow();
						DataRow dataRow2 = dataRow;
						string columnName = StringTable.Resolve(65558);
						DataRow dataRow3 = dataRow;
						string columnName2 = StringTable.Resolve(1325);
						// The channel code fills both code columns of the row.
						object value2 = codes[key];
						object value3 = value2;
						dataRow3[columnName2] = value2;
						dataRow2[columnName] = value3;
						// The description column is built by concatenation: the project code, then
						// name, quantity and notes, each added after a separator entry whenever
						// the field is non-empty.
						if (this.costReport.ProjectCode != "")
						{
							dataRow[StringTable.Resolve(3104)] = this.costReport.ProjectCode;
						}
						if (this.costReport.ProjectName != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + StringTable.Resolve(47810);
						}
						if (this.costReport.ProjectName != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + this.costReport.ProjectName;
						}
						if (this.costReport.Quantity != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + StringTable.Resolve(47810);
						}
						if (this.costReport.Quantity != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + this.costReport.Quantity;
						}
						if (this.costReport.Notes != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + StringTable.Resolve(47810);
						}
						if (this.costReport.Notes != "")
						{
							dataRow[StringTable.Resolve(3104)] = dataRow[StringTable.Resolve(3104)]?.ToString() + this.costReport.Notes;
						}
						// Ratios come from the report's text totals, e.g. revenue "500" over
						// material "200" gives 2.5; double.Parse throws if a total is not numeric.
						dataRow[StringTable.Resolve(53007)] = double.Parse(this.costReport.TotalRevenue) / double.Parse(this.costReport.TotalMaterial);
						dataRow[StringTable.Resolve(65569) + unitSuffix] = double.Parse(this.costReport.TotalOverhead) / double.Parse(this.costReport.TotalMaterial);
                        // When TotalCost equals that string-table entry, the column gets 0 in
                        // place of the division.
                        if (this.costReport.TotalCost == StringTable.Resolve(3018))
						{
							dataRow[StringTable.Resolve(65576) + unitSuffix] = 0;
						}
						else
						{
							dataRow[StringTable.Resolve(65576) + unitSuffix] = double.Parse(this.costReport.TotalOverhead) / double.Parse(this.costReport.TotalCost);
						}
						dataRow[StringTable.Resolve(52520)] = double.Parse(this.costReport.TotalMaterial) / double.Parse(this.costReport.TotalLabour);
						// Stores the raw TotalMaterial text; the columns have no DataType set, so
						// they hold strings.
						dataRow[StringTable.Resolve(1213)] = this.costReport.TotalMaterial;
						dataTable.Rows.Add(dataRow);
						this.detailTables.Add(ChannelId.First, dataTable);
						// Skips the generic path so the first channel gets exactly one table.
						continue;
					}
				}
				// Zero-percentage channels get no table and so never appear in the summary.
				if (value != 0.0)
				{
					DataTable dataTable2 = sampleRecord.GetRecordsByName(codes[key]);
					if (dataTable2.Rows.Count > 0)
					{
						// Only the first record row is scaled, e.g. 80 at 25 percent becomes 20.
						dataTable2.Rows[0][StringTable.Resolve(1213)] = double.Parse(dataTable2.Rows[0][StringTable.Resolve(1213)].ToString()) * percentages[key] / 100.0;
						detailTables.Add(key, dataTable2);
					}
				}
			}
		}

		/// <summary>
		/// Produces one row per non-empty detail table, copying codes, description and ratios and
		/// computing the amount column from the ratio column.
		/// </summary>
		internal DataTable BuildSummaryTable()
		{
			DataTable dataTable = new DataTable();
			DataColumn column = new DataColumn
			{
				ColumnName = StringTable.Resolve(1325),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column);
			DataColumn column2 = new DataColumn
			{
				ColumnName = StringTable.Resolve(65558),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column2);
			DataColumn column3 = new DataColumn
			{
				ColumnName = StringTable.Resolve(2140),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column3);
			DataColumn column4 = new DataColumn
			{
				ColumnName = StringTable.Resolve(1213),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column4);
			DataColumn column5 = new DataColumn
			{
				ColumnName = StringTable.Resolve(3232),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column5);
			DataColumn column6 = new DataColumn
			{
				ColumnName = StringTable.Resolve(52520),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column6);
			DataColumn column7 = new DataColumn
			{
				ColumnName = StringTable.Resolve(53007),
				AllowDBNull = false,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column7);
			// Unlike the other columns, these two allow DBNull.
			DataColumn column8 = new DataColumn
			{
				ColumnName = StringTable.Resolve(65569) + unitSuffix,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column8);
			DataColumn column9 = new DataColumn
			{
				ColumnName = StringTable.Resolve(65576) + unitSuffix,
				DefaultValue = 0
			};
			dataTable.Columns.Add(column9);
			foreach (KeyValuePair<ChannelId, DataTable> current in detailTables)
			{
				// Empty tables are skipped, so a row's [0] index is always valid below.
				if (current.Value.Rows.Count != 0)
				{
					DataRow dataRow = dataTable.NewRow();
					dataRow[StringTable.Resolve(2140)] = current.Value.Rows[0][StringTable.Resolve(3104)];
					// Base factor is 1000 converted for the current edition, then multiplied by
					// the report's Period when it has a basis.
					double num = VolumeUnit.ConvertValue(1000.0, LicenseManager.GetEdition());
					if (this.costReport.HasBasis())
					{
						num *= double.Parse(this.costReport.Period);
					}
					// The first channel is only priced when the report has a basis and a code-pair
					// scenario, or has no basis at all; otherwise its amount stays at the column
					// default.
					if (this.costReport.HasBasis() && current.Key == ChannelId.First && CodeTables.IsCodePairMember(this.costReport.Scenario))
					{
						dataRow[StringTable.Resolve(1213)] = (this.percentages[current.Key] / 100.0 * num * double.Parse(current.Value.Rows[0][StringTable.Resolve(52520)].ToString())).ToString(StringTable.Resolve(3225));
					}
					else if (!this.costReport.HasBasis() && current.Key == ChannelId.First)
					{
						dataRow[StringTable.Resolve(1213)] = (this.percentages[current.Key] / 100.0 * num * double.Parse(current.Value.Rows[0][StringTable.Resolve(52520)].ToString())).ToString(StringTable.Resolve(3225));
					}
					else if (current.Key == ChannelId.Second)
					{
						// E.g. a ratio of 0.4 at 50 percent with a factor of 1000 gives 200.
						dataRow[StringTable.Resolve(1213)] = (double.Parse(current.Value.Rows[0][StringTable.Resolve(52520)].ToString()) * this.percentages[current.Key] / 100.0 * num).ToString(StringTable.Resolve(3225));
					}
					else if (current.Key == ChannelId.Fourth)
					{
						// Also scaled by the first and third percentages combined, e.g. 0.4 × 0.5
						// × (0.3 + 0.2) × 1000 = 100, so both of those keys must be present.
						dataRow[StringTable.Resolve(1213)] = (double.Parse(current.Value.Rows[0][StringTable.Resolve(52520)].ToString()) * (this.percentages[current.Key] / 100.0) * ((this.percentages[ChannelId.First] + this.percentages[ChannelId.Third]) / 100.0) * num).ToString(StringTable.Resolve(3225));
					}
					else if (current.Key == ChannelId.Third)
					{
						dataRow[StringTable.Resolve(1213)] = (double.Parse(current.Value.Rows[0][StringTable.Resolve(52520)].ToString()) * this.percentages[current.Key] / 100.0 * num).ToString(StringTable.Resolve(3225));
					}
					dataRow[StringTable.Resolve(52520)] = current.Value.Rows[0][StringTable.Resolve(52520)];
					// The detail code goes into both code columns through a chained assignment.
					dataRow[StringTable.Resolve(1325)] = dataRow[StringTable.Resolve(65558)] = current.Value.Rows[0][StringTable.Resolve(1325)];
					dataRow[StringTable.Resolve(53007)] = current.Value.Rows[0][StringTable.Resolve(53007)];
					dataRow[StringTable.Resolve(65569) + unitSuffix] = current.Value.Rows[0][StringTable.Resolve(65569) + unitSuffix];
					dataRow[StringTable.Resolve(65576) + unitSuffix] = current.Value.Rows[0][StringTable.Resolve(65576) + unitSuffix];
					dataTable.Rows.Add(dataRow);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Treats the input as the base amount, e.g. percentages 60 and 40 with amount 10 give 6 +
		/// 4 = 10; Share keeps the input and Total keeps the result.
		/// </summary>
		internal double ComputeWeightedTotal(double amount)
		{
			Share = amount;
			double num = 0.0;
			for (int i = 0; i < percentages.Count; i++)
			{
				num += percentages.ElementAt(i).Value / 100.0 * amount;
			}
			Total = num;
			return num;
		}

		/// <summary>
		/// Works the other way: the first channel's fraction over the sum of all fractions, times
		/// the total, e.g. 0.6 × 10 / 1.0 = 6, which becomes Share.
		/// </summary>
		internal double ComputeShareOfTotal(double total)
		{
			this.Total = total;
			double num = 0.0;
			double num2 = 0.0;
			for (int i = 0; i < percentages.Count; i++)
			{
				num2 += percentages.ElementAt(i).Value / 100.0;
			}
			num = percentages[ChannelId.First] / 100.0 * total / num2;
			Share = num;
			return num;
		}

		/// <summary>
		/// Computes the rate from a copy of the grid's bound table, so the calculation cannot alter
		/// the displayed data.
		/// </summary>
		internal string FormatGridSummary(DataGridView grid, out bool isBelowMinimum,bool applyAdjustment)
		{
			isBelowMinimum = false;
			double num = 0.0;
			num = ReturnCalculator.CalculateRate(((DataTable)grid.DataSource).Copy(), applyAdjustment, false);
			// The minimum comes from the codes and the three text fields; a minimum of zero or
			// less turns the check off.
			double num2 = (double)SampleRecord3.QueryDecimal(codes, Subtitle, Footnote, Caption);
			if (num2 > 0.0)
			{
				// The comparison uses the rate before any unit conversion below.
				if (num < num2)
				{
					isBelowMinimum = true;
				}
			}
			string text = "";
			// Secondary channel output is converted and uses its own format and suffix entries.
			if (LicenseManager.Channel == Category.Secondary)
			{
				num = UnitConversion.ConvertUnits(num, Category.Primary, Category.Secondary);
				text = num.ToString(StringTable.Resolve(3225));
				text += StringTable.Resolve(51427);
			}
			else
			{
				text = num.ToString(StringTable.Resolve(51420));
				text += StringTable.Resolve(51444);
			}
			return text;
		}

		/// <summary>
		/// Formats the grid's net amount with channel-dependent units and suffix.
		/// </summary>
		internal string FormatTotalSummary(DataGridView grid)
		{
			double num = this.Total;
			// Share and Total start at 1.0, so this short result appears only after a compute call
			// has set one of them to zero.
			if (this.Share == 0.0 || num == 0.0)
			{
				return StringTable.Resolve(3018);
			}
			double num2 = 0.0;
			num2 = ReturnCalculator.CalculateNetAmount(((DataTable)grid.DataSource).Copy(), false);
			string text = "";
			if (LicenseManager.Channel == Category.Secondary)
			{
				// The secondary channel shows the mass converted from kilograms to pounds.
				num2 = MassUnit.ConvertMass(num2, MassUnit.Kilogram, MassUnit.Pound);
				text = num2.ToString(StringTable.Resolve(10492));
				text += StringTable.Resolve(65587);
			}
			else
			{
				text = num2.ToString(StringTable.Resolve(3225));
				text += StringTable.Resolve(65596);
			}
			return text;
		}
	}
}
