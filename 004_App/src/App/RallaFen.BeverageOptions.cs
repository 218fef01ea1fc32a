/*
 * Models a fixed set of three categories as class instances rather than an enum, each holding a
 * number and a name resolved from the string table. FromText maps user text to one of them without
 * regard to case, and ToString gives the upper-cased name that FromText compares against.
 */
using App;

namespace App
{
    /// <summary>
    /// Defines the Category enum type which lists all the available categories.
    /// </summary>
    internal class Category
    {
        private readonly string name;
        private readonly int value;

        private Category(int value, string name)
        {
            this.name = name;
            this.value = value;
            // Static fields initialize in textual order, so the dictionary declared below is still
            // null while the three instances above are built; this creates it first.
            if (instances == null)
            {
                instances = new System.Collections.Generic.Dictionary<string, Category>();
            }
            instances[name] = this;
        }
        internal static readonly Category Primary = new Category(1, StringTable.Resolve(207267));
        internal static readonly Category Secondary = new Category(2, StringTable.Resolve(207229));
        internal static readonly Category Tertiary = new Category(3, StringTable.Resolve(207282));
        private static System.Collections.Generic.Dictionary<string, Category> instances = new System.Collections.Generic.Dictionary<string, Category>();

        /// <summary>
        /// Parses a string into the Category enum
        /// </summary>
        /// <param name="text">The string value to be parsed</param>
        /// <returns>An enum value of the Category enum</returns>
        public static Category FromText(string text)
        {
            // Lower-cases the input and compares it with the lower-cased name or with an
            // alternative resolved string; a null text throws here.
            if (text.ToLower() == Primary.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207210))
            {
                return Primary;
            }
            else if (text.ToLower() == Secondary.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207229))
            {
                return Secondary;
            }
            else if (text.ToLower() == Tertiary.ToString().ToLower() || text.ToLower() == StringTable.Resolve(207244))
            {
                return Tertiary;
            }

            // Any text that matches none of the three, including an empty string, falls back to
            // Primary.
            return Primary;
        }

        public override string ToString()
        {
            return name.ToUpper();
        }
    }
}
