/*
 * Exports color measurements to a semicolon-separated file in the temp folder. Each non-empty
 * input series contributes one Lab triplet. Generar turns that triplet into RGB, HSL, CMYK and HSV
 * forms, adds per-component differences against up to three of the other series, and adds
 * statistics over each form's components. BuildSeriesMetrics then computes the same statistics
 * over every input value in one run. All resulting sets collect in the shared parameterSets
 * dictionary keyed by label. ExportColors writes them one row each and empties the dictionary.
 * Generar reads its comparison series from fields, so ExportColors must assign those fields before
 * calling it.
 */
namespace App {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;

    internal class ColorExporter {

        /// <summary>
        /// The five series are kept in fields because Generar reads differencesAi, formulaValues
        /// and nAo from here as comparison targets for every label it builds.
        /// </summary>
        private List<double> differencesAo;
        private List<double> differencesAi;
        private List<double> formulaValues;
        private List<double> nAo;
        private List<double> nAi;
        /// <summary>
        /// Collects one row per label for the current export. Dictionary.Add throws
        /// ArgumentException on a repeated key, so labels must be distinct within one call.
        /// </summary>
        private Dictionary<string, ParameterSet> parameterSets = new Dictionary<string, ParameterSet>();
        /// <summary>
        /// Generar indexes 0 to 2 of differencesAi, formulaValues and nAo whatever label it is
        /// building. Those three lists therefore need at least three values whenever any series is
        /// generated.
        /// </summary>
        internal void ExportColors(List<double> differencesAo, List<double> differencesAi, List<double> formulaValues, List<double> nAo, List<double> nAi) {
            // asignamos los valores.
            this.differencesAo = differencesAo;
            this.differencesAi = differencesAi;
            this.formulaValues = formulaValues;
            this.nAo = nAo;
            this.nAi = nAi;
            // Concatenation order (Ao, Ai, formula, nAo, nAi) decides each value's position in
            // BuildSeriesMetrics, so slope results depend on it. With three values per list this
            // gives 15 values at positions 1 to 15.
            List<double> allValues = new List<double>();
            allValues.AddRange(differencesAo);
            allValues.AddRange(differencesAi);
            allValues.AddRange(formulaValues);
            allValues.AddRange(nAo);
            allValues.AddRange(nAi);
            // A null or empty series gets no row. Only its first three values are used even when
            // it holds more.
            if (differencesAo != null) {
                if (differencesAo.Count > 0) {
                    Generar("DIFERENCIAS95+AO", differencesAo[0], differencesAo[1], differencesAo[2], allValues);
                }
            }
            if (differencesAi != null) {
                if (differencesAi.Count > 0) {
                    Generar("DIFERENCIAS95+AI", differencesAi[0], differencesAi[1], differencesAi[2], allValues);
                }
            }
            if (formulaValues != null) {
                if (formulaValues.Count > 0) {
                    Generar("FORMULA95+A0", formulaValues[0], formulaValues[1], formulaValues[2], allValues);
                }
            }
            if (nAo != null) {
                if (nAo.Count > 0) {
                    Generar("N95+AO", nAo[0], nAo[1], nAo[2], allValues);
                }
            }
            if (nAi != null) {
                if (nAi.Count > 0) {
                    Generar("N95+AI", nAi[0], nAi[1], nAi[2], allValues);
                }
            }


            // This runs after the Generar calls, so the CONCENTRACION set is added last. Its key
            // differs from every series label, so the dictionary Add does not collide.
            ParameterSet concentration = BuildSeriesMetrics("CONCENTRACION", allValues.ToArray());

            // The header separates its cells with empty columns and is followed by a line holding
            // only ";" before the data rows.
            var report = "Aditivo;" + ";";
            report += "PRODUCTO;" + ";";
            report += "COLOR;" + ";";
            report += "NÚMERO COLOR;" + "\n;\n";
            // Each row reads ",LABEL;key:value;key:value;...". Keys built by BuildMetrics and
            // BuildDifferences contain ";", so they spill into extra columns. For example, the key
            // "LAB;XYZ" with value 48 is written as the two cells "LAB" and "XYZ:48".
            foreach (var entry in parameterSets) {
                report += "," + entry.Value.Label + ";";
                foreach (var value in entry.Value.Values) {
                    report += value.Key.ToString() + ":" + value.Value.ToString() + ";";
                }
                report += "\n";
            }
            // The folder must exist first, because File.WriteAllText throws
            // DirectoryNotFoundException when the target directory is missing.
            if (!Directory.Exists(GetExportDirectory())) {
                // create the directory.
                DirectoryInfo directoryInfo = Directory.CreateDirectory(GetExportDirectory());
            }
            // WriteAllText replaces any existing file, so each export overwrites the previous one.
            File.WriteAllText(GetExportFilePath(), report);
            // Emptying the dictionary lets the next export add the same labels again without Add
            // throwing.
            parameterSets.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Path.GetTempPath returns a path with a trailing separator, so plain concatenation is
        /// enough. This folder must match the one used in GetExportFilePath, or the existence check
        /// above would test a different directory from the one written to.
        /// </summary>
        internal static string GetExportDirectory() {
            return Path.GetTempPath() + Installer.RelativeAppPath + "\\";
        }

        internal static string GetExportFilePath() {
            return Path.GetTempPath() + Installer.RelativeAppPath + "\\ExchangeData.csv";
        }
        /// <summary>
        /// Builds one row for a series from its Lab triplet. Each color space goes through the same
        /// steps: add its components, add differences (current minus target) against
        /// DIFERENCIAS95+AI, FORMULA95+A0 and N95+AO, and add BuildMetrics statistics. nAi is never
        /// used as a target. For the label "N95+AO", for example, only the first two targets are
        /// compared.
        /// </summary>
        private void Generar(string label, double lightness, double greenRed, double blueYellow, List<double> allValues) {
            var set = new ParameterSet();
            set.Label = label;
            set.Add("L", lightness);
            set.Add("A", greenRed);
            set.Add("B", blueYellow);
            set.MergeFrom(BuildMetrics(lightness, greenRed, blueYellow, "LAB", null));
            // Comparing a series with itself would give only zeros, so it is skipped. The strings
            // here must match the labels passed in ExportColors exactly, including the digit zero
            // in "FORMULA95+A0".
            if (label != "DIFERENCIAS95+AI") {
                set.MergeFrom(BuildDifferences(new double[] { lightness, greenRed, blueYellow }, differencesAi.ToArray(), "DIFERENCIAS95+AI"));
            }
            if (label != "FORMULA95+A0") {
                set.MergeFrom(BuildDifferences(new double[] { lightness, greenRed, blueYellow }, formulaValues.ToArray(), "FORMULA95+A0"));
            }
            if (label != "N95+AO") {
                set.MergeFrom(BuildDifferences(new double[] { lightness, greenRed, blueYellow }, nAo.ToArray(), "N95+AO"));
            }
            // The comparison series are converted from their own first three values. This way the
            // RGB, HSL, CMYK and HSV differences always compare the same color space on both
            // sides.
            var rgb = LabToRgb(lightness, greenRed, blueYellow);
            var rgbAi = LabToRgb(differencesAi[0], differencesAi[1], differencesAi[2]);
            var rgbFormula = LabToRgb(formulaValues[0], formulaValues[1], formulaValues[2]);
            var rgbNAo = LabToRgb(nAo[0], nAo[1], nAo[2]);
            set.Add("R", rgb.R);
            set.Add("G", rgb.G);
            set.Add("B", rgb.B);
            if (label != "DIFERENCIAS95+AI") {
                set.MergeFrom(BuildDifferences(rgb.ToArray(), rgbAi.ToArray(), "DIFERENCIAS95+AI"));
            }
            if (label != "FORMULA95+A0") {
                set.MergeFrom(BuildDifferences(rgb.ToArray(), rgbFormula.ToArray(), "FORMULA95+A0"));
            }
            if (label != "N95+AO") {
                set.MergeFrom(BuildDifferences(rgb.ToArray(), rgbNAo.ToArray(), "N95+AO"));
            }
            set.MergeFrom(BuildMetrics(rgb.R, rgb.G, rgb.B, "RGB", null));
            var hsl = ToHsl(rgb);
            var hslAi = ToHsl(rgbAi);
            var hslFormula = ToHsl(rgbFormula);
            var hslNAo = ToHsl(rgbNAo);
            if (label != "DIFERENCIAS95+AI") {
                set.MergeFrom(BuildDifferences(hsl.ToArray(), hslAi.ToArray(), "DIFERENCIAS95+AI"));
            }
            if (label != "FORMULA95+A0") {
                set.MergeFrom(BuildDifferences(hsl.ToArray(), hslFormula.ToArray(), "FORMULA95+A0"));
            }
            if (label != "N95+AO") {
                set.MergeFrom(BuildDifferences(hsl.ToArray(), hslNAo.ToArray(), "N95+AO"));
            }
            set.Add("H", hsl.H);
            set.Add("S", hsl.S);
            set.Add("L", hsl.L);
            // These HSL values are tagged "HSL", so their metric keys stay apart from the real
            // HSV metrics further down.
            set.MergeFrom(BuildMetrics(hsl.H, hsl.S, hsl.L, "HSL", null));
            // CMYK and HSV are derived from the converted RGB value, not directly from Lab, so
            // they carry whatever the Lab-to-RGB step produced.
            var cmyk = new Cmyk();
            cmyk.Initialize(rgb);
            var cmykAi = new Cmyk();
            cmykAi.Initialize(rgbAi);
            var cmykFormula = new Cmyk();
            cmykFormula.Initialize(rgbFormula);
            var cmykNAo = new Cmyk();
            cmykNAo.Initialize(rgbNAo);
            set.Add("C", cmyk.C);
            set.Add("M", cmyk.M);
            set.Add("Y", cmyk.Y);
            set.Add("K", cmyk.K);
            if (label != "DIFERENCIAS95+AI") {
                set.MergeFrom(BuildDifferences(cmyk.ToArray(), cmykAi.ToArray(), "DIFERENCIAS95+AI"));
            }
            if (label != "FORMULA95+A0") {
                set.MergeFrom(BuildDifferences(cmyk.ToArray(), cmykFormula.ToArray(), "FORMULA95+A0"));
            }
            if (label != "N95+AO") {
                set.MergeFrom(BuildDifferences(cmyk.ToArray(), cmykNAo.ToArray(), "N95+AO"));
            }
            // K is passed as the optional fourth value, so the CMYK statistics run over four
            // components at positions 1 to 4. Every other color space uses three.
            set.MergeFrom(BuildMetrics(cmyk.C, cmyk.M, cmyk.Y, "CMYK", cmyk.K));
            var hsv = new Hsv();
            hsv.Initialize(rgb);
            var hsvAi = new Hsv();
            hsvAi.Initialize(rgbAi);
            var hsvFormula = new Hsv();
            hsvFormula.Initialize(rgbFormula);
            var hsvNAo = new Hsv();
            hsvNAo.Initialize(rgbNAo);
            if (label != "DIFERENCIAS95+AI") {
                set.MergeFrom(BuildDifferences(hsv.ToArray(), hsvAi.ToArray(), "DIFERENCIAS95+AI"));
            }
            if (label != "FORMULA95+A0") {
                set.MergeFrom(BuildDifferences(hsv.ToArray(), hsvFormula.ToArray(), "FORMULA95+A0"));
            }
            if (label != "N95+AO") {
                set.MergeFrom(BuildDifferences(hsv.ToArray(), hsvNAo.ToArray(), "N95+AO"));
            }
            set.Add("H", hsv.H);
            set.Add("S", hsv.S);
            set.Add("V", hsv.V);
            set.MergeFrom(BuildMetrics(hsv.H, hsv.S, hsv.V, "HSV", null));
            // Add throws if the label is already present. ExportColors passes five distinct labels
            // and clears the dictionary after each export.
            parameterSets.Add(label, set);
        }

        /// <summary>
        /// Produces one entry per component. The key is the target prefix, a ";", the resolved
        /// string and the index, and the value is values[i] minus reference[i]. For example, values
        /// {50, 10, -5} against reference {48, 12, -5} give 2, -2 and 0 at indexes 0, 1 and 2. The
        /// reference must be at least as long as values. Extra reference entries, such as a longer
        /// input list, are ignored.
        /// </summary>
        private ParameterSet BuildDifferences(double[] values, double[] reference, string prefix) {
            prefix += ";";
            ParameterSet differences = new ParameterSet();
            for (int index = 0; index < values.Length; index++) {
                differences.Add(prefix + StringTable.Resolve(103113) + index.ToString(), values[index] - reference[index]);
            }
            return differences;
        }

        /// <summary>
        /// Computes a fixed block of statistics over three components, or four when fourth is
        /// given, at positions 1 to n. Key names such as XYZ, Luv or RGB_r label statistics, not
        /// color spaces: XYZ holds the minimum, Luv the maximum, Luv_L the mean and Luv_C the
        /// standard deviation of the components.
        /// </summary>
        private ParameterSet BuildMetrics(double first, double second, double third, string prefix, double? fourth = null) {
            prefix += ";";
            var values = new List<double> { first, second, third };
            var positions = new List<int> { 1, 2, 3 };
            if (fourth != null) {
                values = new List<double> { first, second, third, (double)fourth };
                positions = new List<int> { 1, 2, 3, 4 };
            }
            var metrics = new ParameterSet();
            // Two chains are built. Slopes with false feeds the plain and White metrics. Slopes
            // with true feeds the Sample and Black metrics. In each chain the second call takes
            // the first call's results as its input.
            var slopes = DescriptiveStats.Slopes(values, positions, false);
            var secondSlopes = DescriptiveStats.Slopes(slopes, positions, false);
            var blackSlopes = DescriptiveStats.Slopes(values, positions, true);
            var secondBlackSlopes = DescriptiveStats.Slopes(blackSlopes, positions, true);
            metrics.Add(prefix + "LMS_LONG", DescriptiveStats.MaxOf(secondSlopes));
            metrics.Add(prefix + "LMS_MED", DescriptiveStats.FindMinimum(secondSlopes));
            metrics.Add(prefix + "LMS_SHORT", DescriptiveStats.Mean(secondSlopes));
            metrics.Add(prefix + "LMS_Black_LONG", DescriptiveStats.MaxOf(secondBlackSlopes));
            metrics.Add(prefix + "LMS_Black_MED", DescriptiveStats.FindMinimum(secondBlackSlopes));
            metrics.Add(prefix + "LMS_Black_SHORT", DescriptiveStats.Mean(secondBlackSlopes));
            metrics.Add(prefix + "LMS_White_LONG", DescriptiveStats.MaxOf(slopes));
            metrics.Add(prefix + "LMS_White_MED", DescriptiveStats.FindMinimum(slopes));
            metrics.Add(prefix + "LMS_White_SHORT", DescriptiveStats.Mean(slopes));
            metrics.Add(prefix + "LMS_Sample_LONG", DescriptiveStats.MaxOf(blackSlopes));
            metrics.Add(prefix + "LMS_Sample_MED", DescriptiveStats.FindMinimum(blackSlopes));
            metrics.Add(prefix + "LMS_Sample_SHORT", DescriptiveStats.Mean(blackSlopes));
            metrics.Add(prefix + "XYZ", DescriptiveStats.Minimum(values));
            metrics.Add(prefix + "Luv", DescriptiveStats.Maximum(values));
            double mean = DescriptiveStats.Mean(values);

            metrics.Add(prefix + "Luv_L", mean);
            double deviation = DescriptiveStats.StandardDeviation(values, null);
            metrics.Add(prefix + "Luv_C", deviation);
            // The result is indexed 0, 1 and 2, so it must hold at least three groups. Group 2
            // feeds RGB_r to CLDR and the squared-deviation metrics. Group 0 feeds Protan to CLDA,
            // and group 1 feeds Tetra to HSI.
            var turningPoints = DescriptiveStats.ClassifyTurningPoints(values);
            metrics.Add(prefix + "RGB_r", DescriptiveStats.Minimum(turningPoints[2]));
            metrics.Add(prefix + "RGB_m", DescriptiveStats.Maximum(turningPoints[2]));
            metrics.Add(prefix + "RGB_y", DescriptiveStats.Mean(turningPoints[2]));
            metrics.Add(prefix + "CLDR", DescriptiveStats.StandardDeviation(turningPoints[2], null));
            metrics.Add(prefix + "Protan", DescriptiveStats.Minimum(turningPoints[0]));
            metrics.Add(prefix + "Deutan", DescriptiveStats.Maximum(turningPoints[0]));
            metrics.Add(prefix + "Tritan", DescriptiveStats.Mean(turningPoints[0]));
            metrics.Add(prefix + "CLDA", DescriptiveStats.StandardDeviation(turningPoints[0], null));
            metrics.Add(prefix + "Tetra", DescriptiveStats.Minimum(turningPoints[1]));
            metrics.Add(prefix + "Yellow", DescriptiveStats.Maximum(turningPoints[1]));
            metrics.Add(prefix + "Blue", DescriptiveStats.Mean(turningPoints[1]));
            metrics.Add(prefix + "HSI", DescriptiveStats.StandardDeviation(turningPoints[1], null));
            var squaredDeviations = DescriptiveStats.SquaredDeviations(turningPoints[2]);
            metrics.Add(prefix + "Berriness", DescriptiveStats.Minimum(squaredDeviations));
            metrics.Add(prefix + "Redness", DescriptiveStats.Maximum(squaredDeviations));
            metrics.Add(prefix + "Yellowness", DescriptiveStats.Mean(squaredDeviations));

            return metrics;
        }

        /// <summary>
        /// Wraps the triplet in a ColorMine Lab and converts it. The RGB result is the base from
        /// which Generar derives every other color space.
        /// </summary>
        private IRgb LabToRgb(double lightness, double greenRed, double blueYellow) {
            IRgb rgb = ColorConverter2.ToRgb(new Lab { L = lightness, A = greenRed, B = blueYellow });
            return rgb;
        }


        /// <summary>
        /// Builds HSL from RGB through Initialize, the same way Generar builds Cmyk and Hsv inline.
        /// </summary>
        private Hsl ToHsl(IRgb rgb) {
            var hsl = new Hsl();
            hsl.Initialize(rgb);
            return hsl;
        }


        /// <summary>
        /// Applies the statistics of BuildMetrics to a whole series of any length and registers the
        /// set as a row. Here the prefix gets no ";", so keys are joined directly, as in
        /// "CONCENTRACIONXYZ", and each stays in one CSV cell.
        /// </summary>
        private ParameterSet BuildSeriesMetrics(string name, double[] seriesValues) {
            var set = new ParameterSet();
            set.Label = name;
            var prefix = name;
            var values = seriesValues.ToList();
            var positions = new List<int>();
            int position = 0;
            // Builds 1-based positions, one per value. For example, 15 values give 1 to 15, and an
            // empty series leaves both lists empty.
            while (position < values.Count) {
                positions.Add(position + 1);
                position++;
            }
            var slopes = DescriptiveStats.Slopes(values, positions, false);
            var secondSlopes = DescriptiveStats.Slopes(slopes, positions, false);
            var blackSlopes = DescriptiveStats.Slopes(values, positions, true);
            var secondBlackSlopes = DescriptiveStats.Slopes(blackSlopes, positions, true);
            set.Add(prefix + "LMS_LONG", DescriptiveStats.MaxOf(secondSlopes));
            set.Add(prefix + "LMS_MED", DescriptiveStats.FindMinimum(secondSlopes));
            set.Add(prefix + "LMS_SHORT", DescriptiveStats.Mean(secondSlopes));
            set.Add(prefix + "LMS_Black_LONG", DescriptiveStats.MaxOf(secondBlackSlopes));
            set.Add(prefix + "LMS_Black_MED", DescriptiveStats.FindMinimum(secondBlackSlopes));
            set.Add(prefix + "LMS_Black_SHORT", DescriptiveStats.Mean(secondBlackSlopes));
            set.Add(prefix + "LMS_White_LONG", DescriptiveStats.MaxOf(slopes));
            set.Add(prefix + "LMS_White_MED", DescriptiveStats.FindMinimum(slopes));
            set.Add(prefix + "LMS_White_SHORT", DescriptiveStats.Mean(slopes));
            set.Add(prefix + "LMS_Sample_LONG", DescriptiveStats.MaxOf(blackSlopes));
            set.Add(prefix + "LMS_Sample_MED", DescriptiveStats.FindMinimum(blackSlopes));
            set.Add(prefix + "LMS_Sample_SHORT", DescriptiveStats.Mean(blackSlopes));
            set.Add(prefix + "XYZ", DescriptiveStats.Minimum(values));
            set.Add(prefix + "Luv", DescriptiveStats.Maximum(values));
            var mean = DescriptiveStats.Mean(values);

            set.Add(prefix + "Luv_L", mean);
            var deviation = DescriptiveStats.StandardDeviation(values, null);
            set.Add(prefix + "Luv_C", deviation);

            var turningPoints = DescriptiveStats.ClassifyTurningPoints(values);

            set.Add(prefix + "RGB_r", DescriptiveStats.Minimum(turningPoints[2]));
            set.Add(prefix + "RGB_m", DescriptiveStats.Maximum(turningPoints[2]));
            set.Add(prefix + "RGB_y", DescriptiveStats.Mean(turningPoints[2]));
            set.Add(prefix + "CLDR", DescriptiveStats.StandardDeviation(turningPoints[2], null));
            set.Add(prefix + "Protan", DescriptiveStats.Minimum(turningPoints[0]));
            set.Add(prefix + "Deutan", DescriptiveStats.Maximum(turningPoints[0]));
            set.Add(prefix + "Tritan", DescriptiveStats.Mean(turningPoints[0]));
            set.Add(prefix + "CLDA", DescriptiveStats.StandardDeviation(turningPoints[0], null));
            set.Add(prefix + "Tetra", DescriptiveStats.Minimum(turningPoints[1]));
            set.Add(prefix + "Yellow", DescriptiveStats.Maximum(turningPoints[1]));
            set.Add(prefix + "Blue", DescriptiveStats.Mean(turningPoints[1]));
            set.Add(prefix + "HSI", DescriptiveStats.StandardDeviation(turningPoints[1], null));
            var squaredDeviations = DescriptiveStats.SquaredDeviations(turningPoints[2]);
            set.Add(prefix + "Berriness", DescriptiveStats.Minimum(squaredDeviations));
            set.Add(prefix + "Redness", DescriptiveStats.Maximum(squaredDeviations));
            set.Add(prefix + "Yellowness", DescriptiveStats.Mean(squaredDeviations));
            // Adding under name makes this set the final row in the export.
            parameterSets.Add(name, set);
            return set;
        }

    }
}
