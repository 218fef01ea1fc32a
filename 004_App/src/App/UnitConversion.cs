/*
 * Converts numbers between measurement units in two ways: by Category pair using fixed
 * multipliers, and by unit code using VolumeUnit scaling. The double overloads format the number
 * as a string and parse it back. Both routes therefore end in Double.Parse under the current
 * culture, which throws FormatException on text it cannot read.
 */
using RallaFen.Model;
using System;
using System.Linq;

namespace App
{
    class UnitConversion
    {
        /// <summary>
        /// Only three directed pairs change the value. Primary to Secondary multiplies by
        /// 0.008345404, Secondary to Primary divides by it, and Tertiary to Secondary multiplies by
        /// 0.00881849. Every other pair, including identical categories, returns the parsed input
        /// unchanged. For example, 1000 from Primary to Secondary gives 8.345404.
        /// </summary>
        internal static double
             ConvertUnits(String value,
                Category fromCategory,
                Category toCategory)
        {
            Double converted = Double.Parse(value);

            if (fromCategory == Category.Primary)
            {
                if (toCategory == Category.Secondary)
                {
                    converted = converted * 0.008345404;
                }
            }
            else if (fromCategory == Category.Secondary)
            {
                if (toCategory == Category.Primary)
                {
                    converted = converted / 0.008345404;
                }
            }
            else if (fromCategory == Category.Tertiary)
            {
                if (toCategory == Category.Secondary)
                {
                    converted = converted * 0.00881849;
                }
            }
            return converted;
        }
        internal static double
            ConvertUnits(
                double value,
                Category fromCategory,
                Category toCategory)
        {
            return ConvertUnits(value.ToString(), fromCategory, toCategory);
        }
        /// <summary>
        /// Works in two steps: the source code selects a VolumeUnit From method, then the target
        /// code selects a To method applied to that result. Codes are compared upper-cased, so "q"
        /// matches "Q". A code in neither group skips its step, and a null fromUnit or toUnit
        /// throws NullReferenceException.
        /// </summary>
        internal static Double
            ConvertUnitValue(
            String value,
            String fromUnit,
            String toUnit)
        {
            toUnit = toUnit.ToUpper();
            double converted = Double.Parse(value);

            String from = fromUnit.ToString().ToUpper();
            if (from == "Q"
                || from == StringTable.Resolve(207179)
                || from == StringTable.Resolve(162675)
                || from == StringTable.Resolve(2632))
            {
                converted = VolumeUnit.ScaleFromPrimary(converted);
            }
            else if (from == StringTable.Resolve(17464)
                || from == StringTable.Resolve(207201))
            {
                converted = VolumeUnit.ScaleFromSecondary(converted);
            }

            // The target groups hold the same codes as the source groups, listed in a different
            // order.
            if (toUnit == "Q"
                || toUnit == StringTable.Resolve(162675)
                || toUnit == StringTable.Resolve(2632)
                || toUnit == StringTable.Resolve(207179))
            {
                converted = VolumeUnit.ScaleToPrimary(converted);
            }
            else if (toUnit == StringTable.Resolve(17464)
                || toUnit == StringTable.Resolve(207201))
            {
                converted = VolumeUnit.ScaleToSecondary(converted);
            }

            return converted;
        }
        internal static double
            ConvertUnitValue(
                double value,
                String fromUnit,
                String toUnit)
        {
            return ConvertUnitValue(value.ToString(), fromUnit, toUnit);
        }
    }
}
