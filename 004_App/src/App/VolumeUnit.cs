using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Defines the VolumeUnit enum type which lists all the available volume units.
    /// </summary>
    internal class VolumeUnit
    {
        private readonly string name;
        private readonly int value;

        private VolumeUnit(int value, string name)
        {
            this.name = name;
            this.value = value;
            // The static fields below are initialized in textual order, so the unit instances run
            // this constructor before the dictionary is assigned; without the check the first unit
            // would fail.
            if (instances == null)
            {
                instances = new System.Collections.Generic.Dictionary<string, VolumeUnit>();
            }
            instances[name] = this;
        }
        internal static decimal PrimaryFactor = 1.05668820496623M;
        internal static decimal SecondaryFactor = 33.81402M;
        internal static decimal Offset = 32;
        internal static readonly VolumeUnit Metric = new VolumeUnit(1, StringTable.Resolve(156086));
        internal static readonly VolumeUnit Imperial = new VolumeUnit(2, StringTable.Resolve(207336));
        internal static readonly VolumeUnit Legacy = new VolumeUnit(2, StringTable.Resolve(207312));
        private static System.Collections.Generic.Dictionary<string, VolumeUnit> instances = new System.Collections.Generic.Dictionary<string, VolumeUnit>();

        /// <summary>
        /// Parses a string into the VolumeUnit enum
        /// </summary>
        /// <param name="text">The string value to be parsed</param>
        /// <returns>An enum value of the VolumeUnit enum</returns>
        public static VolumeUnit FromText(string text)
        {
            if (text.ToLower() == Metric.ToString().ToLower() || text.ToLower() == StringTable.Resolve(69651))
            {
                return Metric;
            }
            else if (text.ToLower() == Imperial.ToString().ToLower() || text.ToLower() == StringTable.Resolve(3816))
            {
                return Imperial;
            }
            else if (text.ToLower() == Legacy.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207301) || text.ToLower() == StringTable.Resolve(207312) || text.ToLower() == StringTable.Resolve(207323))
            {
                return Legacy;
            }

            return Imperial;
        }

        /// <summary>
        /// Parses a value and scales it according to the licensed edition
        /// </summary>
        /// <param name="amount">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double Normalize(string amount)
        {
            return Normalize(double.Parse(amount));
        }

        /// <summary>
        /// Scales a value according to the licensed edition
        /// </summary>
        /// <param name="amount">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double Normalize(double amount)
        {
            if (LicenseManager.IsEnterpriseEdition())
            {
                amount = ScaleToPrimary(amount);
            }
            else if (LicenseManager.IsProfessionalEdition())
            {
                amount = ScaleFromSecondary(amount);
            }
            return amount;
        }

        /// <summary>
        /// Scales a value according to the given unit
        /// </summary>
        /// <param name="amount">The value to be scaled</param>
        /// <param name="unit">The unit that decides how the value is scaled.</param>
        /// <returns>A scaled value</returns>
        internal static double ConvertValue(double amount, VolumeUnit unit)
        {
            // Units are compared by reference, which works because only the static instances
            // exist.
            if (unit == Metric)
            {
                return ScaleFromPrimary(amount);
            }
            else if (unit == Legacy)
            {
                return ScaleFromSecondary(amount);
            }

            return amount;
        }

        /// <summary>
        /// Multiplies a value by the primary factor.
        /// </summary>
        /// <param name="value">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double ScaleToPrimary(double value)
        {
            // The decimal factor is converted to double on each call, so results carry double
            // rounding and are not exact decimal products.
            value *= (double)(double)PrimaryFactor;
            return value;
        }

        /// <summary>
        /// Divides a value by the primary factor.
        /// </summary>
        /// <param name="value">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double ScaleFromPrimary(double value)
        {
            value /= (double)(double)PrimaryFactor;
            return value;
        }

        /// <summary>
        /// Multiplies a value by the secondary factor.
        /// </summary>
        /// <param name="value">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double ScaleToSecondary(double value)
        {
            value *= (double)(double)SecondaryFactor;
            return value;
        }

        /// <summary>
        /// Divides a value by the secondary factor.
        /// </summary>
        /// <param name="value">The value to be scaled</param>
        /// <returns>A scaled value</returns>
        internal static double ScaleFromSecondary(double value)
        {
            value /= (double)(double)SecondaryFactor;
            return value;
        }

        public override string ToString()
        {
            return name.ToUpper();
        }
    }
}
