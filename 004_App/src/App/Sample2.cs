/*
 * Holds one record of scalar values and numeric arrays, and makes copies that share no array with
 * the original. Catalog and Section rely on this in their Clone and MergeGroup paths.
 */
using System;

namespace App
{
    class Sample2
    {
        internal double Weight;
        internal int Rank;
        internal double Scale;
        internal int Flags;
        internal string Tag;
        internal double[] Coefficients;
        internal double[] Offsets;
        internal double[] Gains;
        internal double Threshold;
        internal double[] Baseline;
        internal double Bias;
        internal double Decay;
        internal double[] Forward;
        internal double[] Reverse;
        internal double[] Lower;
        internal double[] Upper;
        internal double[] Phase;
        internal double[] Amplitude;
        internal double[] Spectrum;
        internal double[] Residual;

        internal Sample2 Clone()
        {
            Sample2 copy = new Sample2();
            copy.Weight = this.Weight;
            copy.Rank = this.Rank;
            copy.Scale = this.Scale;
            copy.Flags = this.Flags;
            // Tag shares the same string reference; strings cannot be changed in place, so
            // assigning a new Tag on one copy replaces only that copy's reference.
            copy.Tag = this.Tag;
            copy.Decay = this.Decay;
            copy.Bias = this.Bias;
            copy.Threshold = this.Threshold;

            copy.Coefficients = CopyArray(this.Coefficients);
            copy.Offsets = CopyArray(this.Offsets);
            copy.Gains = CopyArray(this.Gains);
            copy.Baseline = CopyArray(this.Baseline);
            copy.Forward = CopyArray(this.Forward);
            copy.Reverse = CopyArray(this.Reverse);
            copy.Lower = CopyArray(this.Lower);
            copy.Upper = CopyArray(this.Upper);
            copy.Phase = CopyArray(this.Phase);
            copy.Amplitude = CopyArray(this.Amplitude);
            copy.Spectrum = CopyArray(this.Spectrum);
            copy.Residual = CopyArray(this.Residual);

            return copy;
        }

        /// <summary>
        /// Keeps null as null and otherwise returns a new array of the same length. Because double
        /// is a value type, this shallow Array.Clone is already a full copy, so writing
        /// copy.Gains[0] leaves the original's Gains[0] as it was.
        /// </summary>
        private static double[] CopyArray(double[] source)
        {
            if (source == null)
            {
                return null;
            }

            return (double[])source.Clone();
        }
    }
}
