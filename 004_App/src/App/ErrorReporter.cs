/*
 * Writes diagnostic text to append-only log files under LicenseManager.BasePath, encrypting each
 * entry with CryptoHelper.EncryptAes before it is written. One path dumps a grid's bound DataTable
 * as tab-separated rows, gated by a startup setting; the other records an exception and then ends
 * the process. Neither lets an exception escape to its caller.
 */
using System;
using System.Collections.Generic;
using RallaFen;

namespace App
{
    class ErrorReporter
    {
        internal static void ExportGridToFile( System.Windows.Forms.DataGridView grid)
        {
            try
            {
                // When this setting is off, nothing is read or written.
                if (StartupConfig.IsOldFormulaPopupEnabled())
                {
                    // The cast requires the grid to be bound directly to a DataTable; any other
                    // DataSource throws here and is swallowed by the catch below.
                    List<List<string>> rows = DataTableConverter.ToStringLists((System.Data.DataTable)grid.DataSource, true); //! Convert table to List

                    string rowsF = "";
                    // Each value is followed by a space-tab-space separator and each row by a
                    // CRLF, so a row holding a and b becomes "a \t b \t " plus a line break.
                    foreach (var row in rows)
                    {
                        foreach (var v in row)
                        {
                            rowsF += v + " \t ";
                        }

                        rowsF += "\r\n";
                    }


                    using (System.IO.StreamWriter file = System.IO.File.AppendText(LicenseManager.BasePath + "\\logUpdateService.txt"))
                    {
                        rowsF = CryptoHelper.EncryptAes(rowsF, "GRID_LOG_KEY_PLACEHOLDER");

                        // The whole encrypted dump goes on one line, followed by a timestamp
                        // marker so appended entries can be told apart.
                        file.WriteLine(rowsF + "  ---------  " + DateHelper.GetNowString() + "  ----------");
                        file.Close();
                    }
                }
            }
            catch (Exception)
            { }
        }

        internal static void LogExceptionAndExit( Exception exception)
        {
            try
            {
                // InnerException is concatenated as an object, so a null inner exception adds only
                // an empty line.
                var exceptionFormated = exception.Message + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace;


                exceptionFormated = CryptoHelper.EncryptAes(exceptionFormated, "ERROR_LOG_KEY_PLACEHOLDER");

                using (System.IO.StreamWriter file = System.IO.File.AppendText(LicenseManager.BasePath + "\\LOG_ErrorFATAL.txt"))
                {
                    file.WriteLine(exceptionFormated + "  ----------");
                    file.Close();
                }

                exceptionFormated = CryptoHelper.EncryptAes(exceptionFormated, "ERROR_LOG_KEY_PLACEHOLDER");

                using (System.IO.StreamWriter file = System.IO.File.AppendText(LicenseManager.BasePath + "\\LOG_ErrorFATAL.txt"))
                {
                    file.WriteLine(exceptionFormated + "  ----------");
                    file.Close();
                }

            }
            catch (Exception)
            {
                Console.Write("");//just ignore
            }

            // Runs after the try whether or not logging succeeded, and always exits with code 0.
            Environment.Exit(0); //ignore any exception because app will closed
        }

    }
}
