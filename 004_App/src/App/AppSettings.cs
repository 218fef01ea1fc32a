using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Each setting lives in StartupConfig under a key from StringTable; switches store one of two
    /// resolved strings, 17040 for on and 3018 for off.
    /// </summary>
    class AppSettings
    {
        public AppSettings()
        {

        }

        internal bool IsActivated()
        {


            // True only when SqliteDatabase.IsTrueValue accepts the stored text; a missing or
            // unrecognised value reads as false.
            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109046))))
            {
                return true;
            }
            return false;
        }



        internal bool IsOfflineMode()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109115))))
            {
                return true;
            }
            return false;
        }



        internal bool IsSyncPending()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109190))))
            {
                return true;
            }
            return false;
        }



        internal bool IsDirty()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109271))))
            {
                return true;
            }
            return false;
        }



        internal bool IsAutoStart()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109358))))
            {
                return true;
            }
            return false;
        }



        internal void SetAutoStart(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109358), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109358), StringTable.Resolve(3018));
            }

        }



        internal void SetAutoSync(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109437), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109437), StringTable.Resolve(3018));
            }

        }



        internal void SetRetryEnabled(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(3316), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(3316), StringTable.Resolve(3018));
            }

        }



        internal bool IsAutoSync()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109437))))
            {
                return true;
            }
            return false;
        }



        internal bool IsRetryEnabled()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(3316))))
            {
                return true;
            }
            return false;
        }



        internal void ValidateConfiguration()
        {


            // Only an empty stored value counts as unset, so this turns activation on once, the
            // first time, and never overrides a value saved as off.
            if (StartupConfig.GetSetting(StringTable.Resolve(109046)) == "")
            {
                SetActivated(true);
            }

        }



        internal void SetActivated(bool enabled = false)
        {


            if (enabled)
            {
                // The switch is saved before the record lookup, so it stays on even if the lookup
                // or save below throws.
                StartupConfig.SaveSetting(StringTable.Resolve(109046), StringTable.Resolve(17040));

                RecordModel record = new RecordModel(Program.SecondaryFlags);
                // Creates the named record only when no record with that name exists, so
                // activating repeatedly does not add duplicates.
                if (!record.LoadWhere(StringTable.Resolve(2140), StringTable.Resolve(101961)))
                {
                    record.Name = StringTable.Resolve(101961);
                    record.Save();
                    return;
                }
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109046), StringTable.Resolve(3018));
            }

        }



        internal void SetOfflineMode(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109115), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109115), StringTable.Resolve(3018));
            }

        }



        internal void SetPaused(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109496), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109496), StringTable.Resolve(3018));
            }

        }



        internal bool IsPaused()
        {


            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(109496))))
            {
                return true;
            }
            return false;
        }



        internal void SetCounter(string value)
        {
            // A value that does not parse as an int, such as "abc" or "3000000000", is stored as
            // empty text rather than left unchanged.
            int number;
            if (int.TryParse(value, out number))
            {
                // Storing number.ToString() normalises the input, so " 42" and "+42" are both
                // saved as "42".
                StartupConfig.SaveSetting(StringTable.Resolve(109565), number.ToString());
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109565), "");
            }
        }



        internal int? GetCounter()
        {
            int number;
            // Empty or unparseable stored text yields null, which callers must treat as "no
            // counter set" rather than zero.
            if (int.TryParse(StartupConfig.GetSetting(StringTable.Resolve(109565)), out number))
            {
                return number;
            }

            return null;
        }



        internal void SetLimit(string value)
        {
            int number;
            // Same rule as the counter: bad input clears the stored limit instead of keeping the
            // old one.
            if (int.TryParse(value, out number))
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109602), number.ToString());
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109602), "");
            }
        }



        internal int? GetLimit()
        {
            int number;
            // Null means no limit is stored; zero is a real stored value and comes back as 0.
            if (int.TryParse(StartupConfig.GetSetting(StringTable.Resolve(109602)), out number))
            {
                return number;
            }

            return null;
        }



        internal void SetSyncPending(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109190), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109190), StringTable.Resolve(3018));
            }

        }



        internal void SetDirty(bool enabled = false)
        {


            if (enabled)
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109271), StringTable.Resolve(17040));
            }
            else
            {
                StartupConfig.SaveSetting(StringTable.Resolve(109271), StringTable.Resolve(3018));
            }

        }



        internal void SetSeparator(string separator = ",")
        {


            // Saved as given with no check, so an empty or blank string is stored and later
            // replaced by the fallback on read.
            StartupConfig.SaveSetting(StringTable.Resolve(109639), separator);

        }



        internal void SetDecimalSymbol(string decimalSymbol = ".")
        {


            StartupConfig.SaveSetting(StringTable.Resolve(109696), decimalSymbol);

        }



        /// <summary>
        /// The decimalSymbol parameter is not read; the result depends only on the stored value.
        /// </summary>
        internal string GetSeparator(string decimalSymbol = ".")
        {
            string separator = StartupConfig.GetSetting(StringTable.Resolve(109639));
            // GetSetting may hand back null, so it is mapped to empty text before Trim is called.
            if (separator == null) { separator = ""; }
            // Whitespace-only values count as unset, so a stored space never reaches callers.
            if (separator.Trim() == "")
            {

                separator = StringTable.Resolve(33051);
            }
            return separator;
        }



        internal string GetDecimalSymbol(string decimalSymbol = ".")
        {
            string symbol = StartupConfig.GetSetting(StringTable.Resolve(109696));
            if (symbol == null) { symbol = ""; }
            // As with the separator, null or blank stored text falls back to the resolved default.
            if (symbol.Trim() == "")
            {

                symbol = StringTable.Resolve(46529);
            }
            return symbol;
        }
    }


}
