/*
 * Appends one ampersand-separated line per call to a text file under the install path, holding
 * report fields or "No Formula", two values, the current date and time, and the first two
 * space-separated words of extraInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;

namespace App
{
    class FileLogger
    {


        internal static void WriteEntry(CostReport report, string source, string target, string caption, string firstValue, string secondValue, string department, string extraInfo)
        {
            string muda = Installer.ResolveInstallPath(true) + "sp" + "ro.t";
            string okada = "";
            List<string> nanka = extraInfo.Split(" ".ToCharArray()).ToList();
            // Padding to two entries keeps nanka[0] and nanka[1] in range; extraInfo "abc" splits
            // to ["abc"], so the second field is written empty.
            while (nanka.Count < 2)
            {
                nanka.Add("");
            }

            if (report == null)
            {
                okada += "No Formula";
            }
            else
            {
                okada += report.ProjectCode + 
                        "&" + report.Notes +
                        "&" + report.ProjectName + "&" +
                        report.Caption + "&";
            }

            // Day and month are not zero-padded, so 5 March is written as "5/3/" followed by the
            // year.
            okada += firstValue + "&" + secondValue + "&" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Year.ToString() + "&" + DateTime.Now.ToString("HH:mm") + "&" + nanka[0] + "&" + nanka[1] + "\r\n";

            try
            {
                File.AppendAllText(muda, okada);
            }
            catch (Exception e)
            {

            }
        }

    }

}
