/*
 * Computes population statistics and turning points over lists of doubles. Mean, Variance,
 * StandardDeviation and Covariance divide by the element count, so an empty list gives NaN;
 * Variance, SquaredDeviations, Covariance and Correlation build on Mean. Median sorts the caller's
 * list in place. The two turning-point methods share the same neighbour tests:
 * ClassifyTurningPoints keeps minima, maxima and both, while FilterTurningPoints keeps only the
 * combined sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    internal static class DescriptiveStats
    {
        internal static Double Mean(List<Double> cmean)
        {
            Double result = 0;

            for (int i = 0; i < cmean.Count; ++i)
            {
                result += cmean[i];
            }

            result = result / cmean.Count;

            return result;
        }


        internal static Double Maximum(List<Double> cmean)
        {
            return FindMaximum(cmean);
        }
        /// <summary>
        /// Starts from negative infinity, so an empty list returns negative infinity. Maximum and
        /// MaxOf both delegate here.
        /// </summary>
        internal static Double FindMaximum(List<Double> cmean)
        {
            Double extreme = Double.NegativeInfinity;
            for (int i = 0; i < cmean.Count; ++i)
            {
                if (cmean[i] > extreme)
                {
                    extreme = cmean[i];
                }
            }
            return extreme;
        }
        internal static Double MaxOf(List<Double> cmean)
        {
            return FindMaximum(cmean);
        }
        /// <summary>
        /// Pass mean to reuse an average already computed; otherwise Mean is called. For [1, 2, 3]
        /// the mean is 2, the squared deviations 1, 0 and 1 sum to 2, and dividing by 3 gives about
        /// 0.667.
        /// </summary>
        internal static Double Variance(List<Double> cmean, Double? mean = null)
        {
            Double result = 0;

            Double average;
            if (!mean.HasValue)
            {
                average = Mean(cmean);
            }
            else
            {
                average = (Double)mean.Value;
            }


            for (int i = 0; i < cmean.Count; ++i)
            {

                result += Math.Pow(cmean[i] - average, 2);
            }

            result = result / cmean.Count;


            return result;
        }

        /// <summary>
        /// Returns, in input order, the per-element terms that Variance sums, so their mean equals
        /// Variance of the same list.
        /// </summary>
        internal static List<Double> SquaredDeviations(List<Double> cmean)
        {
            List<Double> result = new List<double>();
            Double average = Mean(cmean);


            for (int i = 0; i < cmean.Count; ++i)
            {

                result.Add(Math.Pow(cmean[i] - average, 2));
            }


            return result;
        }
        /// <summary>
        /// The sort changes the caller's list. For an even count the lower middle is returned: four
        /// values give index (4 - 1) / 2 = 1, the second smallest. An empty list gives index 0, and
        /// that access throws.
        /// </summary>
        internal static Double Median(List<Double> cmean)
        {
            cmean.Sort((left, right) => left.CompareTo(right));

            int index = (cmean.Count - 1) / 2;
            return cmean[index];
        }
        /// <summary>
        /// A one-argument call binds to this overload rather than the one with the optional mean,
        /// and both return the same value.
        /// </summary>
        internal static Double StandardDeviation(List<Double> cmean)
        {
            return Math.Sqrt(Variance(cmean));
        }
        internal static Double StandardDeviation(List<Double> cmean, Double? mean = null)
        {
            return Math.Sqrt(Variance(cmean, mean));
        }

        /// <summary>
        /// Covers the half-open range from start to end - 1 and divides by its length. For [2, 4,
        /// 6, 8] with start 1 and end 3, the values 4 and 6 have mean 5, and sqrt(2 / 2) gives 1.
        /// Equal start and end divide zero by zero and give NaN.
        /// </summary>
        internal static Double StandardDeviationRange(List<Double> cmean, int start, int end)
        {
            Double result = 0;
            Double mean = 0;
            for (int i = start; i < end; ++i)
            {
                mean += cmean[i];
            }

            mean = mean / Math.Abs(end - start);

            for (int i = start; i < end; ++i)
            {
                result += Math.Pow(cmean[i] - mean, 2);
            }

            result = Math.Sqrt(result / Math.Abs(end - start));

            return result;
        }

        /// <summary>
        /// Normal probability density at x. At x equal to the mean with stdDev 1 it gives 1 /
        /// sqrt(2π), about 0.399.
        /// </summary>
        internal static Double NormalDensity(double mean, double stdDev, double x)
        {
            return (Double)(1 / (stdDev * Math.Sqrt(2 * Math.PI))) * (Double)Math.Exp(-0.5 * (Double)Math.Pow((x - mean) / stdDev, 2));
        }

        /// <summary>
        /// Each mean uses its whole list, but the products are summed only over the shorter length
        /// and divided by that length.
        /// </summary>
        internal static Double Covariance(List<Double> xValues, List<Double> yValues)
        {
            Double result = 0;

            Double xMean = Mean(xValues);
            Double yMean = Mean(yValues);

            Double count = xValues.Count < yValues.Count ? xValues.Count : yValues.Count;

            for (int i = 0; i < count; ++i)
            {
                result += (xValues[i] - xMean) * (yValues[i] - yMean);
            }

            result = result / count;



            return result;
        }

        /// <summary>
        /// Pearson coefficient built from the population covariance and deviations. For x [1, 2, 3]
        /// and y [2, 4, 6] the covariance is 4/3 and the deviations multiply to 4/3, giving 1. A
        /// constant list makes the divisor zero.
        /// </summary>
        internal static Double Correlation(List<Double> xValues, List<Double> yValues)
        {
            Double xDeviation = StandardDeviation(xValues);
            Double yDeviation = StandardDeviation(yValues);

            return (Covariance(xValues, yValues)) / (xDeviation * yDeviation);
        }

        /// <summary>
        /// Returns three lists in order: minima, maxima, then all turning points in input order.
        /// The first and last values count when they differ from their one neighbour. Interior
        /// values must be strictly below or above both neighbours, so flat runs are skipped. For
        /// [3, 1, 2, 5, 4] this gives minima [1, 4], maxima [3, 5] and all [3, 1, 5, 4]. One value
        /// throws on reading cmean[1], and an empty list returns three empty lists.
        /// </summary>
        internal static List<List<Double>> ClassifyTurningPoints(List<Double> cmean)
        {
            List<List<Double>> result = new List<List<Double>>();

            List<Double> minima = new List<Double>();
            List<Double> maxima = new List<Double>();
            List<Double> all = new List<Double>();

            for (int i = 0; i < cmean.Count; ++i)
            {
                if (i == 0)
                {
                    if (cmean[i] < cmean[i + 1])
                    {
                        minima.Add(cmean[i]);

                        all.Add(cmean[i]);
                    }
                    else if (cmean[i] > cmean[i + 1])
                    {
                        maxima.Add(cmean[i]);

                        all.Add(cmean[i]);
                    }
                }
                else if (i == cmean.Count - 1)
                {
                    if (cmean[i] < cmean[i - 1])
                    {
                        minima.Add(cmean[i]);

                        all.Add(cmean[i]);
                    }
                    else if (cmean[i] > cmean[i - 1])
                    {
                        maxima.Add(cmean[i]);

                        all.Add(cmean[i]);
                    }
                }
                else
                {
                    if (cmean[i] < cmean[i - 1])
                    {
                        if (cmean[i] < cmean[i + 1])
                        {
                            minima.Add(cmean[i]);

                            all.Add(cmean[i]);

                            continue;
                        }
                    }

                    if (cmean[i] > cmean[i + 1])
                    {
                        if (cmean[i] > cmean[i - 1])
                        {
                            maxima.Add(cmean[i]);

                            all.Add(cmean[i]);
                        }
                    }
                }
            }

            result.Add(minima);
            result.Add(maxima);
            result.Add(all);

            return result;
        }

        /// <summary>
        /// Applies the same tests as ClassifyTurningPoints but returns only the combined list. A
        /// single value is returned as is, without reading a neighbour.
        /// </summary>
        internal static List<Double> FilterTurningPoints(List<Double> cmean)
        {
            List<Double> result = new List<double>();

            if (cmean.Count == 1)
            {
                result.Add(cmean[0]);
                return result;
            }

            for (int i = 0; i < cmean.Count; ++i)
            {
                if (i == 0)
                {
                    if (cmean[i] < cmean[i + 1])
                    {
                        result.Add(cmean[i]);

                    }
                    else if (cmean[i] > cmean[i + 1])
                    {
                        result.Add(cmean[i]);

                    }
                }
                else if (i == cmean.Count - 1)
                {
                    if (cmean[i] < cmean[i - 1])
                    {
                        result.Add(cmean[i]);

                    }
                    else if (cmean[i] > cmean[i - 1])
                    {
                        result.Add(cmean[i]);

                    }
                }
                else
                {
                    if (cmean[i] < cmean[i - 1])
                    {
                        if (cmean[i] < cmean[i + 1])
                        {
                            result.Add(cmean[i]);

                            continue;
                        }
                    }

                    if (cmean[i] > cmean[i + 1])
                    {
                        if (cmean[i] > cmean[i - 1])
                        {
                            result.Add(cmean[i]);
                        }
                    }
                }
            }

            return result;
        }

        internal static Double Minimum(List<Double> cmean)
        {
            return FindMinimum(cmean);
        }

        internal static Double FindMinimum(List<Double> cmean)
        {
            // Starts from positive infinity, so an empty list returns positive infinity.
            Double extreme = Double.PositiveInfinity;
            for (int i = 0; i < cmean.Count; ++i)
            {
                if (cmean[i] < extreme)
                {
                    extreme = cmean[i];
                }
            }

            return extreme;
        }

        /// <summary>
        /// Gives Count - 1 slopes between consecutive points, and positions needs at least as many
        /// entries as values. With absolute set, only the change in value is made positive. Values
        /// [1, 4, 2] at positions [0, 1, 3] give [3, -1], or [3, 1] when absolute. Repeated
        /// neighbouring positions divide by zero.
        /// </summary>
        internal static List<Double> Slopes(List<double> values, List<int> positions, bool absolute)
        {
            List<Double> result = new List<Double>();
            for (int i = 0; i < values.Count - 1; ++i)
            {
                if (absolute)
                {
                    result.Add(Math.Abs(values[i + 1] - values[i]) / ((positions[i + 1] - positions[i])));

                }
                else
                {
                    result.Add(((values[i + 1] - values[i]) / ((positions[i + 1] - positions[i]))));
                }
            }
            return result;
        }
    }
}
