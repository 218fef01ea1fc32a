/*
 * Maps one row of page data from a System.Data.DataRow into typed fields, and back into a
 * dictionary keyed by column name, on top of SqliteBaseModel. CanSave fills the fields from a row
 * by converting each cell with the base helpers. GetColumnValues returns the same column keys, so
 * a record loaded through CanSave can be written back with the values it read. Every column name
 * comes from StringTable.Resolve, and both constructors set Key2 to the same resolved value.
 */
namespace App
{
	internal class PageRecord2 : RallaFen.DAO.MVC.SqliteBaseModel
	{
		/// <summary>
		/// CanSave sets this through IsTrueValue, and GetColumnValues writes it back under the same
		/// column key.
		/// </summary>
		internal bool IsEnabled;

		internal double Ratio;

		internal double Rating;

		internal double Margin;

		internal double Depth;

		internal double Height;

		internal double Width;

		internal double Length;

		internal double Offset;

		internal double Scale;

		internal double Threshold;

		internal double Limit;

		internal double Tolerance;

		/// <summary>
		/// The text fields start as empty strings rather than null until CanSave assigns them.
		/// </summary>
		internal string Title = "";

		internal string Summary = "";

		internal string Author = "";

		internal string Slug = "";

		internal PageRecord2(DataAccessBase dataAccess)
			: base(dataAccess)
		{
			Key2 = StringTable.Resolve(14246);
		}

		/// <summary>
		/// Unlike the other constructor, this one passes no data access object to the base, but it
		/// sets the same Key2.
		/// </summary>
		internal PageRecord2()
		{
			Key2 = StringTable.Resolve(14246);
		}

		/// <summary>
		/// Despite its name, this loads the row into the instance. It returns false only for a null
		/// row, which leaves every field unchanged, and otherwise returns true once the fields are
		/// assigned.
		/// </summary>
		internal override bool CanSave(System.Data.DataRow row)
		{
			if (row == null)
			{
				return false;
			}
			// Apart from the id column, every column here is indexed without a check. If the row's
			// table lacks one, the DataRow indexer throws ArgumentException partway through, and
			// the fields assigned before it stay overwritten.
			IsEnabled = IsTrueValue(row[StringTable.Resolve(18657)]);
			Title = ToText(row[StringTable.Resolve(1325)]);
			Summary = ToText(row[StringTable.Resolve(65558)]);
			Ratio = ToDouble(row[StringTable.Resolve(26681)]);
			Author = ToText(row[StringTable.Resolve(2140)]);
			Rating = ToDouble(row[StringTable.Resolve(52520)]);
			Margin = ToDouble(row[StringTable.Resolve(3816)]);
			Depth = ToDouble(row[StringTable.Resolve(69651)]);
			Height = ToDouble(row[StringTable.Resolve(73605)]);
			Slug = ToText(row[StringTable.Resolve(3490)]);
			Width = ToDouble(row[StringTable.Resolve(53018)]);
			Length = ToDouble(row[StringTable.Resolve(53029)]);
			Offset = ToDouble(row[StringTable.Resolve(53044)]);
			Scale = ToDouble(row[StringTable.Resolve(53055)]);
			Threshold = ToDouble(row[StringTable.Resolve(53070)]);
			Limit = ToDouble(row[StringTable.Resolve(53081)]);
			Tolerance = ToDouble(row[StringTable.Resolve(53007)]);
			// The id column is optional, and when it is absent Id2 keeps its previous value.
			if (row.Table.Columns.Contains(StringTable.Resolve(2175)))
			{
				Id2 = ToInt(row[StringTable.Resolve(2175)]);
			}
			return true;
		}

		/// <summary>
		/// Builds a new dictionary on each call with the keys CanSave reads, and it always includes
		/// the id column, even when CanSave found that column missing.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, object> GetColumnValues()
		{
			return new System.Collections.Generic.Dictionary<string, object>
			{
				{
					StringTable.Resolve(18657),
					IsEnabled
				},
				{
					StringTable.Resolve(1325),
					Title
				},
				{
					StringTable.Resolve(65558),
					Summary
				},
				{
					StringTable.Resolve(26681),
					Ratio
				},
				{
					StringTable.Resolve(2140),
					Author
				},
				{
					StringTable.Resolve(52520),
					Rating
				},
				{
					StringTable.Resolve(3816),
					Margin
				},
				{
					StringTable.Resolve(69651),
					Depth
				},
				{
					StringTable.Resolve(73605),
					Height
				},
				{
					StringTable.Resolve(3490),
					Slug
				},
				{
					StringTable.Resolve(53018),
					Width
				},
				{
					StringTable.Resolve(53029),
					Length
				},
				{
					StringTable.Resolve(53044),
					Offset
				},
				{
					StringTable.Resolve(53055),
					Scale
				},
				{
					StringTable.Resolve(53070),
					Threshold
				},
				{
					StringTable.Resolve(53081),
					Limit
				},
				{
					StringTable.Resolve(53007),
					Tolerance
				},
				{
					StringTable.Resolve(2175),
					Id2
				}
			};
		}
	}
}
