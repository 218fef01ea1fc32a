// Stands in for the maker's control library SollaTra.Common.CustomControls: the labelled input controls,
// title label, buttons and colour picker that the service UI's XAML uses. Each Label_* control shows a
// label and its inner box side by side; the inner box's Click, Checked, SelectionChanged, TextChanged and
// LostFocus bubble out through the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SollaTra.Common.Language;

namespace SollaTra.Common.CustomControls
{
    /// <summary>A text box for numbers: Value is the number shown (null when the text is none), kept within Minimum and Maximum.</summary>
    public class NumericTextBox : TextBox
    {
        public double Minimum { get; set; } = double.MinValue;
        public double Maximum { get; set; } = double.MaxValue;
        public string StringFormat { get; set; }
        public double? InitialValue { get; private set; }

        public double? Value
        {
            get { return double.TryParse(Text, out double value) ? value : (double?)null; }
            set
            {
                if (InitialValue == null)
                    InitialValue = value;
                Text = value.HasValue ? Math.Max(Minimum, Math.Min(Maximum, value.Value)).ToString(StringFormat) : "";
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (Value.HasValue)
                Value = Value;
            base.OnLostFocus(e);
        }
    }

    /// <summary>A label followed by the control's boxes.</summary>
    public abstract class LabelControl : Control
    {
        public readonly TextBlock label = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 5, 0) };
        private readonly DockPanel panel = new DockPanel();

        protected LabelControl()
        {
            panel.Children.Add(label);
            AddVisualChild(panel);
        }

        protected void Add(params UIElement[] boxes)
        {
            foreach (UIElement box in boxes)
                panel.Children.Add(box);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return panel;
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public event RoutedEventHandler Click
        {
            add { AddHandler(ButtonBase.ClickEvent, value); }
            remove { RemoveHandler(ButtonBase.ClickEvent, value); }
        }
    }

    public class TitleLabel : LabelControl
    {
        public TitleLabel()
        {
            label.FontWeight = FontWeights.Bold;
        }

        public string Title
        {
            get { return LabelText; }
            set { LabelText = value; }
        }

        public string TitleLabelContent
        {
            get { return LabelText; }
            set { LabelText = value; }
        }
    }

    public class Label_CheckBox : LabelControl
    {
        public readonly CheckBox checkBox = new CheckBox { VerticalAlignment = VerticalAlignment.Center };
        /// <summary>A text beside the box (a setting's value); shown only when it holds text.</summary>
        public readonly NumericTextBox txtboxnumberic = new NumericTextBox { Visibility = Visibility.Collapsed, IsReadOnly = true, Margin = new Thickness(5, 0, 0, 0) };
        private bool memvalue;

        public Label_CheckBox()
        {
            txtboxnumberic.TextChanged += (s, e) => txtboxnumberic.Visibility = txtboxnumberic.Text.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
            Add(checkBox, txtboxnumberic);
        }

        public object Content
        {
            get { return checkBox.Content; }
            set { checkBox.Content = value; }
        }

        public bool? IsChecked
        {
            get { return checkBox.IsChecked; }
            set { checkBox.IsChecked = value; }
        }

        public bool? CheckBoxValue => IsChecked;

        public bool Checked
        {
            get { return IsChecked == true; }
            set { IsChecked = value; }
        }

        /// <summary>The value last given by the program; the box shows it until the user changes it.</summary>
        public bool MemValue
        {
            get { return memvalue; }
            set { memvalue = value; IsChecked = value; }
        }
    }

    public class Label_Radio : LabelControl
    {
        public readonly RadioButton radioBut = new RadioButton { VerticalAlignment = VerticalAlignment.Center };

        public Label_Radio()
        {
            radioBut.Click += (s, e) => IsClickFlag = true;
            Add(radioBut);
        }

        /// <summary>True once the user has clicked the button, false again when the program sets it.</summary>
        public bool IsClickFlag { get; private set; }

        public bool? IsChecked
        {
            get { return radioBut.IsChecked; }
            set { IsClickFlag = false; radioBut.IsChecked = value; }
        }

        public string GroupName
        {
            get { return radioBut.GroupName; }
            set { radioBut.GroupName = value; }
        }

