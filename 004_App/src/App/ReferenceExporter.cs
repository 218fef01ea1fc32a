/*
 * Takes the first three values of the 15, 25, 45, 75 and 110 degree angles from a measurement and
 * writes them through ColorExporter. It then reads the written file back with DataFileLoader,
 * deletes the file and asks SeriesEvaluator for a verdict on the loaded sections. The static
 * results and parameters are loaded once and reused by later calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RallaFen.Utils.Spectro.LAB;

namespace App
{
    internal class ReferenceExporter
    {
        /// <summary>
        /// Выгружает значения пяти углов, загружает полученный файл и оценивает результат.
        /// </summary>
        internal static bool Export(LABData labData)
        {
            List<double> angle15 = new List<double>();
            List<double> angle25 = new List<double>();
            List<double> angle45 = new List<double>();
            List<double> angle75 = new List<double>();
            List<double> angle110 = new List<double>();
            string exportPath;

            // An angle with fewer than three values throws here. An absent angle leaves its list
            // empty, and a repeated angle number keeps the last occurrence.
            foreach (Angle angle in labData.angles)
            {
                List<double> firstValues;
                switch (angle.angle)
                {
                    case 15:
                        angle15 = new List<double>() { angle.values[0], angle.values[1], angle.values[2] };
                        break;
                    case 25:
                        angle25 = new List<double>() { angle.values[0], angle.values[1], angle.values[2] };
                        break;
                    case 45:
                        angle45 = new List<double>() { angle.values[0], angle.values[1], angle.values[2] };
                        break;
                    case 75:
                        angle75 = new List<double>() { angle.values[0], angle.values[1], angle.values[2] };
                        break;
                    case 110:
                        firstValues = new List<double>() { angle.values[0], angle.values[1], angle.values[2] };
                        angle110 = firstValues;
                        break;
                }
            }

            // The source folder is checked before anything is exported. If it is missing, the user
            // sees a message and nothing is written.
            if (!Directory.Exists(ResultLoader.SourceFolder))
            {
                MessageBox.Show(StringTable.Resolve(203758), StringTable.Resolve(17105));
                return false;
            }

            ColorExporter exporter = new ColorExporter();
            exporter.ExportColors(angle15, angle25, angle45, angle75, angle110);

            DataFileLoader loader = new DataFileLoader();
            exportPath = ColorExporter.GetExportFilePath();
            // The file is deleted right after loading, so its contents survive only in
            // loader.Sections.
            loader.Load(exportPath);
            if (File.Exists(exportPath))
                File.Delete(exportPath);

            // These are loaded only while still null, so the first call pays for the read and
            // later calls share the cached data.
            if (SeriesEvaluator.LoadedResults == null)
                SeriesEvaluator.LoadedResults = ResultLoader.LoadResults();
            if (SeriesEvaluator.LoadedParameters == null)
                SeriesEvaluator.LoadedParameters = ResultLoader.LoadParameters();

            SeriesEvaluator evaluator = new SeriesEvaluator(loader);
            return evaluator.HasPositiveOutcome();
        }
    }
}
