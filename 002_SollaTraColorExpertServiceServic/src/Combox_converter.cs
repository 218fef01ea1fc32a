/*
 * Holds small row types used by service screens and a set of WPF value converters that turn bools,
 * colours, dates and counts into display text or visibility. The row types are plain property
 * bags. PortTypeInfo feeds the port combo in the connection wizard, which binds to its TypeName
 * and PortType properties. Every converter here is one-way: each ConvertBack returns null except
 * LanguageDoubleConverter, which passes values through in both directions. Converters that cast
 * their input expect the bound value to already have that type.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using SollaTra.Service.Manage;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Language;
using SollaTra.Service.Manage.LanguageResource.ResourceMg;
using SollaTra.ColorExpert.LanguageKeys;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Display row for one colorant barrel; Code is not stored here but read through Canister.
    /// </summary>
    internal class ColorantInfo
    {
        public int BarrelNumber { get; set; }//1~199
        public string ColorantCode { get; set; }//存储語言Key
        public string ColorantRGB { get; set; }
        public double ColorantDensity { get; set; }
        public string FillAmount { get; set; }//加液量
        /// <summary>
        /// The canister at this barrel; null when the barrel holds none.
        /// </summary>
        public CanisterConfig Canister { get; set; }
        /// <summary>
        /// Null whenever Canister is null.
        /// </summary>
        public string Code => Canister?.Code;
        public bool Opened { get; set; }
        public bool AlarmExcretaBucket { get; set; }

    }

    internal class ChannelInfo
    {
        public int ChannelId { get; set; }
        public int CanisterId { get; set; }
        public int Pos { get; set; }
   
        public DateTime CalibrationDate { get; set; }


    }

   internal class BasePrintInfo {
        public string PrintBaseCode { get; set; }
    }

    /// <summary>
    /// Value and label pair for one serial port choice. PortName and DisplayName read and write the
    /// same storage as PortType and TypeName, so setting either name of a pair changes both.
    /// </summary>
    internal class PortTypeInfo
    {
        public string PortType { get; set; }//物理port的
        public string TypeName { get; set; }//描述
        public string PortName { get { return PortType; } set { PortType = value; } }
        public string DisplayName { get { return TypeName; } set { TypeName = value; } }

    }

    /// <summary>
    /// 2.0 Color基本轉換Converter：  數值 => 字串 顯示;  便利目的
    /// </summary>


   internal class DelCalResultData : CalResultData
    {
        /// <summary>
        /// Copies, by reflection, the value of each public property that CalResultData exposes from
        /// data onto this instance, so properties later added to CalResultData are picked up
        /// without editing this constructor. Each such property must have a setter, since
        /// PropertyInfo.SetValue throws on a read-only one. The extra properties declared below
        /// start at their defaults.
        /// </summary>
        public DelCalResultData(CalResultData data)
        {
            foreach (var p in typeof(CalResultData).GetProperties())
                p.SetValue(this, p.GetValue(data));
        }

        public bool isdel { get; set; }
        public int PositionId { get; set; }
        public string PositionName { get; set; }

    }



    /// <summary>
    /// Identity converter: both directions hand the value back unchanged.
    /// </summary>
    internal class LanguageDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

    }

    internal class YesNoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // The bound value must be a boxed bool; the result is one of two localized strings,
            // one for true and one for false.
            if ((bool)value)
                return (string)LocalizationHelper.GetString(d.y);
            else
                return (string)LocalizationHelper.GetString(d.n);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return null;
        }
    }

    internal class EnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Same shape as YesNoConverter, with its own pair of localized strings for true and
            // false.
            if ((bool)value)
                return (string)LocalizationHelper.GetString(d.e);
            else
                return (string)LocalizationHelper.GetString(d.d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return null;
        }
    }

    internal class RGBConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null gives an empty string; any other value must be a string in the form
            // StringRGB2Color accepts.
            if (value is null) return "";
            Color color = ((string)value).StringRGB2Color();
            #region 設顏色
            // Builds #RRGGBB from the red, green and blue channels, two uppercase hex digits each,
            // and drops alpha; for example R=255, G=128, B=0 gives "#FF8000".
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            #endregion
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    internal class ToleranceRGBConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unlike RGBConverter, a value whose text is "0" also yields an empty string. Any
            // object type is accepted, because its ToString result is what gets parsed.
            if (value == null || value.ToString() == "0") return "";

            Color color = value.ToString().StringRGB2Color();
            #region 設顏色
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            #endregion
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    internal class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null gives an empty string; otherwise the value must be a boxed DateTime, which is
            // formatted by the DatetimeFormatter extension.
            if (value == null) return "";
            return ((DateTime)value).DatetimeFormatter();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }

    internal class VisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and 0 both give Hidden, which keeps the element's layout space, unlike
            // Collapsed. Any other int, negatives included, gives Visible, and a value that is not
            // an int fails the cast.
            if (value == null) return Visibility.Hidden;
           return ((int)value==0)?Visibility.Hidden:Visibility.Visible;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