        public event RoutedEventHandler Checked
        {
            add { AddHandler(ToggleButton.CheckedEvent, value); }
            remove { RemoveHandler(ToggleButton.CheckedEvent, value); }
        }
    }

    public class Label_TextBox : LabelControl
    {
        public readonly TextBox textBox = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        public Label_TextBox()
        {
            Add(textBox);
        }

        public TextBox txtboxtext => textBox;
        public TextBox valueTextBox => textBox;

        public string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public string TextValue { get { return Text; } set { Text = value; } }
        public string Value { get { return Text; } set { Text = value; } }
        /// <summary>The parameter value the box was given; the text it shows is set apart.</summary>
        public string ParamValue { get; set; }
        public string LblValue { get { return Text; } set { Text = value; } }
        public string LblTitle { get { return LabelText; } set { LabelText = value; } }
    }

    public class Label_Numberic : LabelControl
    {
        public readonly NumericTextBox numberBox = new NumericTextBox { VerticalContentAlignment = VerticalAlignment.Center };
        private double memvalue;

        public Label_Numberic()
        {
            Add(numberBox);
        }

        public NumericTextBox valueNumeric => numberBox;

        public TextBox GetNumBox()
        {
            return numberBox;
        }

        public double? Value
        {
            get { return numberBox.Value; }
            set { numberBox.Value = value; }
        }

        public string StringFormat
        {
            get { return numberBox.StringFormat; }
            set { numberBox.StringFormat = value; if (Value.HasValue) Value = Value; }
        }

        /// <summary>The value last given by the program; the box shows it until the user changes it.</summary>
        public double MemValue
        {
            get { return memvalue; }
            set { memvalue = value; Value = value; }
        }
    }

    public class Label_IntNumberic : LabelControl
    {
        public readonly NumericTextBox numberBox = new NumericTextBox { VerticalContentAlignment = VerticalAlignment.Center, StringFormat = "0" };
        private double memvalue;

        public Label_IntNumberic()
        {
            Add(numberBox);
        }

        public NumericTextBox numBox => numberBox;
        public NumericTextBox txtboxnumberic => numberBox;

        public int? Value
        {
            get { return numberBox.Value.HasValue ? (int)Math.Round(numberBox.Value.Value) : (int?)null; }
            set { numberBox.Value = value; }
        }

        public int? IntNumValue => Value;

        /// <summary>The first value the box was given.</summary>
        public double InitialValue => numberBox.InitialValue ?? 0;

        public bool IsCanEdit
        {
            get { return !numberBox.IsReadOnly; }
            set { numberBox.IsReadOnly = !value; }
        }

        public void SetRange(int minimum, int maximum)
        {
            numberBox.Minimum = minimum;
            numberBox.Maximum = maximum;
            if (Value.HasValue)
                Value = Value;
        }

        /// <summary>The value last given by the program; the box shows it until the user changes it.</summary>
        public double MemValue
        {
            get { return memvalue; }
            set { memvalue = value; numberBox.Value = value; }
        }
    }

    public class Label_ComboBox : LabelControl
    {
        public readonly ComboBox comBox = new ComboBox { VerticalContentAlignment = VerticalAlignment.Center };

        public Label_ComboBox()
        {
            Add(comBox);
        }

        public ComboBox comboBox => comBox;
        public ComboBox cbList => comBox;
        public ComboBox selectcombobox => comBox;
        public ItemCollection Items => comBox.Items;
        public string Text => comBox.Text;
        public string SelectItemText => comBox.Text;
        public object SelectItemValue => comBox.SelectedValue;

        public IEnumerable ItemsSource { get { return comBox.ItemsSource; } set { comBox.ItemsSource = value; } }
        public int SelectedIndex { get { return comBox.SelectedIndex; } set { comBox.SelectedIndex = value; } }
        public object SelectedItem { get { return comBox.SelectedItem; } set { comBox.SelectedItem = value; } }
        public object SelectedValue { get { return comBox.SelectedValue; } set { comBox.SelectedValue = value; } }
        public object ComboBoxSelectedValue { get { return SelectedValue; } set { SelectedValue = value; } }
        public string SelectedValuePath { get { return comBox.SelectedValuePath; } set { comBox.SelectedValuePath = value; } }
        public string DisplayMemberPath { get { return comBox.DisplayMemberPath; } set { comBox.DisplayMemberPath = value; } }

