/*
 * Reads key/value text tables from disk into two static dictionaries, Strings for the chosen
 * language and DefaultStrings for the default language, and answers lookups from the first with a
 * fallback to the second. Both dictionaries start empty, so LoadStrings must run before Translate,
 * TranslateMultiline or GetEntriesWithPrefix return anything but blanks or the key itself. The
 * language name comes from LicenseManager.ActivationCode through GetCurrentLanguage, where null,
 * empty or one resolved value all mean the default language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;


namespace App
{
	sealed class Localizer
	{
		public Localizer()
		{
		}

		/// <summary>
		/// Keys are stored lower-cased and the first line for a key wins; each LoadStrings call
		/// replaces this dictionary with a new one.
		/// </summary>
		internal static Dictionary<string, string> Strings = new Dictionary<string, string>();
		
		/// <summary>
		/// Always filled from the file under Application.StartupPath, whatever path LoadStrings was
		/// given.
		/// </summary>
		internal static Dictionary<string, string> DefaultStrings = new Dictionary<string, string>();

		/// <summary>
		/// Returns the value unchanged, with its case kept, unless it is null, empty or the
		/// resolved value, in which case the default language name is returned.
		/// </summary>
		internal static string GetCurrentLanguage()
		{
			string language = LicenseManager.ActivationCode;
			if (language == "" || language == null || language == StringTable.Resolve(64481))
			{
				language = StringTable.Resolve(108631);
			}
			return language;
		}

		/// <summary>
		/// Each IsLanguage check lower-cases the current language and compares it to one resolved
		/// name, so it can only match if that name is itself lower-case.
		/// </summary>
		internal static bool IsLanguageOne()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108646);
		}

		internal static bool IsLanguageTwo()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108663);
		}

		internal static bool IsLanguageThree()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(51270);
		}

		internal static bool IsDefaultLanguage()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108631);
		}

		internal static bool IsLanguageFour()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108680);
		}

		internal static bool IsLanguageFive()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108695);
		}

		internal static bool IsLanguageSix()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108708);
		}

		internal static bool IsLanguageSeven()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108721);
		}

		internal static bool IsLanguageEight()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108742);
		}

		internal static bool IsLanguageNine()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108759);
		}

		internal static bool IsLanguageTen()
		{
			return GetCurrentLanguage().ToLower() == StringTable.Resolve(108772);
		}

		/// <summary>
		/// An empty path means Application.StartupPath; a language file that does not exist leaves
		/// Strings empty without an error.
		/// </summary>
		internal static void LoadStrings(string language, string path = "")
		{
			Strings = new Dictionary<string, string>();
			if (language == "" 
			|| language == null || language == StringTable.Resolve(64481))
			{
				language = StringTable.Resolve(108631);
			}
			if (path == "")
			{
				path = Application.StartupPath;
			}
			// The pieces are joined by concatenation after Path.Combine, so the separator, the
			// lower-cased language and the extension form the file name itself rather than further
			// folders.
			string filename = Path.Combine(path, StringTable.Resolve(108781)) + StringTable.Resolve(2180) + language.ToLower() + StringTable.Resolve(108800);
			if (File.Exists(filename))
			{
				StreamReader file = new StreamReader(filename);
				string line = "";
				while ((line = file.ReadLine()) != null)
				{
					// Only lines that split into exactly two parts are kept; a line with no
					// separator, or with two separators giving three parts, is skipped.
					string[] tag_info = Regex.Split(line, StringTable.Resolve(46371));
					if (tag_info.Length == 2)
					{
						if (!Strings.ContainsKey(tag_info[0].ToLower()))
						{
							Strings.Add(tag_info[0].ToLower(), tag_info[1]);
						}
					}
				}
				file.Close();
			}
			DefaultStrings = new Dictionary<string, string>();
			language = StringTable.Resolve(108631);
			{
				string filename_temp = Path.Combine(Application.StartupPath, StringTable.Resolve(108781)) + StringTable.Resolve(2180) + language.ToLower() + StringTable.Resolve(108800);
				if (File.Exists(filename_temp))
				{
					StreamReader file = new StreamReader(filename_temp);
					string line = "";
					while ((line = file.ReadLine()) != null)
					{
						string[] tag_info = Regex.Split(line, StringTable.Resolve(46371));
						if (tag_info.Length == 2)
						{
							if (!DefaultStrings.ContainsKey(tag_info[0].ToLower()))
							{
								DefaultStrings.Add(tag_info[0].ToLower(), tag_info[1]);
							}
						}
					}
					file.Close();
				}
			}
			// When a trial file exists, each value containing the resolved marker gets three
			// replacements; the check ignores case, while Replace matches text exactly.
			if (AppState.HasTrialFile())
			{
				for (int i = 0; i < Strings.Count; i++)
				{
					if (Strings[Strings.ElementAt(i).Key].ToLower().IndexOf(StringTable.Resolve(108807)) > -1)
					{
						Strings[Strings.ElementAt(i).Key] = Strings[Strings.ElementAt(i).Key].Replace(StringTable.Resolve(12262), StringTable.Resolve(108820)).Replace(StringTable.Resolve(108807), StringTable.Resolve(103050)).Replace(StringTable.Resolve(108835), StringTable.Resolve(108848));
					}
				}
				for (int i = 0; i < DefaultStrings.Count; i++)
				{
					if (DefaultStrings[DefaultStrings.ElementAt(i).Key].ToLower().IndexOf(StringTable.Resolve(108807)) > -1)
					{
						DefaultStrings[DefaultStrings.ElementAt(i).Key] = DefaultStrings[DefaultStrings.ElementAt(i).Key].Replace(StringTable.Resolve(12262), StringTable.Resolve(108820)).Replace(StringTable.Resolve(108807), StringTable.Resolve(103050)).Replace(StringTable.Resolve(108835), StringTable.Resolve(108848));
					}
				}
			}
			// Runs after both dictionaries are filled so the message can fall back to the default
			// table.
			DatabaseHelper.ErrorMessage = LookupTranslation(StringTable.Resolve(108863), false);
		}

		/// <summary>
		/// Translate and TranslateWithFallback both pass straight through to LookupTranslation.
		/// </summary>
		internal static string Translate(string name, bool rename = false)
		{
			return LookupTranslation(name, rename);
		}

		internal static string TranslateWithFallback(string name, bool rename = false)
		{
			return LookupTranslation(name, rename);
		}

		/// <summary>
		/// Splits on a resolved separator and looks up each piece with a resolved prefix; a piece
		/// with no translation is kept as written and sets missing_flag. Every piece, the last
		/// included, is followed by a resolved suffix: for pieces a and b where only a is found,
		/// the result is a's translation, suffix, b, suffix, with missing_flag true.
		/// </summary>
		internal static string TranslateMultiline(string name, out bool missing_flag)
		{
			missing_flag = false;
			string[] name_info = name.Split(new string[]{StringTable.Resolve(108974)}, StringSplitOptions.None);
			string name_temp = "";
			foreach (string item in name_info)
			{
				string name_temp2 = Translate(StringTable.Resolve(108993) + item);
				if (name_temp2 == "")
				{
					missing_flag = true;
					name_temp2 = item;
				}
				name_temp += name_temp2 + StringTable.Resolve(10539);
			}
			return name_temp;
		}

		/// <summary>
		/// Matching ignores the key's case. A Strings value that is empty after the replacement
		/// falls through to DefaultStrings, whose value is returned even if empty; a key in neither
		/// gives the name itself when rename is true, otherwise an empty string.
		/// </summary>
		internal static string LookupTranslation(string name, bool rename = false)
		{
			if (Strings.ContainsKey(name.ToLower()))
			{
				string temp = Strings[name.ToLower()];
				temp = temp.Replace(StringTable.Resolve(109016), StringTable.Resolve(10539));
				if (temp != "")
				{
					return temp;
				}
			}
			if (DefaultStrings.ContainsKey(name.ToLower()))
			{
				return DefaultStrings[name.ToLower()].Replace(StringTable.Resolve(109016), StringTable.Resolve(10539));
			}
			if (rename)
			{
				return name;
			}
			return "";
		}

		/// <summary>
		/// Searches the resolved folder and its subfolders, keeping only files whose extension
		/// equals the resolved one exactly. index counts only added items, so it matches positions
		/// in the ComboBox; an empty tag_name selects nothing, and if several titles match, the
		/// last one stays selected.
		/// </summary>
		internal static void FillLanguageList(ref ComboBox TagData_ComboBox, string tag_name = "")
		{
			TagData_ComboBox.Items.Clear();
			string[] files_array = Directory.GetFiles(Path.Combine(Application.StartupPath, StringTable.Resolve(109025)), StringTable.Resolve(2122), SearchOption.AllDirectories);
			int index = 0;
			foreach (string file in files_array)
			{
				if (Path.GetExtension(file) == StringTable.Resolve(108800))
				{
					string file_title = Path.GetFileNameWithoutExtension(file);
					file_title = StringHelper.CapitalizeFirstLetter(file_title);
					TagData_ComboBox.Items.Add(file_title);
					if (tag_name.ToLower() == file_title.ToLower())
					{
						if (tag_name != "")
						{
							TagData_ComboBox.SelectedIndex = index;
						}
					}
					index++;
				}
			}
		}

		/// <summary>
		/// Keys are already lower-case but name is compared as given, so only a lower-case prefix
		/// can match. Strings entries come first and DefaultStrings only fills absent keys; entries
		/// left empty after the replacement are skipped, so an empty Strings value lets the default
		/// one in.
		/// </summary>
		internal static Dictionary<string, string> GetEntriesWithPrefix(string name)
		{
			Dictionary<string, string> data_list = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> st in Strings)
			{
				if (st.Key.ToLower().StartsWith(name))
				{
					string st_temp = st.Value;
					st_temp = st_temp.Replace(StringTable.Resolve(109016), StringTable.Resolve(10539));
					if (st_temp != "")
					{
						data_list.Add(st.Key, st_temp);
					}
				}
			}
			foreach (KeyValuePair<string, string> st in DefaultStrings)
			{
				if (st.Key.ToLower().StartsWith(name))
				{
					if (!data_list.ContainsKey(st.Key))
					{
						string st_temp = st.Value;
						st_temp = st_temp.Replace(StringTable.Resolve(109016), StringTable.Resolve(10539));
						if (st_temp != "")
						{
							data_list.Add(st.Key, st_temp);
						}
					}
				}
			}
			return data_list;
		}
	}
}
