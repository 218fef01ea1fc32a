/*
 * Turns HTML text into an output document by running an external converter process. The text comes
 * from a template file whose [Key] placeholders are filled at construction, or from the string
 * given to Render. Render writes that text, and an optional header, to temporary files. It then
 * builds arguments from the stored page size, margins and flags, waits for the process and deletes
 * the files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace App
{
    class ChartRenderer
    {
        /// <summary>
        /// Margins are in millimetres and stay zero unless the six-argument SetPageSize sets them.
        /// </summary>
        private float marginRight = 0;
        private float marginLeft = 0;
        private float marginBottom = 0;
        private float marginTop = 0;

        internal bool useTransparency = false;

        private String templatePath = "";
        internal String scriptText = "";

        private float pageWidth = 297;
        private float pageHeight = 210;
        internal String outputPath = "";
        internal String executablePath = "wkhtml2pdf_0.12.3\\bin\\wkhtmltopdf.exe";


        internal ChartRenderer()
        {

        }

        internal ChartRenderer(String templatePath, Dictionary<string, string> replacements)
        {
            this.templatePath = templatePath;

            if (File.Exists(templatePath) == true)
                scriptText = File.ReadAllText(templatePath);

            ApplyReplacements(replacements);
        }

        /// <summary>
        /// Each key is matched with square brackets around it, so key title with value Sales turns
        /// every [title] into Sales. Pairs are applied in dictionary order, so a value containing
        /// another [Key] token can be replaced by a later pair.
        /// </summary>
        private void ApplyReplacements(Dictionary<string, string> replacements)
        {

            foreach (KeyValuePair<string, string> replacement in replacements)
            {
                scriptText = scriptText.Replace("[" + replacement.Key + "]", replacement.Value);
            }
        }



        internal void SetPageSize(float width, float height)
        {
            pageWidth = width;
            pageHeight = height;
        }

        internal void SetPageSize(float width, float height, float rightMargin, float leftMargin, float bottomMargin, float topMargin)
        {

            SetPageSize(width, height);

            marginRight = rightMargin;
            marginLeft = leftMargin;
            marginBottom = bottomMargin;
            marginTop = topMargin;
        }

        /// <summary>
        /// A non-empty scriptText argument replaces the stored text for this call and later ones,
        /// while an empty one renders the text already held. The header file is written and passed
        /// only when headerHtml is non-empty.
        /// </summary>
        internal void Render(String outputPath, String scriptText = "", String headerHtml = "")
        {


            if (scriptText != "")
                this.scriptText = scriptText;

            
            this.outputPath = outputPath;

            // Each name joins GetUnixTimestampString() output, a RandomBetween(0, 10000) number
            // and a resolved suffix. The page and header names are drawn separately.
            String htmlPath = Path.Combine(Path.GetTempPath(), DateHelper.GetUnixTimestampString() + NumberUtils.RandomBetween(0, 10000) + StringTable.Resolve(2164));
            File.WriteAllText(htmlPath, this.scriptText);

            String headerPath = Path.Combine(Path.GetTempPath(), DateHelper.GetUnixTimestampString() + NumberUtils.RandomBetween(0, 10000) + StringTable.Resolve(2164));
            if (headerHtml != "")
                File.WriteAllText(headerPath, headerHtml);


            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = executablePath;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // With the defaults this reads --orientation landscape --page-width 297mm
            // --page-height 210mm followed by four margins of 0mm.
            startInfo.Arguments = "--orientation landscape --page-width " + pageWidth + "mm --page-height " + pageHeight + "mm --margin-left " + marginLeft + "mm --margin-right " + marginRight + "mm --margin-top " + marginTop + "mm --margin-bottom " + marginBottom + "mm";

            if (useTransparency == true)
                startInfo.Arguments += " --print-media-type";

            startInfo.Arguments += StringTable.Resolve(95308) + htmlPath + StringTable.Resolve(95308);

            if (headerHtml != "")
                startInfo.Arguments += " --header-html \"" + headerPath + StringTable.Resolve(95308);

            // Double quotes are removed from the output path because it is placed after an opening
            // quote.
            startInfo.Arguments += " \"" + this.outputPath.Replace("\"", "") + StringTable.Resolve(95308);


            try
            {
                // WaitForExit blocks until the converter ends, so the temporary files are not
                // deleted while it may still read them. A failure to start is caught and ignored.
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                }
            }
            catch (Exception)
            {
                Console.Write("");
            }


            // This also runs after a failed start. Deleting the header path does no harm when no
            // header was written, since File.Delete does not throw for a missing file.
            File.Delete(htmlPath);
            File.Delete(headerPath);

        }

        internal void OpenFile(String filePath)
        {
            try
            {
                if (File.Exists(filePath))
                    Process.Start(filePath);

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Prefixes the converter path with three parent-directory steps when IsWindowsXP is true
        /// and two otherwise, then renders and starts the output file. An exception from that last
        /// start is not caught here.
        /// </summary>
        internal void RenderAndOpen(String outputPath, String scriptText, String headerHtml)
        {
            if (OsVersion.IsWindowsXP() == true)
            {

                executablePath = "..\\..\\..\\" + executablePath;
            }
            else
            {
                executablePath = "..\\..\\" + executablePath;
            }

            Render(outputPath, scriptText, headerHtml);


            Process process = Process.Start(outputPath);
        }
    }
}
