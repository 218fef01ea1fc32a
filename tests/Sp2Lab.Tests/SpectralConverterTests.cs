using System;
using System.Linq;
using Xunit;

namespace Sp2Lab.Tests
{
    public class SpectralConverterTests
    {
        /// <summary>
        /// The converter reads 40 samples; a flat curve gives a neutral colour.
        /// </summary>
        static double[] Flat(double percent) => Enumerable.Repeat(percent, 40).ToArray();

        [Fact]
        public void ColouredCurveUsesTheD65TenDegreeRow()
        {
            // 0 % below 400 nm, 5 % from 400 to 590 nm, 80 % from 600 nm: a red. The expected
            // values come from an independent CIE D65 / 10° computation over 340-830 nm.
            double[] curve = Enumerable.Repeat(0.0, 4).Concat(Enumerable.Repeat(5.0, 20)).Concat(Enumerable.Repeat(80.0, 16)).ToArray();
            // 4 + 20 + 16 = 40 samples.
            double[] lab = SpectralConverter.CielabFromSpectral(curve);
            // Both values are rounded to one decimal place before comparing.
            Assert.Equal(49.27, lab[0], 1);
            Assert.Equal(62.69, lab[1], 1);
            Assert.Equal(38.86, lab[2], 1);
        }

        [Fact]
        public void DarkCurveTakesTheStraightLineBelowTheCubeRoot()
        {
            // Y/Yn = 0.005 is below 0.008856, where CIE gives L* = 903.3 * Y/Yn = 4.52.
            double[] lab = SpectralConverter.CielabFromSpectral(Flat(0.5));
            Assert.Equal(4.52, lab[0], 2);
            // A flat curve is neutral, so a* and b* are 0.
            Assert.Equal(0, lab[1], 2);
            Assert.Equal(0, lab[2], 2);
        }

        [Fact]
        public void CurveAtOrBelowTheLowerLimitGivesZero()
        {
            double[] curve = new double[40];
            // A single sample of 0.1 % is still at or below the lower limit.
            curve[10] = 0.1;
            Assert.Equal(new double[] { 0, 0, 0 }, SpectralConverter.CielabFromSpectral(curve));
        }

        [Fact]
        public void CurveNeedsFortySamples()
        {
            // The length is not checked up front, so a short array fails with the index error.
            Assert.Throws<IndexOutOfRangeException>(() => SpectralConverter.CielabFromSpectral(new double[31]));
        }
    }
}
