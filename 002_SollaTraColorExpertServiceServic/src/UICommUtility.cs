/*
 * Shared static state and helpers for the service UI: the current user, dispenser, wizard page and
 * recipe density range, plus translation, logging, unit conversion, colour parsing, message
 * dialogs, login and per-driver load flags. InitLanguage must run before any translation call,
 * because every translate method goes through the language field it sets. The main window's block
 * and button callbacks are registered through SetBlockActions, and until then the Control methods
 * do nothing. UserLogon needs LoginUsers to be filled first, and it sets CurrentUser as its
 * result.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

using SollaTra.ColorExpert.LanguageKeys;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using SollaTra.ColorExpert.Driver.DriverVersion;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    internal static class UICommUtility
    {
        /// <summary>
        /// Only InitLanguage assigns this, so calling a translate method or GetCurrentLangName
        /// earlier throws a NullReferenceException.
        /// </summary>
        private static LanguageTranslate language;
        private static Action<bool, string, int> mainblockaction;
        private static Action<bool> menublockaction;
        private static Action<bool, int[]> btnenabledaction;
        private static Action<int[]> btnvisibleaction;
        /// <summary>
        /// Maps a driver code to its loaded flag; SetDriverFlag writes it and HasDriverFlag reads
        /// it.
        /// </summary>
        private static Dictionary<string, bool> driverflagdict;

        static UICommUtility()
        {
            WizardStatus = WizardStatus.NoWizard;
            DACCPageType = DACCPageType.DACC_HomePage;
            // Starts with four null entries; the setter is private, but the elements can still be
            // overwritten by callers.
            LangTexts = new string[4];
            driverflagdict = new Dictionary<string, bool>();
        }

        /// <summary>
        /// 设置主界面对象
        /// </summary>
        public static MainWindow DaccMainWindow { private get; set; } = null;
        /// <summary>
        /// 当前用户
        /// </summary>
        public static LoginUser CurrentUser { get; set; } = null;
        /// <summary>
        /// 登录用户集合
        /// </summary>
        public static List<LoginUser> LoginUsers { get; set; } = null;
        public static string ForwardDispenser { get; set; }
        /// <summary>
        /// 当前机头
        /// </summary>
        public static string CurrentDispenser { get; set; }
        public static bool IsCheckDefDriver { get; set; }
        /// <summary>
        /// 向导状态
        /// </summary>
        public static WizardStatus WizardStatus { get; set; }
        /// <summary>
        /// 向导当前页面
        /// </summary>
        public static DACCPageType DACCPageType { get; set; }
        /// <summary>
        /// 当前配方最小色浓
        /// </summary>
        public static double MinColorDensity { get; set; } = 0;
        /// <summary>
        /// 当前配方最大色浓
        /// </summary>
        public static double MaxColorDensity { get; set; } = 0;
        /// <summary>
        /// 多语言
        /// </summary>
        public static string[] LangTexts { get; private set; }

        /// <summary>
        /// 初始化DACC语言
        /// </summary>
        public static void InitLanguage(string userdatapath, string languagename)
        {
            language = new LanguageTranslate(userdatapath + @"\DACC\Language", languagename);
            // Also publishes the instance as LanguageTranslate.Current, so code that reads Current
            // uses the same language as these helpers.
            LanguageTranslate.Current = language;
        }

        /// <summary>
        /// 翻译信息
        /// </summary>
        public static string TranslateInformation(string lancode)
        {
            return language.TranslateInformation(lancode, true);
        }
        /// <summary>
        /// 翻译信息
        /// </summary>
        public static string TranslateInformation(string lancode, string defvalue)
        {
            return language.TranslateInformation(lancode, defvalue, false);
        }
        /// <summary>
        /// 翻译信息
        /// </summary>
        /// <param name="langmodle">翻译语言模式</param>
        public static string TranslateInformation(string lancode, LanguageModle langmodle)
        {
            // The Values and Bilingual modes index those tables directly without the fallback the
            // other overloads pass, and any other mode goes to the one-argument overload.
            switch (langmodle)
            {
                case LanguageModle.Values:
                    return language.Values[lancode];
                case LanguageModle.Bilingual:
                    return language.Bilingual[lancode];
                default:
                    return TranslateInformation(lancode);
            }
        }

        /// <summary>
        /// 翻译控件语言
        /// </summary>
        public static void TranslateControl(Window window, string uiname = null)
        {
            language.TranslateControl(window, false, uiname);
        }

        /// <summary>
        /// 翻译控件语言
        /// </summary>
        public static void TranslateControl(UserControl control, string uiname = null)
        {
            language.TranslateControl(control, false, uiname);
        }

        public static string GetCurrentLangName()
        {
            return language.GetCurrentLangName();
        }

        public static void WriteInfoLog(string message)
        {
            // Info and error entries go to the DAC event source and system entries to the system
            // source, each with the text wrapped in brackets.
            LoggerWriter.WriteLogEvent(LanguageGroup.EventSrcDAC, $"[Info]{message}");
        }

        public static void WriteSystemLog(string message)
        {
            LoggerWriter.WriteLogEvent(LanguageGroup.SysEvtSrcSystem, $"[{message}]");
        }

        public static void WriteErrorLog(Exception ex)
        {
            LoggerWriter.WriteLogEvent(LanguageGroup.EventSrcDAC, $"[{ex.Message}][{ex.StackTrace}]");
        }

        public static double AmountBaseToUnit(double amount, int unittype, double unitratio, int unitprecision, double density)
        {
            // Converts a base amount to a display unit: type 0 multiplies by 1000 and divides by
            // density, type 1 divides by unitratio, and type 2 multiplies by 0.001. For example,
            // amount 2 with density 1.25 and type 0 gives 1600. An unknown type returns the amount
            // unchanged and unrounded, and a zero density or ratio yields Infinity or NaN rather
            // than an exception.
            switch (unittype)
            {
                case 0:
                    amount = Math.Round(amount * 1000.0 / density, unitprecision, MidpointRounding.AwayFromZero);
                    break;
                case 1:
                    amount = Math.Round(amount * 1 / unitratio, unitprecision, MidpointRounding.AwayFromZero);
                    break;
                case 2:
                    amount = Math.Round(amount * 0.001, unitprecision, MidpointRounding.AwayFromZero);
                    break;
            }
            return amount;
        }

        public static double AmountUnitToBase(double amount, int unittype, double unitratio, int precision, double density)
        {
            // Starts at 0, so an unknown unit type returns 0 here, whereas AmountBaseToUnit
            // returns its input in that case.
            double baseamount = 0;
            // Inverse of AmountBaseToUnit: 1600 with density 1.25 and type 0 gives 1600 * 1.25 /
            // 1000 = 2. The result is then rounded with midpoints away from zero, so 0.125 at
            // precision 2 becomes 0.13.
            switch (unittype)
            {
                case 0:
                    baseamount = amount * density / 1000.0;
                    break;
                case 1:
                    baseamount = amount * unitratio;
                    break;
                case 2:
                    baseamount = amount * 1000.0;
                    break;
            }
            return Math.Round(baseamount, precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 获取基色颜色
        /// </summary>
        public static SolidColorBrush GetSolidColorBrush(string color, bool reverse = false)
        {
            // A null color throws on Length, and strings of two characters or fewer become
            // transparent.
            if (color.Length <= 2)
                return new SolidColorBrush(Colors.Transparent);
            else
            {
                // A seven-character "#RRGGBB" becomes "FFRRGGBB", so it takes the eight-character
                // path. For example, "#336699" gives r=0x33, g=0x66, b=0x99, and reversing it
                // gives 0xCC, 0x99, 0x66.
                if (color.Length == 7)
                    color = "FF" + color.Substring(1);
                // With eight characters, the first two are skipped and the brush is fully opaque,
                // because FromRgb sets alpha to 255.
                if (color.Length == 8)
                {
                    byte r = Convert.ToByte(color.Substring(2, 2), 16);
                    byte g = Convert.ToByte(color.Substring(4, 2), 16);
                    byte b = Convert.ToByte(color.Substring(6, 2), 16);
                    return reverse ? new SolidColorBrush(Color.FromRgb((byte)(255 - r), (byte)(255 - g), (byte)(255 - b))) : new SolidColorBrush(Color.FromRgb(r, g, b));
                }
                else
                {
                    // A nine-character "#AARRGGBB" loses its first character, and the first two
                    // hex digits then become alpha. Reversing inverts only the colour channels and
                    // keeps alpha. Lengths from 3 to 6 make Substring throw.
                    if (color.Length == 9)
                        color = color.Substring(1);
                    byte r = Convert.ToByte(color.Substring(2, 2), 16);
                    byte g = Convert.ToByte(color.Substring(4, 2), 16);
                    byte b = Convert.ToByte(color.Substring(6, 2), 16);
                    byte a = Convert.ToByte(color.Substring(0, 2), 16);
                    return reverse ? new SolidColorBrush(Color.FromArgb(a, (byte)(255 - r), (byte)(255 - g), (byte)(255 - b))) : new SolidColorBrush(Color.FromArgb(a, r, g, b));
                }
            }
        }

        /// <summary>
        /// Replaces all four callbacks together; passing null for one turns its Control method into
        /// a no-op.
        /// </summary>
        public static void SetBlockActions(Action<bool, string, int> mainblock, Action<bool> menublock, Action<bool, int[]> btnenabled, Action<int[]> btnvisible)
        {
            mainblockaction = mainblock;
            menublockaction = menublock;
            btnenabledaction = btnenabled;
            btnvisibleaction = btnvisible;
        }
        /// <summary>
        /// 界面阻止
        /// </summary>
        public static void ControlMainBlock(bool isblock, string message, int flag)
        {
            if (mainblockaction != null)
                mainblockaction(isblock, message, flag);
        }
        /// <summary>
        /// 菜单阻止
        /// </summary>
        public static void ControlMenuBlock(bool isblock)
        {
            if (menublockaction != null)
                menublockaction(isblock);
        }
        /// <summary>
        /// 按钮可用性
        /// </summary>
        public static void ControlBtnEnabled(bool enabled, params int[] flags)
        {
            if (btnenabledaction != null)
                btnenabledaction(enabled, flags);
        }
        /// <summary>
        /// 修改按钮可见性
        /// </summary>
        public static void ControlBtnVisible(params int[] flags)
        {
            if (btnvisibleaction != null)
                btnvisibleaction(flags);
        }

        /// <summary>
        /// 显示弹出窗口
        /// </summary>
        /// <param name="message">信息内容</param>
        /// <param name="isblock">是否阻止界面操作</param>
        /// <param name="btntype">按钮类型：0（两个按钮：确定/取消）；1（一个按钮：确定）；2（两个按钮：是/否）</param>
        /// <param name="msgtype">消息类型：0（错误）；1（警告）；2（分割线）；3（信息）；4（未知）；5（询问）；6（提示）；7（成功）；8（多轮采用mcs动作）</param>
        /// <param name="errcode">错误码</param>
        /// <returns>True（点击确定类按钮）；False（点击取消、否类按钮）</returns>
        public static bool ShowMessageWindow(string message, bool isblock, int btntype, int msgtype, string errcode = "")
        {
            // Blocking dialogs drop the error code, so they get no SOP text and the window
            // receives an empty code.
            if (isblock)
                errcode = "";

            if (!string.IsNullOrEmpty(errcode))
            {
                if (ServiceUICommDll.FaultMessages != null && ServiceUICommDll.FaultMessages.Count > 0)
                {
                    // Takes the first fault entry whose code matches and whose MessageType equals
                    // the literal shown. It appends that entry's SopInfo after a blank line, or
                    // appends only the two line breaks when SopInfo is empty.
                    for (int i = 0; i < ServiceUICommDll.FaultMessages.Count; i++)
                    {
                        if (ServiceUICommDll.FaultMessages[i].FaultCode == errcode && ServiceUICommDll.FaultMessages[i].MessageType == "提示信息")
                        {
                            if (ServiceUICommDll.FaultMessages[i].SopInfo.Length > 0)
                            {
                                message = $"{message}\r\n\r\n{ServiceUICommDll.FaultMessages[i].SopInfo}";
                            }
                            else
                            {
                                message = $"{message}\r\n\r\n";
                            }
                            break;
                        }
                    }
                }
            }

            // Defaults to true; the value returned is whatever the lambda has set by the time
            // ExecuteMethod returns, which is the dialog's IsConfirm once it has closed.
            bool returnvalue = true;
            DispatcherUtil.ExecuteMethod(() =>
            {
                MessageWindow msgwin = new MessageWindow(message, isblock, btntype, msgtype, errcode);
                msgwin.ShowDialog();
                returnvalue = msgwin.IsConfirm;
            });
            return returnvalue;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        public static bool UserLogon(string username, string password)
        {
            // With no users loaded, this returns false and leaves CurrentUser unchanged. A failed
            // match with users loaded sets CurrentUser to null.
            if (LoginUsers == null || LoginUsers.Count <= 0)
                return false;

            string pwmd5;
            using (MD5 md5 = MD5.Create())
            {
                // A null password is hashed as an empty string. The MD5 of its UTF-8 bytes is
                // written as lowercase hex, for example 32 characters for the 16-byte hash.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte item in hash)
                    sb.Append(item.ToString("x2"));
                pwmd5 = sb.ToString();
            }

            // The user name must match exactly, case included, while the stored hash is compared
            // ignoring case. The first matching user becomes CurrentUser.
            CurrentUser = LoginUsers.Where(s => s.UserName == username && string.Equals(s.PassWord, pwmd5, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (CurrentUser != null)
                return true;
            return false;
        }

        /// <summary>
        /// 初始化界面窗口位置和大小
        /// </summary>
        public static void InitWindowsSize(Window window)
        {
            // Sets a fixed size of 1024 by 720 at the top-left corner, whatever the screen size.
            window.Width = 1024;
            window.Height = 720;
            window.Left = 0;
            window.Top = 0;
        }

        /// <summary>
        /// 判断当前驱动是否加载
        /// </summary>
        public static bool HasDriverFlag(string drivercode)
        {
            // An unknown driver code reads as false, the same as a stored false, so callers cannot
            // tell the two apart. A null code throws, as Dictionary does for null keys.
            if (driverflagdict.TryGetValue(drivercode, out bool _))
                return driverflagdict[drivercode];
            return false;
        }
        /// <summary>
        /// 设置当前驱动是否加载
        /// </summary>
        public static void SetDriverFlag(string drivercode, bool flag)
        {
            // Adds the code on first use and overwrites it after that, so repeated calls keep only
            // the latest flag.
            if (driverflagdict.ContainsKey(drivercode))
                driverflagdict[drivercode] = flag;
            else
                driverflagdict.Add(drivercode, flag);
        }

        /// <summary>
        /// set panel ui enabled
        /// </summary>
        public static void SetIsUIEnabled(this Panel panel, bool enabled)
        {
            // BeginInvoke queues the change, so IsEnabled may still hold its old value when this
            // method returns.
            UIDispatcherOper.BeginInvoke(() =>
            {
                panel.IsEnabled = enabled;
            });
        }
    }
}
