// Stands in for the maker's language library SollaTra.Common.Language. A language file is
// <folder>/<language name>.lang, UTF-8, one "key=value" line per text ('#' starts a comment line).
// A key that the file does not hold translates to the key itself (or to the caller's default).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SollaTra.Common.Language
{
    public enum LanguageModle
    {
        Values,
        Bilingual
    }

    public class LanguageTexts
    {
        private readonly Func<string, string> get;

        public LanguageTexts(Func<string, string> get)
        {
            this.get = get;
        }

        public string this[string key] => get(key);
    }

    public class LanguageTranslate
    {
        private const string SecondLanguage = "en-US";
        private static LanguageTranslate current;
        private readonly string name;
        private readonly Dictionary<string, string> texts;
        private readonly Dictionary<string, string> second;

        public LanguageTranslate(string folder, string languagename)
        {
            name = languagename;
            texts = Read(Path.Combine(folder, languagename + ".lang"));
            second = languagename == SecondLanguage ? texts : Read(Path.Combine(folder, SecondLanguage + ".lang"));
            Values = new LanguageTexts(key => Get(key, key));
            Bilingual = new LanguageTexts(key =>
            {
                string value = Get(key, key);
                return second.TryGetValue(key ?? "", out string other) && other != value ? value + " (" + other + ")" : value;
            });
        }

        /// <summary>The language the static translators use; by default the UI culture's file in the Language folder beside the program.</summary>
        public static LanguageTranslate Current
        {
            get { return current ?? (current = new LanguageTranslate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), CultureInfo.CurrentUICulture.Name)); }
            set { current = value; }
        }

        public LanguageTexts Values { get; }
        public LanguageTexts Bilingual { get; }

        private static Dictionary<string, string> Read(string path)
        {
            var result = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    if (i > 0 && !line.StartsWith("#"))
                        result[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return result;
        }

        public string Get(string key, string defvalue)
        {
            return key != null && texts.TryGetValue(key, out string value) ? value : defvalue;
        }

        public string TranslateInformation(string lancode, bool usecode)
        {
            return Get(lancode, usecode ? lancode : "");
        }

        public string TranslateInformation(string lancode, string defvalue, bool usecode)
        {
            return Get(lancode, usecode ? lancode : defvalue);
        }

        public string GetCurrentLangName()
        {
            return name;
        }

        public static string Translate(string key)
        {
            return Current.Get(key, key);
        }
    }

    public class KeyValueInfo
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class LanguageItem
    {
        public int ID { get; set; }
        public string Key { get; set; }
        public string Content { get; set; }

        public override string ToString()
        {
            return Content;
        }
    }

    public class LanguageItemTable
    {
        public LanguageItem this[string key] => new LanguageItem { Key = key, Content = LanguageTranslate.Translate(key) };
    }

    public static class DateTimeExtensions
    {
        public static string DatetimeFormatter(this DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public static class LanguageUtil
    {
        public static string GetValue(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public static class LangTranslation
    {
        public static string Translation(string key)
        {
            return LanguageTranslate.Translate(key);
        }

        public static List<KeyValueInfo> TranslationKeyValues(params string[] keys)
        {
            var result = new List<KeyValueInfo>();
            foreach (string key in keys)
                result.Add(new KeyValueInfo { Id = key, Key = key, Value = LanguageTranslate.Translate(key) });
            return result;
        }
    }

    public static class LanguageMng
    {
        public static string GetCommLanguage(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public static class LanguageService
    {
        /// <summary>A window's text is stored under "window key.text key"; without it the text key is shown.</summary>
        public static string GetString(string windowkey, string key)
        {
            return LanguageTranslate.Current.Get(windowkey + "." + key, key);
        }
    }

    public class LanguageControl
    {
        public static LanguageControl Instance { get; } = new LanguageControl();

        public string GetString(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public class translator
    {
        public static translator Instance { get; } = new translator();

        public string Translate(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public class LanguageHelper
    {
        public static readonly LanguageHelper helper = new LanguageHelper();

        public string Get(object key)
        {
            return LanguageTranslate.Translate(Convert.ToString(key));
        }

        /// <summary>A parameter value's text is stored under "parameter type.value"; without it the value is shown.</summary>
        public string Get(object owner, int value)
        {
            return LanguageTranslate.Current.Get(owner.GetType().Name + "." + value, value.ToString());
        }
    }

    public class UILanguageService
    {
        private static readonly UILanguageService instance = new UILanguageService();

        public static UILanguageService GetInstance()
        {
            return instance;
        }

        public string TitlesString => LanguageTranslate.Translate("TitlesString");

        public string GetResourceString(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }

    public static class Window_key
    {
        public const string MixingCabinetsSetting_WindowAssignBarrel = "MixingCabinetsSetting_WindowAssignBarrel";
        public const string ParaSettingWindow_WindowParamKeyValue = "ParaSettingWindow_WindowParamKeyValue";
    }
}
