/*
 * Defines a fixed set of three scale types, each with a numeric id and a display name. It also
 * looks a type up by name and fills a combo box with the names in a fixed order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    sealed class ScaleType
    {
        private readonly string name;
        private readonly int id;
        private ScaleType(int id, string name)
        {
            this.name = name;
            this.id = id;
            if (registry == null)
            {
                registry = new Dictionary<string, ScaleType>();
            }
            registry[name] = this;
        }

        internal static readonly ScaleType Default = new ScaleType(1, StringTable.Resolve(126479));
        internal static readonly ScaleType Secondary = new ScaleType(2, StringTable.Resolve(126534));
        internal static readonly ScaleType Extended = new ScaleType(100, StringTable.Resolve(126577));
        private static Dictionary<string, ScaleType> registry = new Dictionary<string, ScaleType>();

        /// <summary>
        /// Compares only against the names of Secondary and Extended. Any other input, including
        /// null or Default's own name, returns Default.
        /// </summary>
        public static ScaleType FromName(string name)
        {
            if (name == Secondary.ToString())
            {
                return Secondary;
            }
            if (name == Extended.ToString())
            {
                return Extended;
            }
            return Default;
        }
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Adds the names in the order Default, Secondary, Extended, so on an empty box they take
        /// indexes 0, 1 and 2.
        /// </summary>
        internal static void FillComboBox(ComboBox comboBox)
        {
            int defaultIndex = comboBox.Items.Add(Default.ToString());
            int secondaryIndex = comboBox.Items.Add(Secondary.ToString());
            comboBox.Items.Add(Extended.ToString());
        }
    }
}
