using RallaFen.Helpers.Colors.ColorMine.ColorSpaces;

namespace App
{
    /// <summary>
    /// CIELAB to sRGB under the D65 white point (2° observer): Lab to XYZ, XYZ to linear RGB, then
    /// the sRGB transfer curve. Colours outside the sRGB gamut are clipped to 0..255.
    /// </summary>
    internal static class ColorConverter2
    {
        private const double WhiteX = 0.95047;
        private const double WhiteY = 1.0;
        private const double WhiteZ = 1.08883;
        private const double Epsilon = 216.0 / 24389.0;
        private const double Kappa = 24389.0 / 27.0;

        internal static IRgb ToRgb(Lab lab)
        {
            double fy = (lab.L + 16.0) / 116.0;
            double fx = fy + lab.A / 500.0;
            double fz = fy - lab.B / 200.0;
            double x = WhiteX * InverseF(fx);
            double y = WhiteY * (lab.L > Kappa * Epsilon ? fy * fy * fy : lab.L / Kappa);
            double z = WhiteZ * InverseF(fz);

            return new Rgb
            {
                R = ToByteRange(3.2404542 * x - 1.5371385 * y - 0.4985314 * z),
                G = ToByteRange(-0.9692660 * x + 1.8760108 * y + 0.0415560 * z),
                B = ToByteRange(0.0556434 * x - 0.2040259 * y + 1.0572252 * z)
            };
        }

        private static double InverseF(double t)
        {
            double cube = t * t * t;
            return cube > Epsilon ? cube : (116.0 * t - 16.0) / Kappa;
        }

        /// <summary>
        /// Applies the sRGB curve to a linear component and scales it to 0..255.
        /// </summary>
        private static double ToByteRange(double linear)
        {
            double v = linear <= 0.0031308 ? 12.92 * linear : 1.055 * System.Math.Pow(linear, 1.0 / 2.4) - 0.055;
            return System.Math.Max(0.0, System.Math.Min(1.0, v)) * 255.0;
        }
    }
}
