using System;
using System.Globalization;
using System.Linq;

namespace Sp2Lab
{
    // Example: converts a reflectance curve (40 values in %, 360-750 nm in 10 nm steps) given on
    // the command line to CIELAB under D65 and the 10° observer.
    static class Program
    {
        static void Main(string[] args)
        {
            double[] curve = args.Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToArray();
            double[] lab = SpectralConverter.CielabFromSpectral(curve);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "L* {0:F2}  a* {1:F2}  b* {2:F2}", lab[0], lab[1], lab[2]));
        }
    }
}
