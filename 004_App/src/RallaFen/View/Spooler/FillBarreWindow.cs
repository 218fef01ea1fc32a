/*
 * Dialog that shows one canister's levels and asks for an amount to add. The constructor copies
 * the levels into labels once. OK parses the trimmed input as a double. On success it stores the
 * value in AddingAmount and sets DialogResult to OK, which closes a form shown with ShowDialog. On
 * failure it shows a message and the dialog stays open. Callers should read AddingAmount only
 * after OK; otherwise it stays 0.
 */
using System;
using System.Windows.Forms;
using SollaTra.Driver.Dispensers;

namespace RallaFen.View.Spooler
{
    public partial class FillBarreWindow : Form
    {
        CanisterModel mycanister;
        double _myAmount = 0;
        /// <summary>
        /// The labels are a snapshot: later changes to the canister are not shown.
        /// </summary>
        public FillBarreWindow(CanisterModel canister, string dispensername)
        {
            InitializeComponent();
            this.mycanister = canister;
            this.label_DispenserName.Text = dispensername;
            this.label_canisterId.Text = canister.CanisterId.ToString();
            this.label_ComponentCode.Text = canister.ComponentCode;
            this.label_MinAmount.Text = canister.MinLevel.ToString();
            this.label_MaxAmount.Text = canister.MaxLevel.ToString();
            this.label_WarningAmunt.Text = canister.WarnLevel.ToString();
            this.label_CurrentAmount.Text = canister.CurrentAmount.ToString();
        }

        public double AddingAmount
        {
            get
            {
                return _myAmount;
            }
            private set
            {
                _myAmount = value;
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            double a = 0;
            // Parsing uses the current culture. For example, " 12.5 " gives 12.5, while "abc" or
            // an empty box fails and goes to the message branch. A value such as "-3" also parses
            // and is accepted.
            if (double.TryParse(this.textBox_AddingAmount.Text.Trim(), out a))
            {
                 this.AddingAmount=a; 
            this.DialogResult = DialogResult.OK;
            }
            else
            {
                var result = MessageBox.Show("填充的数量无效，请重填");
            }
            
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    
    }
}
