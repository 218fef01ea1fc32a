/*
 * Converts a spectral reflectance sample of 40 values into CIELAB coordinates. The public entry
 * point selects an illuminant and observer and fetches their 123-value row from LookupTables. The
 * spectrum is weighted into XYZ by the first 120 values of that row, and then normalised against
 * the white point in the last three. LookupTables reads both XML data files once, on first use,
 * and keeps them in a shared static table.
 */
namespace Sp2Lab
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    public class SpectralConverter
    {
        // This is the main function, which follows the pipeline of the
        // algorithms, calling the necessary functions one after the other:
        // CIELAB parameters from Spectral data, using illuminant D65 and the
        // CIE 1964 10 degree observer (used by recommendation BT2124)
        public static double[] CielabFromSpectral(double[] spectralData)
        {
            return CielabFromSpectral(spectralData, Illuminants.D65, Observers.Degree10);
        }

        private static double[] CielabFromSpectral(double[] spectralData, Illuminants illuminant, Observers observer)
        {
            double[] Lab = new double[3];

            // A spectrum whose first 40 values sum to 0.1 or less gives Lab {0,0,0}. An all-zero
            // sample therefore yields zeros, not black with L=0 computed from the formula.
            if (SpectralDataRange(spectralData))
            {
                double[] white = new double[3];
                double[] sValues = new double[123];
                LookupTables.BuildIlluminantTable(illuminant, observer).CopyTo(sValues, 0);
                // Row layout: indices 0–39 hold X weights, 40–79 Y weights, 80–119 Z weights, and
                // 120–122 the white point Xn, Yn, Zn.
                white[0] = sValues[120];
                white[1] = sValues[121];
                white[2] = sValues[122];
                double[] XYZ = SpectralXYZ(spectralData, illuminant, observer);
                XYZ2Lab(white, XYZ, Lab);
            }

            return Lab;
        }

        /// <summary>
        /// Reads indices 0–39, so the array needs at least 40 elements. Any further values are
        /// ignored here and in the weighting.
        /// </summary>
        private static bool SpectralDataRange(double[] spectralData)
        {
            double sum = 0;
            for (int i = 0; i < 40; i++)
                sum += spectralData[i];
            if (sum > 0.1)
                return true;
            else
                return false;
        }

        private static double[] SpectralXYZ(double[] spectralData, Illuminants illuminant, Observers observer)
        {
            double[] XYZ = new double[3];
            if (SpectralDataRange(spectralData))
            {
                double[] sValues = new double[123];
                LookupTables.BuildIlluminantTable(illuminant, observer).CopyTo(sValues, 0);
                SpectralXYZ(spectralData, sValues, 40, XYZ);
            }

            return XYZ;
        }

        // Compute the XYZ triplet from the spectral data
        private static void SpectralXYZ(double[] spectralData, double[] sValues, int count, double[] XYZ)
        {
            int j = 0;
            for (int k = 0; k <= 2; k++)
            {
                XYZ[k] = 0;
                for (int i = 0; i < count; i++)
                    XYZ[k] += sValues[j++] * spectralData[i] / 100;
            }
        }

        // We compute LAB, with f described in CIELAB recommendation.
        // Xn, Yn and Zn are taken from the lookup table for the specified
        // illuminant and observer, loaded previously.
        private static void XYZ2Lab(double[] white, double[] XYZ, double[] Lab)
        {
            double[] finv = new double[3];
            // The exponent is a rounded 1/3, giving a cube root.
            double invXn = 0.33333333333333;
            for (int i = 0; i <= 2; i++)
            {
                double aux = XYZ[i] / white[i];
                finv[i] = (aux) <= 0.008856 ? 7.787 * aux + 0.137931 : Math.Pow(aux, invXn);
            }

            Lab[0] = 116 * finv[1] - 16;
            Lab[1] = 500 * (finv[0] - finv[1]);
            Lab[2] = 200 * (finv[1] - finv[2]);
        }

        private static class LookupTables
        {
            private static readonly List<string> names;
            private static readonly List<string> descriptions;
            /// <summary>
            /// The table is indexed [illuminant, observer, value]: 20 illuminants by 2 observers by
            /// 123 values. The enum values are cast straight to these indices.
            /// </summary>
            private static readonly double[,,] table;
            private static string baseDirectory;

            /// <summary>
            /// Runs once, before the first access to LookupTables, so a missing data file surfaces
            /// as a TypeInitializationException.
            /// </summary>
            static LookupTables()
            {
                names = new List<string>();
                descriptions = new List<string>();
                table = new double[20, 2, 123];
                LoadLookupTables();
            }

            // reads the illuminant list and the spectral weighting data
            public static void LoadLookupTables()
            {
                DataTable Spectrum = new DataTable("Spectrum");
                DataTable Spectrum2 = new DataTable("Spectrum2");

                // The application base directory is searched first. If illuminants.xml is absent
                // there, a fixed data directory is used, and a FileNotFoundException is thrown if
                // either file is still missing.
                if (baseDirectory == null)
                {
                    baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }

                if (!File.Exists(Path.Combine(baseDirectory, "illuminants.xml")))
                {
                    baseDirectory = @"C:\Sp2Lab\Data\";
                }

                string aux = Path.Combine(baseDirectory, "illuminants.xml");
                if (!File.Exists(aux))
                {
                    throw new FileNotFoundException("default illuminant list not found", aux);
                }

                Spectrum.ReadXml(aux);
                // Each call appends to names and descriptions, so calling again after the static
                // constructor duplicates their entries.
                for (int i = 0; i < Spectrum.Rows.Count; i++)
                {
                    names.Add(Spectrum.Rows[i]["Name"].ToString());
                    descriptions.Add(Spectrum.Rows[i]["Description"].ToString());
                }

                aux = Path.Combine(baseDirectory, "dataspectral.xml");
                if (!File.Exists(aux))
                {
                    throw new FileNotFoundException("default spectral data not found", aux);
                }

                Spectrum2.ReadXml(aux);

                // The rows must come in illuminant-major order, with row k = 2·illuminant +
                // observer. Example: illuminant 3 with observer 1 reads row 7, and all 40 rows are
                // required.
                int k = 0;
                for (int l = 0; l < 20; l++)
                {
                    for (int m = 0; m < 2; m++)
                    {
                        for (int n = 0; n < 40; n++)
                            table[l, m, n] = Convert.ToDouble(Spectrum2.Rows[k]["X(" + (n + 1) + ")"]);
                        for (int o = 0; o < 40; o++)
                            table[l, m, 40 + o] = Convert.ToDouble(Spectrum2.Rows[k]["Y(" + (o + 1) + ")"]);
                        for (int p = 0; p < 40; p++)
                            table[l, m, 80 + p] = Convert.ToDouble(Spectrum2.Rows[k]["Z(" + (p + 1) + ")"]);
                        for (int q = 0; q < 3; q++)
                            table[l, m, 120 + q] = Convert.ToDouble(Spectrum2.Rows[k]["White" + (q + 1)]);
                        k++;
                    }
                }
            }

            /// <summary>
            /// Returns a fresh array each call, so callers cannot alter the shared table.
            /// </summary>
            public static double[] BuildIlluminantTable(Illuminants illuminant, Observers observer)
            {
                double[] sValues = new double[123];
                for (int i = 0; i < 123; i++)
                    sValues[i] = table[(int)illuminant, (int)observer, i];
                return sValues;
            }
        }
    }
}
