using App;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Defines the MassUnit enum type which lists all the available units of measure.
    /// </summary>
    internal class MassUnit
    {
        private readonly string name;
        private readonly int value;

        private MassUnit(int value, string name)
        {
            this.name = name;
            this.value = value;
            if (instances == null)
            {
                instances = new System.Collections.Generic.Dictionary<string, MassUnit>();
            }
            instances[name] = this;
        }
        internal static readonly MassUnit Kilogram = new MassUnit(1, StringTable.Resolve(82374));
        internal static readonly MassUnit Pound = new MassUnit(2, StringTable.Resolve(207358));
        internal static readonly MassUnit Gram = new MassUnit(2, StringTable.Resolve(26681));
        private static System.Collections.Generic.Dictionary<string, MassUnit> instances = new System.Collections.Generic.Dictionary<string, MassUnit>();

        /// <summary>
        /// Parses a string into the MassUnit enum
        /// </summary>
        /// <param name="text">The string value to be parsed</param>
        /// <returns>An enum value of the MassUnit enum</returns>
        public static MassUnit FromText(string text)
        {
            if (text.ToLower() == Kilogram.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207349) || text.ToLower() == StringTable.Resolve(82374))
            {
                return Kilogram;
            }
            else if (text.ToLower() == Pound.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207358) || text.ToLower() == StringTable.Resolve(207371))
            {
                return Pound;
            }
            else if (text.ToLower() == Gram.ToString().ToLower() || text.ToLower() == StringTable.Resolve(26681))
            {
                return Gram;
            }

            return Kilogram;
        }

        public override string ToString()
        {
            return name.ToUpper();
        }

        /// <summary>
        /// Converts a value to a specified unit of measure.
        /// </summary>
        /// <param name="amount">The original value</param>
        /// <param name="scale">The scale used to shift between units of measure</param>
        /// <param name="unit">The unit used to scale the value.</param>
        /// <returns>The new value in the desired unit of measure.</returns>
        internal static double Convert(double amount, string scale, VolumeUnit unit = null)
        {
            double parsedScale = double.Parse(scale);
            return Convert(amount, parsedScale, unit);
        }

        /// <summary>
        /// Converts a value to a specified unit of measure.
        /// </summary>
        /// <param name="amount">The original value</param>
        /// <param name="scale">The scale used to shift between units of measure</param>
        /// <param name="unit">The unit used to scale the value.</param>
        /// <returns>The new value in the desired unit of measure.</returns>
        internal static double Convert(string amount, string scale, VolumeUnit unit = null)
        {
            double parsedScale = double.Parse(scale);
            return Convert(double.Parse(amount), parsedScale, unit);
        }

        /// <summary>
        /// Converts a value to a specified unit of measure.
        /// </summary>
        /// <param name="amount">The original value</param>
        /// <param name="scale">The scale as a double used to shift between units of measure</param>
        /// <param name="unit">The unit used to scale the value; the licensed edition's unit when none is given.</param>
        /// <returns>The new value in the desired unit of measure.</returns>
        internal static double Convert(double amount, double scale, VolumeUnit unit = null)
        {
            if (unit == null)
            {
                // Without an explicit unit, the licensed edition decides the unit, so the same
                // call can return different results on different installations.
                unit = LicenseManager.GetEdition();
            }
            double scaledAmount = VolumeUnit.ConvertValue(amount, unit);
            scale *= scaledAmount;
            return scale;
        }

        /// <summary>
        /// Formats the desired unit in a user friendly way.
        /// </summary>
        /// <param name="unit">The unit of measure to be formatted</param>
        /// <returns>A user friendly format for the unit of measure</returns>
        internal static string UnitLabel(MassUnit unit)
        {
            // Any unit other than Kilogram or Pound gets the Gram label.
            if (unit == Kilogram)
            {
                return Localizer.LookupTranslation(StringTable.Resolve(82374), false);
            }
            else if (unit == Pound)
            {
                return Localizer.LookupTranslation(StringTable.Resolve(207371), false);
            }
            return Localizer.LookupTranslation(StringTable.Resolve(26681), false);
        }

        /// <summary>
        /// Converts one unit of measure to another
        /// </summary>
        /// <param name="amount">The amount to be converted.</param>
        /// <param name="from">The current unit of measure</param>
        /// <param name="to">The unit of measure to be converted to</param>
        /// <returns>A converted value based on the desired unit of measure</returns>
        internal static double ConvertMass(double amount, MassUnit from, MassUnit to)
        {
            // The table is rebuilt on every call. Keys are the static instances compared by
            // reference, so a null unit throws ArgumentNullException.
            System.Collections.Generic.Dictionary<MassUnit, double> factors = new System.Collections.Generic.Dictionary<MassUnit, double>()
            {
                { Pound, 453.592 },
                { Kilogram, 1000 },
                { Gram, 1 }
            };

            // Each factor is the unit's weight in grams: the amount is multiplied by the source factor
            // and then divided by the target factor. For example, 2 from Pound to Kilogram gives
            // 2 × 453.592 / 1000 = 0.907184.
            amount = (amount * factors[from]) / factors[to];
            return amount;
        }

        /// <summary>
        /// Converts one unit of measure to another
        /// </summary>
        /// <param name="amount">The amount to be converted.</param>
        /// <param name="from">The current unit of measure</param>
        /// <param name="to">The unit of measure to be converted to</param>
        /// <returns>A converted value based on the desired unit of measure</returns>
        internal static double ParseMass(string amount, MassUnit from, MassUnit to)
        {
            double parsed = 0D;
            // Text that cannot be parsed yields 0 instead of throwing, so bad cells are silently
            // turned into zero.
            if (double.TryParse(amount, out parsed))
            {
                return ConvertMass(parsed, from, to);
            }

            return 0;
        }

        /// <summary>
        /// Converts each unit of measure in the data grid view to a new unit of measure
        /// </summary>
        /// <param name="grid">The data grid view with the values to be converted</param>
        /// <param name="from">The current unit of measure</param>
        /// <param name="to">The desired unit of measure</param>
        /// <param name="columns">A list of columns to be converted</param>
        /// <returns>The data grid view updated</returns>
        internal static System.Windows.Forms.DataGridView ConvertGridColumns(System.Windows.Forms.DataGridView grid, MassUnit from, MassUnit to, string[] columns)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (string column in columns)
                {
                    // Each cell's value is replaced with a double; a cell with no value, such as
                    // the new-entry row's, reads as empty text and becomes 0. Running this twice
                    // converts the values twice.
                    row.Cells[column].Value = ParseMass(System.Convert.ToString(row.Cells[column].Value), from, to);
                }
            }

            return grid;
        }
    }
}
