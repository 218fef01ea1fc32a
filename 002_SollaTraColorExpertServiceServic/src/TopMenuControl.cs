/*
 * A Button for the top menu with four extra dependency properties: a normal background, a
 * background used when pressed (gray by default), and an image width and height (32 each by
 * default). The static constructor registers these properties. It also points the default style
 * key at this type, so the control takes its own theme style from this assembly instead of the
 * plain Button style.
 */
using SollaTra.Common.CustomControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    internal class TopMenuControl : Button
    {
        public static readonly DependencyProperty CommonBackgroundProperty;
        public static readonly DependencyProperty PressedBackgroundProperty;
        public static readonly DependencyProperty MenuImageWidthProperty;
        public static readonly DependencyProperty MenuImageHeightProperty;

        static TopMenuControl()
        {
            // No default value is given, so CommonBackground is null until a style or the markup
            // sets it.
            CommonBackgroundProperty = DependencyProperty.Register("CommonBackground", typeof(Brush), typeof(TopMenuControl), new PropertyMetadata());
            PressedBackgroundProperty = DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(TopMenuControl), new PropertyMetadata(new SolidColorBrush(Colors.Gray)));
            // The default is cast to double because a dependency property's default must match its
            // registered type exactly. A plain int 32 would make registration throw.
            MenuImageWidthProperty = DependencyProperty.Register("MenuImageWidth", typeof(double), typeof(TopMenuControl), new PropertyMetadata((double)32));
            MenuImageHeightProperty = DependencyProperty.Register("MenuImageHeight", typeof(double), typeof(TopMenuControl), new PropertyMetadata((double)32));
            // Without this override the control would use the Button style rather than the
            // TopMenuControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TopMenuControl), new FrameworkPropertyMetadata(typeof(TopMenuControl)));
        }

        public Brush CommonBackground
        {
            get { return (Brush)GetValue(CommonBackgroundProperty); }
            set { SetValue(CommonBackgroundProperty, value); }
        }

        public Brush PressedBackground
        {
            get { return (Brush)GetValue(PressedBackgroundProperty); }
            set { SetValue(PressedBackgroundProperty, value); }
        }

        public double MenuImageWidth
        {
            get { return (double)GetValue(MenuImageWidthProperty); }
            set { SetValue(MenuImageWidthProperty, value); }
        }

        public double MenuImageHeight
        {
            get { return (double)GetValue(MenuImageHeightProperty); }
            set { SetValue(MenuImageHeightProperty, value); }
        }
    }
}
