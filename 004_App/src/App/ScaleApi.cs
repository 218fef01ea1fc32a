/*
 * Wraps one shared native scale session in static calls for connecting, sending commands and
 * reading replies. Every command goes through the session's ExecuteCommand, and the readers parse
 * the text it leaves in ResponseBuffer, so each read must directly follow its own command.
 * QueryScale adds a blocking retry loop that reopens the session with the stored connection string
 * and asks the user, through message boxes, whether to keep trying when reopening fails.
 */
using System;
using System.Windows.Forms;

namespace App
{
    static class ScaleApi
    {
        /// <summary>
        /// This one session is shared by every caller and holds the handle, the open flag, the last
        /// reply and the connection string that the reopen paths use.
        /// </summary>
        private static ScaleNativeSession session = new ScaleNativeSession();
        internal static bool OpenScale(string connectionString)
        {
            return session.Connect(connectionString);
        }
        internal static bool ReopenScale(string connectionString)
        {
            bool closed = session.Disconnect();
            return session.Connect(connectionString);
        }
        internal static bool IsScaleConnected()
        {
            return session.IsOpen;
        }
        internal static bool CloseScale()
        {
            return session.Disconnect();
        }
        internal static void WriteScaleCommand(string value)
        {
            int result = session.ExecuteCommand(StringTable.Resolve(126598) + value.ToUpper());
        }
        internal static void ForceScaleReset()
        {
            session.ExecuteCommand(StringTable.Resolve(126609));
        }
        internal static string ReadWeight()
        {
            // A positive return code counts as success. The reply must then split on semicolons
            // into more than three fields, and the third is returned, so "a;b;c;d" gives "c" while
            // "a;b;c" gives null.
            if (session.ExecuteCommand(StringTable.Resolve(17052)) > 0)
            {
                string[] parts = session.ResponseBuffer.ToString().Split(new char[] { ';' });
                if (parts.Length <= 3) return null;
                return parts[2];
            }
            return null;
        }
        internal static string ReadStatus()
        {
            if (session.ExecuteCommand(StringTable.Resolve(126618)) > 0)
            {
                // A fixed substring is removed before splitting. At least two fields are needed,
                // and the second is returned.
                string[] parts = session.ResponseBuffer.ToString().Replace(StringTable.Resolve(10547), "").Split(new char[] { ';' });
                if (parts.Length < 2) return null;
                return parts[1];
            }
            return null;
        }

        internal static void InitializeScale()
        {
            ForceScaleReset();
            int result = session.ExecuteCommand(StringTable.Resolve(126627));
        }

        /// <summary>
        /// Resends every 600 ms until the return code is zero or more. Once attempts passes 10 (the
        /// twelfth try), it shows a message, closes and reopens. A successful reopen keeps the loop
        /// going, and because attempts keeps rising, this repeats on every later try. A failed
        /// reopen asks the user until they decline, which returns the negative result, or until a
        /// reopen succeeds, which resets attempts to 0.
        /// </summary>
        private static int QueryScale(string value)
        {
            ForceScaleReset();
            Int32 result = -1;
            int attempts = 0;
            do
            {
                result = session.ExecuteCommand(StringTable.Resolve(126634) + value);
                System.Threading.Thread.Sleep(600);
                if (attempts > 10)
                {
                    DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(126645), false));
                    bool closed = CloseScale();
                    if (ReopenScale(session.ConnectionString) == false)
                    {
                        while (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(126716), false), Localizer.LookupTranslation(StringTable.Resolve(32023), false), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            CloseScale();
                            if (ReopenScale(session.ConnectionString) == true)
                            {
                                attempts = 0;
                                break;
                            }
                        }
                        if (attempts != 0) return result;
                    }
                    else
                        GC.Collect();
                }
                attempts++;
            } while (result < 0);
            return result;
        }

        /// <summary>
        /// Always calls QueryScale three times and keeps the last positive answer. Answers 5, 0, 7
        /// give 7, answers 5, 0, 0 give 5, and no positive answer gives -1.
        /// </summary>
        internal static int QueryScaleWithRetries(string value)
        {
            int result = -1;
            for (int attempt = 0; attempt < 3; attempt++)
            {
                int answer = QueryScale(value);
                if (answer > 0)
                {
                    result = answer;
                }
            }
            return result;
        }
    }
}
