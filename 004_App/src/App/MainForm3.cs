/*
 * Declares the state of MainForm3, a Windows Forms window: a SollaTraDispenser reference, a
 * DispenserOptions field, and the controls that make up the window. Nearly all fields are private.
 * modeLabel, primaryComboBox, intervalLabel, secondaryComboBox and timingLayoutPanel are internal,
 * so other types in the same assembly can reach them directly. The controls repeat a pattern of
 * layout tables, panels, data grids, buttons, check boxes, text boxes and combo boxes, several
 * grouped in group boxes. Every control field is a reference type and holds null until it is
 * assigned.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SollaTra.Driver.Dispensers;

namespace App
{
    internal partial class MainForm3 : Form
    {
        /// <summary>
        /// Holds the dispenser the form works with; the field is only declared here, so any use
        /// before it is assigned finds its default value.
        /// </summary>
        private SollaTraDispenser dispenser;
        /// <summary>
        /// An IContainer disposes every component added to it when it is itself disposed, so
        /// anything registered here ends its lifetime with this container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The top-level layout table, named apart from the numbered tableLayoutPanel1 to
        /// tableLayoutPanel4 declared below.
        /// </summary>
        private TableLayoutPanel mainLayoutPanel;
        private Label label1;
        private ListBox listBox1;
        private Panel panel1;
        private Panel panel2;
        private Button button1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private TextBox textBox1;
        private Label label3;
        private DataGridView dataGridView1;
        private Button button2;
        private Button button3;
        private Panel panel3;
        private Button button4;
        private Panel panel4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Panel panel5;
        private DataGridView dataGridView2;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox textBox2;
        private Label label4;
        private Panel panel6;
        private Button button8;
        private Button button9;
        private Panel panel7;
        private DataGridView dataGridView3;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label5;
        private TextBox textBox3;
        private Button button10;
        private CheckBox checkBox1;
        private Panel panel8;
        private DataGridView dataGridView4;
        private Button button11;
        private Button button12;
        private Button button13;
        private Panel panel9;
        private CheckBox checkBox2;
        private GroupBox groupBox1;
        private TextBox textBox4;
        private TextBox textBox5;
        private Label label6;
        private Label label7;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private Button button14;
        private GroupBox groupBox2;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private Button button15;
        private CheckBox checkBox7;
        private Panel panel10;
        private Button button16;
        private CheckBox checkBox8;
        private Panel panel11;
        private Button button17;
        private Button button18;
        private Button button19;
        private Label label8;
        private TextBox textBox6;
        private Button button20;
        private Label label9;
        private Panel panel12;
        private Label label10;
        private Label label11;
        private Panel panel13;
        private Label label12;
        private Label label13;
        private DataGridView dataGridView5;
        private Button button21;
        private Button button22;
        private Panel panel14;
        private GroupBox groupBox3;
        /// <summary>
        /// Internal rather than private, like the three fields after it, so code elsewhere in the
        /// assembly can read or change these labels and combo boxes; making them private would
        /// break that access.
        /// </summary>
        internal Label modeLabel;
        internal ComboBox primaryComboBox;
        internal Label intervalLabel;
        internal ComboBox secondaryComboBox;
        private Label label14;
        private Button button23;
        private ComboBox comboBox1;
        private Label label15;
        private ComboBox comboBox2;
        private Button button24;
        private Button button25;
        private ComboBox comboBox3;
        private GroupBox groupBox4;
        private Label label16;
        private ComboBox comboBox4;
        private Label label17;
        private ComboBox comboBox5;
        private ComboBox comboBox6;
        private Label label18;
        private Label label19;
        private Label label20;
        private GroupBox groupBox5;
        private Button button26;
        private Button button27;
        private ComboBox comboBox7;
        private Label label21;
        private Label label22;
        private ComboBox comboBox8;
        private Panel panel15;
        private CheckBox checkBox9;
        private Label label23;
        private Button button28;
        /// <summary>
        /// Also internal, so the assembly can reach this timing table alongside the mode and
        /// interval controls above.
        /// </summary>
        internal TableLayoutPanel timingLayoutPanel;
        private Label label24;
        /// <summary>
        /// Unlike the fields around it, this is not a System.Windows.Forms type; it belongs to the
        /// form instance and lives as long as the form does.
        /// </summary>
        private DispenserOptions dispenserOptions;
        private Button button29;
        private Button button30;
        private Button button31;
        private CheckBox checkBox10;
        private Panel panel16;
        private CheckBox checkBox11;
        private CheckBox checkBox12;
        private Button button32;
        private GroupBox groupBox6;
        private TextBox textBox7;
        private TextBox textBox8;
        private Label label25;
        private Label label26;
        private Panel panel17;
        private DataGridView dataGridView6;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label27;
        private Button button33;
        private CheckBox checkBox13;
        private CheckBox checkBox14;
        private Panel panel18;
        private Button button34;
        private Panel panel19;
        private Button button35;
        private GroupBox groupBox7;
        private TextBox textBox9;
        private GroupBox groupBox8;
        private TextBox textBox10;
        private TextBox textBox11;
        private Button button36;
        private Button button37;
        private TextBox textBox12;
        private GroupBox groupBox9;
        private Label label28;
        /// <summary>
        /// Field order has no effect on how controls appear; layout depends on how each control is
        /// added to its parent's Controls collection and on its docking settings.
        /// </summary>
        private GroupBox groupBox10;
        private CheckBox checkBox15;
        private CheckBox checkBox16;
    }
}
