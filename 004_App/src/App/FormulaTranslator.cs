/*
 * Rewrites a formula by replacing codes with localized text. The codes and their text come from a
 * static table, built on the first construction and shared by every instance. The constructor
 * stores the formula and runs Translate at once, so GetTranslatedText returns the result right
 * away. The table's comparer orders codes by length, which lets Translate replace the longer codes
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    class FormulaTranslator
    {
        /// <summary>
        /// Sorted shortest first, then by text. Add throws if two entries reduce to the same
        /// uppercased code.
        /// </summary>
        private static SortedDictionary<string, string> codeMap = new SortedDictionary<string, string>(new LengthThenTextComparer());
        private string formula = "";
        private string translated = "";

        internal FormulaTranslator(string formula)
        {
            if (codeMap.Count == 0)
            {
                foreach (KeyValuePair<string, string> current in Localizer.GetEntriesWithPrefix(StringTable.Resolve(143331)))
                {
                    string[] array = current.Key.Split(new string[]
					{
						StringTable.Resolve(3483)
					}, StringSplitOptions.None);
                    // Only keys that split into exactly two parts count. The second part,
                    // uppercased, becomes the code.
                    if (array.Length == 2)
                    {
                        codeMap.Add(array[1].ToUpper(), current.Value);
                    }
                }
            }
            this.formula = formula;
            // The return value is ignored. The call matters because it sets the translated field.
            string text = this.Translate();
        }

        internal string Translate()
        {
            bool flag = this.formula.IndexOf(StringTable.Resolve(143248)) > -1;
            // For an empty formula, the translated field is left unchanged and a looked-up word is
            // returned in uppercase.
            if (this.formula == "")
            {
                return Localizer.LookupTranslation(StringTable.Resolve(143255), false).ToUpper();
            }
            this.translated = this.formula.Replace(StringTable.Resolve(143248), "").Trim();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            // Each distinct value gets one unique random placeholder, so codes that share a value
            // share a placeholder.
            foreach (KeyValuePair<string, string> current in codeMap)
            {
                if (dictionary.ContainsKey(current.Value))
                {
                    continue;
                }
                string text;
                do
                {
                    text = StringTable.Resolve(65944) + NumberUtils2.NextRandomInt(10000, 1000000).ToString();
                } while (dictionary2.ContainsKey(text));
                dictionary.Add(current.Value, text);
                dictionary2.Add(text, current.Value);
            }
            // Goes from last to first, so longer codes are replaced first. Example: with codes "A"
            // and "AB", "AB" is replaced before "A" can break it apart.
            for (int i = codeMap.Count - 1; i >= 0; i--)
            {
                this.translated = this.translated.Replace(codeMap.ElementAt(i).Key, dictionary[codeMap.ElementAt(i).Value]);
            }
            // The second pass puts the real text in place of each placeholder. Text added here is
            // never searched again for codes.
            foreach (KeyValuePair<string, string> current2 in dictionary2)
            {
                this.translated = this.translated.Replace(current2.Key, current2.Value);
            }
            // If the input held the marker removed earlier, a resolved suffix is added to the end
            // instead.
            if (flag)
            {
                this.translated += StringTable.Resolve(143322);
            }
            return this.translated;
        }

        internal string GetTranslatedText()
        {
            return this.translated;
        }
    }
}
