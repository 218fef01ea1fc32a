/*
 * Pairs a combo box with a list of ComboItem records, each carrying arbitrary Data and display
 * Text. LoadItems stamps every record's Index with its position, counting from 0, and adds its
 * Text as a row. The lookups then match records by that Index with List.Find. The stamped Index
 * lines up with SelectedIndex only while the box's rows come solely from this call. Before any
 * load, both lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;
using RallaFen.Helpers.Colors.ColorMine.ColorSpaces.Comparisons;



namespace App
{
    class ComboItem
    {
        internal object Data;
        /// <summary>
        /// -1 marks a record that has not yet been loaded into a box.
        /// </summary>
        internal int Index = -1;
        internal string Text = "";

        public ComboItem()
        {
        }
    }

    class ColorComboBox : ComboBox
    {
        private List<ComboItem> comboItems = new List<ComboItem>();
        public ColorComboBox()
            : base()
        {
        }
        internal void LoadItems(List<ComboItem> comboItems)//wypelnij liste
        {
            // Stores the caller's list itself, so later edits to that list affect the lookups.
            this.comboItems = comboItems;

            int index = 0;

            foreach (ComboItem item in comboItems)
            {
                item.Index = index;
                int position = Items.Add(item.Text);
                index++;
            }
        }
        internal ComboItem GetItemAt(int index)//idz po numerze na liscie
        {
            IndexMatcher matcher = new IndexMatcher();
            matcher.Index = index;
            // Negative indexes return null without searching, e.g. GetItemAt(-1).
            if (matcher.Index > -1)
            {
                // Find returns the first record whose Index matches, or null when none does.
                return comboItems.Find(matcher.Matches);
            }
            return null;

        }
        internal ComboItem GetSelectedItem()//znajdz obecny element
        {
            // SelectedIndex is -1 when no row is selected, which gives null.
            if (this.SelectedIndex > -1)
                return comboItems.Find(IsSelectedItem);
            return null;
        }
        private bool IsSelectedItem(ComboItem item)
        {
            return item.Index == this.SelectedIndex;
        }

        /// <summary>
        /// Holds the target index so its Matches method can serve as the predicate that Find
        /// requires.
        /// </summary>
        private sealed class IndexMatcher
        {
            public int Index;

            public IndexMatcher()
            {
            }

            internal bool Matches(ComboItem item)
            {
                return item.Index == Index;
            }
        }
    }
}
