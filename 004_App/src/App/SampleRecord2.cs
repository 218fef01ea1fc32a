/*
 * Holds one record with three double measurements, an active flag and four text fields, and maps
 * it to and from a database row through the shared base class. CanSave copies a DataRow into the
 * fields and GetColumnValues returns them under the same column keys, so both lists must change
 * together. Static helpers query codes by category, run a parameterised lookup, or build unsaved
 * sample records.
 */
using RallaFen.DAO.MVC;
using System.Collections.Generic;
using System.Data;

namespace App
{
	internal class SampleRecord2 : SqliteBaseModel
	{
		internal double Lightness;

		internal double Chroma;

		internal double Hue;

		internal bool IsActive;

		internal string Category = "";

		internal string Code = "";

		internal string Description = "";

		internal string Label = "";

		/// <summary>
		/// Both constructors set Key2 to the same resolved string, whether or not a data access
		/// object is given.
		/// </summary>
		internal SampleRecord2()
		{
			this.Key2 = StringTable.Resolve(65541);
		}

		internal SampleRecord2(DataAccessBase dataAccess) : base(dataAccess)
		{
			this.Key2 = StringTable.Resolve(65541);
		}

		/// <summary>
		/// A null row returns false and leaves every field unchanged. Otherwise every field, Id2
		/// included, is overwritten from the row and true is returned.
		/// </summary>
		internal override bool CanSave(DataRow row)
		{
			bool result;
			if (row == null)
			{
				result = false;
			}
			else
			{
				this.Id2 = ToInt(row[StringTable.Resolve(2175)]);
				this.Category = ToText(row[StringTable.Resolve(1230)]);
				this.Code = ToText(row[StringTable.Resolve(3490)]);
				this.Description = ToText(row[StringTable.Resolve(1334)]);
				this.Label = ToText(row[StringTable.Resolve(1325)]);
				this.Lightness = ToDouble(row[StringTable.Resolve(1213)]);
				this.Chroma = ToDouble(row[StringTable.Resolve(3232)]);
				this.Hue = ToDouble(row[StringTable.Resolve(65322)]);
				this.IsActive = IsTrueValue(row[StringTable.Resolve(65352)]);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Uses the same nine keys CanSave reads, so a record loaded from a row and returned here
		/// carries every field back.
		/// </summary>
		internal override Dictionary<string, object> GetColumnValues()
		{
			return new Dictionary<string, object>
			{
				{
					StringTable.Resolve(2175),
					this.Id2
				},
				{
					StringTable.Resolve(1230),
					this.Category
				},
				{
					StringTable.Resolve(3490),
					this.Code
				},
				{
					StringTable.Resolve(1334),
					this.Description
				},
				{
					StringTable.Resolve(1325),
					this.Label
				},
				{
					StringTable.Resolve(1213),
					this.Lightness
				},
				{
					StringTable.Resolve(3232),
					this.Chroma
				},
				{
					StringTable.Resolve(65322),
					this.Hue
				},
				{
					StringTable.Resolve(65352),
					this.IsActive
				}
			};
		}

		/// <summary>
		/// Wraps each category between two fixed fragments, doubling single quotes and treating
		/// null entries as empty, and adds the separator only between items. Three categories give
		/// three wrapped items and two separators, and an empty list leaves only the opening and
		/// closing fragments. Returns the code column of each result row as text.
		/// </summary>
		internal static List<string> QueryNames(List<string> categories, string description)
		{
			List<string> list = new List<string>();
			string dl = StringTable.Resolve(139484);
			int i = 0;
			while (i < categories.Count)
			{
				dl = dl + StringTable.Resolve(139569) + (categories[i] ?? "").Replace("'", "''") + StringTable.Resolve(38050);
				bool flag = i < categories.Count - 1;
				if (flag)
				{
					dl += StringTable.Resolve(136802);
				}
				i++;
			}
			dl += StringTable.Resolve(139608);
			DataTable table = DatabaseHelper.ExecuteQuery(dl);
			for (int j = 0; j < table.Rows.Count; j++)
			{
				list.Add(table.Rows[j][StringTable.Resolve(3490)].ToString());
			}
			return list;
		}

		/// <summary>
		/// Category, description and code go to the data access object as named parameters, not
		/// joined into the SQL text.
		/// </summary>
		internal static DataTable QueryTable(DataAccessBase dataAccess, string category, string description, string code)
		{
			string sql = StringTable.Resolve(139846);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(StringTable.Resolve(114362), category);
			dictionary.Add(StringTable.Resolve(133257), description);
			dictionary.Add(StringTable.Resolve(47874), code);
			return dataAccess.Query(sql, dictionary);
		}

		/// <summary>
		/// Runs the lookup once and reuses its rows for every sample, so a count of zero or less
		/// still queries but returns an empty list. A null code is queried as an empty string,
		/// while each sample's Code keeps the argument as given.
		/// </summary>
		internal static List<SampleRecord2> CreateSamples(DataAccessBase dataAccess, string code, int count)
		{
			DataTable dataTable = dataAccess.Query(StringTable.Resolve(140076) + (code ?? "").Replace("'", "''") + StringTable.Resolve(38050), null);
			List<SampleRecord2> list = new List<SampleRecord2>();
			for (int i = 0; i < count; i++)
			{
				SampleRecord2 sample = new SampleRecord2(dataAccess);
				sample.Code = code;
				// Picks a label from a random row with bounds 0 and Count - 1; if the query
				// returns no rows the label stays empty.
				if (dataTable.Rows.Count > 0)
				{
					sample.Label = dataTable.Rows[NumberUtils2.NextRandomInt(0, dataTable.Rows.Count - 1)][StringTable.Resolve(1325)].ToString();
				}
				// Draws a fresh value between 0 and 1000 for each sample. Chroma and Hue stay at
				// zero.
				sample.Lightness = NumberUtils.RandomBetween(0.0, 1000.0);
				list.Add(sample);
			}
			return list;
		}
	}
}
