using System.Windows.Controls;
using System.Windows.Data;
using SollaTra.Common.CustomControls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// The calibration page's labelled boxes: a label (lable) beside a combo box (cb), a text box (inputText),
    /// a check box or a radio button (choose). The combo box lists its DataContext until ItemsSource is set.
    /// </summary>
    public class LableComboBox : LabelControl
    {
        public readonly ComboBox cb = new ComboBox { MinWidth = 80 };
        public TextBlock lable => label;

        public LableComboBox()
        {
            cb.SetBinding(ItemsControl.ItemsSourceProperty, new Binding());
            Add(cb);
        }
    }

    public class LableTextBox : LabelControl
    {
        public readonly TextBox inputText = new TextBox { MinWidth = 80 };
        public TextBlock lable => label;

        public LableTextBox()
        {
            Add(inputText);
        }
    }

    public class LableCheckBox : LabelControl
    {
        public readonly CheckBox choose = new CheckBox();
        public TextBlock lable => label;

        public LableCheckBox()
        {
            Add(choose);
        }
    }

    public class LableRadio : LabelControl
    {
        public readonly RadioButton choose = new RadioButton();

        public LableRadio()
        {
            Add(choose);
        }

        public string GroupName
        {
            get { return choose.GroupName; }
            set { choose.GroupName = value; }
        }
    }
}
