/*
 * Maps one record of color attributes between a DataRow and typed fields on a SqliteBaseModel
 * subclass. CanSave pulls each column into a field through the base conversion helpers, and
 * GetColumnValues hands the same fields back under the same column names, so the two methods must
 * list identical keys for a record to round-trip. Column names and the Key2 value come from
 * StringTable.Resolve lookups rather than inline text.
 */
namespace App
{
    internal class ColorRecord2 : RallaFen.DAO.MVC.SqliteBaseModel
    {
        internal bool IsVisible;
        internal bool IsLocked;
        internal bool IsDefault;
        internal bool IsActive;
        internal double Hue;
        internal double Saturation;
        internal bool IsTransparent;
        internal bool IsHidden;
        internal string Title = "";
        internal string Code = "";
        internal string Name = "";
        internal string Description = "";
        internal string Category = "";
        internal string Notes = "";
        /// <summary>
        /// Fields keep these initial values until CanSave gets a non-null row, so after a null row
        /// Order is still -1 and every string is still empty.
        /// </summary>
        internal int Order = -1;

        internal ColorRecord2()
        {
            // Both constructors assign the same Key2 value, so a record built with or without a
            // data access object carries it.
            Key2 = StringTable.Resolve(65335);
        }

        internal ColorRecord2(DataAccessBase dataAccess) : base(dataAccess)
        {
            Key2 = StringTable.Resolve(65335);
        }

        /// <summary>
        /// Returns false only for a null row, without touching any field; otherwise it overwrites
        /// all fifteen fields and returns true. Each indexer lookup requires the resolved column to
        /// exist in the row's table.
        /// </summary>
        internal override bool CanSave(System.Data.DataRow row)
        {
            if (row == null)
            {
                return false;
            }
            Title = ToText(row[StringTable.Resolve(1230)]);
            Code = ToText(row[StringTable.Resolve(1334)]);
            Name = ToText(row[StringTable.Resolve(3490)]);
            Description = ToText(row[StringTable.Resolve(65240)]);
            Category = ToText(row[StringTable.Resolve(35371)]);
            Notes = ToText(row[StringTable.Resolve(3463)]);
            IsVisible = IsTrueValue(row[StringTable.Resolve(65259)]);
            IsLocked = IsTrueValue(row[StringTable.Resolve(65274)]);
            IsDefault = IsTrueValue(row[StringTable.Resolve(65289)]);
            IsActive = IsTrueValue(row[StringTable.Resolve(65298)]);
            Hue = ToDouble(row[StringTable.Resolve(3885)]);
            Saturation = ToDouble(row[StringTable.Resolve(65315)]);
            IsTransparent = IsTrueValue(row[StringTable.Resolve(65322)]);
            Order = ToInt(row[StringTable.Resolve(2175)]);
            IsHidden = IsTrueValue(row[StringTable.Resolve(17027)]);
            return true;
        }

        internal override System.Collections.Generic.Dictionary<string, object> GetColumnValues()
        {
            // Keys match those read in CanSave one for one; a column added to only one of the two
            // methods is lost on a round trip.
            return new System.Collections.Generic.Dictionary<string, object>
            {
                { StringTable.Resolve(1230), Title },
                { StringTable.Resolve(1334), Code },
                { StringTable.Resolve(3490), Name },
                { StringTable.Resolve(65240), Description },
                { StringTable.Resolve(35371), Category },
                { StringTable.Resolve(3463), Notes },
                { StringTable.Resolve(65259), IsVisible },
                { StringTable.Resolve(65274), IsLocked },
                { StringTable.Resolve(65289), IsDefault },
                { StringTable.Resolve(65298), IsActive },
                { StringTable.Resolve(3885), Hue },
                { StringTable.Resolve(65315), Saturation },
                { StringTable.Resolve(65322), IsTransparent },
                { StringTable.Resolve(2175), Order },
                { StringTable.Resolve(17027), IsHidden }
            };
        }
    }
}
