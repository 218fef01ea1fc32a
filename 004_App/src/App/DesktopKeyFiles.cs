using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace App
{
    /// <summary>
    /// Switch files that a user places on the desktop. The first allows multi-row selection and
    /// copying in the grids, the second holds saved measurements for a single-angle instrument,
    /// and the fourth starts the intro with demo data in offline mode.
    /// </summary>
    internal static class DesktopKeyFiles
    {
        internal const string FirstKeyFile = "first.key";
        internal const string SecondKeyFile = "second.key";
        internal const string FourthKeyFile = "fourth.key";

        private static readonly char[] Separators = { ';', '\t' };

        internal static bool HasFirstKeyFile()
        {
            return File.Exists(GetPath(FirstKeyFile));
        }

        internal static bool HasSecondKeyFile()
        {
            return File.Exists(GetPath(SecondKeyFile));
        }

        internal static bool HasFourthKeyFile()
        {
            return File.Exists(GetPath(FourthKeyFile));
        }

        /// <summary>
        /// The name of each saved measurement, in file order, so index i names record i of
        /// LoadKeyRecords.
        /// </summary>
        internal static string[] LoadKeyNames()
        {
            List<string> names = new List<string>();
            foreach (string[] fields in ReadRecords())
            {
                names.Add(fields[0].Trim());
            }
            return names.ToArray();
        }

        /// <summary>
        /// The values of each saved measurement. Each non-blank line of the second key file is a
        /// name followed by its values, separated by ';' or tabs, with '.' as the decimal point,
        /// e.g. "Job 1;52.3;-1.2;4.75". A value that is not a number throws FormatException.
        /// </summary>
        internal static List<List<double>> LoadKeyRecords()
        {
            List<List<double>> records = new List<List<double>>();
            foreach (string[] fields in ReadRecords())
            {
                List<double> values = new List<double>();
                for (int i = 1; i < fields.Length; i++)
                {
                    if (fields[i].Trim() != "")
                    {
                        values.Add(double.Parse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture));
                    }
                }
                records.Add(values);
            }
            return records;
        }

        private static List<string[]> ReadRecords()
        {
            List<string[]> records = new List<string[]>();
            foreach (string line in File.ReadAllLines(GetPath(SecondKeyFile)))
            {
                if (line.Trim() != "")
                {
                    records.Add(line.Split(Separators));
                }
            }
            return records;
        }

        private static string GetPath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName);
        }
    }
}
