/*
 * Dialog that collects two texts, a file name and manually entered data, and hands them back as a
 * two-item list in variant_data when OK is clicked.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RallaFen.View.Spectro.ColourMeasurement
{
    public partial class VariantFormulation : Form
    {
        /// <summary>
        /// Null unless a list was passed in or OK was clicked. After OK it holds a new list: the
        /// file name, then the manual text.
        /// </summary>
        public List<string> variant_data;
        public VariantFormulation(List<string> variant = null)
        {
            InitializeComponent();

            this.label1.Text = App.Localizer.LookupTranslation(App.StringTable.Resolve(182917), false);
            this.label2.Text = App.Localizer.LookupTranslation(App.StringTable.Resolve(182950), false);
            this.buttonOK.Text = App.Localizer.LookupTranslation(App.StringTable.Resolve(144911), false);
            // A passed list needs at least two items, read as file name then manual text.
            if (variant != null)
            {
                variant_data = variant;
                this.textBox1.Text = variant[0];
                this.textBox2.Text = variant[1];
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so only variant_data shows that OK was clicked.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string file_name = this.textBox1.Text;
            string var_data = this.textBox2.Text;
            variant_data = new List<string>();
            variant_data.Add(file_name);
            variant_data.Add(var_data);
            this.Close();
        }

    }
}