        /// <summary>Parameter sets show their ParamDescription and give their ParamValue as the selected value.</summary>
        public IEnumerable ParamSource
        {
            get { return ItemsSource; }
            set { DisplayMemberPath = "ParamDescription"; SelectedValuePath = "ParamValue"; ItemsSource = value; }
        }

        public void SetItemsSources(IEnumerable<KeyValueInfo> items)
        {
            ItemsSource = items;
        }

        /// <summary>The items show the member, which is also the selected value.</summary>
        public void setVisibleMember(string member)
        {
            DisplayMemberPath = member;
            SelectedValuePath = member;
        }

        public IEnumerable<KeyValueInfo> GetItems()
        {
            return comBox.Items.OfType<KeyValueInfo>();
        }

        public void AddItems(string[] items)
        {
            foreach (string item in items)
                comBox.Items.Add(item);
        }

        /// <summary>Attaches the handler after taking the old one off, so that it runs once per change.</summary>
        public void RegistEventNoCascade(RoutedEvent routedevent, SelectionChangedEventHandler old, SelectionChangedEventHandler handler)
        {
            RemoveHandler(routedevent, old);
            AddHandler(routedevent, handler);
        }

        public void UnRegistEventNoCascade(RoutedEvent routedevent, SelectionChangedEventHandler handler)
        {
            RemoveHandler(routedevent, handler);
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(Selector.SelectionChangedEvent, value); }
            remove { RemoveHandler(Selector.SelectionChangedEvent, value); }
        }
    }

    /// <summary>A button whose border corners follow CornerRadius.</summary>
    public class BorderButton : Button
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(BorderButton), new PropertyMetadata(new CornerRadius(2)));
        private static readonly ControlTemplate template = MakeTemplate();

        public BorderButton()
        {
            Template = template;
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        private static ControlTemplate MakeTemplate()
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.CornerRadiusProperty, new TemplateBindingExtension(CornerRadiusProperty));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.SetValue(Border.PaddingProperty, new TemplateBindingExtension(PaddingProperty));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            content.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            border.AppendChild(content);
            return new ControlTemplate(typeof(BorderButton)) { VisualTree = border };
        }
    }

    /// <summary>The image buttons show a text sign in place of their image: close, minimise, or their name.</summary>
    public class SemiCircleImageButton : Button
    {
        protected virtual object Sign => "\u2715";

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Content == null)
                Content = Sign;
        }
    }

    public class SmallSemiCircleImageButton : SemiCircleImageButton
    {
        protected override object Sign => "\u2013";
    }

    public class CircleImageButton : SemiCircleImageButton
    {
        protected override object Sign => Name;
    }

    /// <summary>A palette of colour swatches; clicking one makes it rectcolor and its brush clickedcolor.</summary>
    public class ColorPicker : UserControl
    {
        private readonly UniformGrid swatches = new UniformGrid { Columns = 9 };
        private SolidColorBrush startcolor;

        public ColorPicker()
        {
            byte[] levels = { 0, 128, 255 };
            foreach (byte r in levels)
                foreach (byte g in levels)
                    foreach (byte b in levels)
                    {
                        var swatch = new Rectangle { Width = 20, Height = 20, Margin = new Thickness(1), Fill = new SolidColorBrush(Color.FromRgb(r, g, b)), StrokeThickness = 2 };
                        swatch.MouseLeftButtonUp += (s, e) =>
                        {
                            rectcolor = swatch;
                            clickedcolor = (SolidColorBrush)swatch.Fill;
                            mouseupcolor = clickedcolor;
                        };
                        swatches.Children.Add(swatch);
                    }
            Content = swatches;
        }

        public Rectangle rectcolor { get; set; }
        public SolidColorBrush clickedcolor { get; set; }

        /// <summary>The colour marked in the palette.</summary>
        public SolidColorBrush mouseupcolor
        {
            get { return startcolor; }
            set
            {
                startcolor = value;
                foreach (Rectangle swatch in swatches.Children)
                    swatch.Stroke = value != null && ((SolidColorBrush)swatch.Fill).Color == value.Color ? Brushes.Black : null;
            }
        }
    }
}
