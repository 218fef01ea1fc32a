/*
 * Small numeric helpers: parsing that falls back to 0 on failure, and one shared Random guarded by
 * a lock so calls from several threads do not use it at once.
 */
using System;
namespace App
{
    internal class NumberUtils
    {        
        private static Random random = new Random(DateTime.Now.Millisecond);
        private static readonly object randomLock = new object();
        internal static double ParseDouble(String text)
        { double a = 0;
        double.TryParse(text, out a); 
        return a;
        }
        /// <summary>
        /// Reversed bounds are swapped, so RandomBetween(5, 2) draws from [2, 5).
        /// </summary>
        internal static double RandomBetween(double min, double max) 
        { if (min > max)
          { double g = max;
           max = min;
           min = g; }
          lock (randomLock)
          {
           return random.NextDouble() * (max - min) + min;}
        }
        internal static double ParseLocalized(String text, String decimals = "")
        { if (text.IndexOf(StringTable.Resolve(33051)) != -1)
          { text = text.Replace(',', '.'); }
          double a = 0;
          try { a = double.Parse(text.ToString(), System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                if (decimals != "")
                {
                 // Rounds by formatting and reparsing: with decimals "0.00", "3.14159" becomes
                 // "3.14" and then 3.14. If the first parse fails, a stays 0. If only this step
                 // fails, a keeps the first parsed value.
                 a = double.Parse(double.Parse(text.ToString(), System.Globalization.CultureInfo.CreateSpecificCulture("en-US")).ToString(decimals, System.Globalization.CultureInfo.CreateSpecificCulture("en-US")), System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                }
          } catch (Exception) { Console.Write(""); }
          return a;
        }
    }
}
