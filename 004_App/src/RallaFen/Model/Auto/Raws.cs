/*
 * Holds one row with an enabled flag, four text fields and twelve double readings. CanSave fills
 * the fields from a DataRow, and GetColumnValues maps them back by column name for saving. Both
 * constructors set Key2 to the same resolved string, and only the internal one passes a
 * SqliteDatabase to the base class.
 */
using RallaFen.DAO.MVC;
using System.Collections.Generic;
using System.Data;

namespace RallaFen.Model.Auto
{
	public class Raws : SqliteBaseModel
	{
		internal bool Enabled;

		/// <summary>
		/// Text fields start as empty strings, so a record that was never loaded gives non-null
		/// text to GetColumnValues.
		/// </summary>
		internal string Label = "";

		internal double Reading1;

		internal double Reading2;

		internal string Remarks = "";

		internal double Reading3;

		internal double Reading4;

		internal double Reading5;

		internal string Source = "";

		internal string Code = "";

		internal double Reading6;

		internal double Reading7;

		internal double Reading8;

		internal double Reading9;

		internal double Reading10;

		internal double Reading11;

		internal double Reading12;

		internal Raws(App.SqliteDatabase dataAccess) : base(dataAccess)
		{
			this.Key2 = App.StringTable.Resolve(14246);
		}

		public Raws()
		{
			this.Key2 = App.StringTable.Resolve(14246);
		}

		internal override bool CanSave(DataRow row)
		{
			bool result;
			if (row == null)
			{
				result = false;
			}
			else
			{
				this.Enabled = IsTrueValue(row[App.StringTable.Resolve(18657)]);
				this.Label = ToText(row[App.StringTable.Resolve(1325)]);
				this.Remarks = ToText(row[App.StringTable.Resolve(65558)]);
				// Each reading has its own key. When adding or renaming a reading, change the same
				// key in GetColumnValues.
				this.Reading1 = ToDouble(row[App.StringTable.Resolve(26681)]);
				this.Source = ToText(row[App.StringTable.Resolve(2140)]);
				this.Reading2 = ToDouble(row[App.StringTable.Resolve(52520)]);
				this.Reading3 = ToDouble(row[App.StringTable.Resolve(3816)]);
				this.Reading4 = ToDouble(row[App.StringTable.Resolve(69651)]);
				this.Reading5 = ToDouble(row[App.StringTable.Resolve(73605)]);
				this.Code = ToText(row[App.StringTable.Resolve(3490)]);
				this.Reading6 = ToDouble(row[App.StringTable.Resolve(53018)]);
				this.Reading7 = ToDouble(row[App.StringTable.Resolve(53029)]);
				this.Reading8 = ToDouble(row[App.StringTable.Resolve(53044)]);
				this.Reading9 = ToDouble(row[App.StringTable.Resolve(53055)]);
				this.Reading10 = ToDouble(row[App.StringTable.Resolve(53070)]);
				this.Reading11 = ToDouble(row[App.StringTable.Resolve(53081)]);
				this.Reading12 = ToDouble(row[App.StringTable.Resolve(53007)]);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Uses the same column keys as CanSave, plus the row ID that the base class saves by.
		/// </summary>
		internal override Dictionary<string, object> GetColumnValues()
		{
			// Entries follow CanSave's order, with the id entry first. The collection initializer
			// throws if two entries resolve to the same key.
			return new Dictionary<string, object>
			{
				{ App.StringTable.Resolve(2175), this.Id2 },
				{ App.StringTable.Resolve(18657), this.Enabled },
				{ App.StringTable.Resolve(1325), this.Label },
				{ App.StringTable.Resolve(65558), this.Remarks },
				{ App.StringTable.Resolve(26681), this.Reading1 },
				{ App.StringTable.Resolve(2140), this.Source },
				{ App.StringTable.Resolve(52520), this.Reading2 },
				{ App.StringTable.Resolve(3816), this.Reading3 },
				{ App.StringTable.Resolve(69651), this.Reading4 },
				{ App.StringTable.Resolve(73605), this.Reading5 },
				{ App.StringTable.Resolve(3490), this.Code },
				{ App.StringTable.Resolve(53018), this.Reading6 },
				{ App.StringTable.Resolve(53029), this.Reading7 },
				{ App.StringTable.Resolve(53044), this.Reading8 },
				{ App.StringTable.Resolve(53055), this.Reading9 },
				{ App.StringTable.Resolve(53070), this.Reading10 },
				{ App.StringTable.Resolve(53081), this.Reading11 },
				{ App.StringTable.Resolve(53007), this.Reading12 }
			};
		}
	}
}
