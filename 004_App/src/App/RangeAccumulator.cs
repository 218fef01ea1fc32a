/*
 * Folds one sample's reading into running totals that are passed by reference. ApplyRange gets a
 * direction from which side of Scale the value lies on. It picks a zone when the distance from
 * Scale falls inside that direction's coefficient band, then turns the distance into a triangular
 * fraction that peaks at the baseline divided by Bias or Decay. ComputeDirection is also called by
 * SeriesEvaluator.
 */
using System;

namespace App
{
	internal class RangeAccumulator
	{
		public RangeAccumulator()
		{
		}

		internal static void ApplyRange(Sample2 sample, double value, ref double fractionTotal, ref double weightedScore, ref double weightSum, ref double directionalScore)
		{
			double divisor = 0;
			double scale = sample.Scale;
			double rank = sample.Rank;
			double distance = Math.Abs(value - scale);
			short direction = -1;
			short zone = 0;
			// ComputeDirection gives 1 only when the value lies on the side of Scale that Rank
			// names, otherwise -1.
			direction = ComputeDirection(value, rank, scale);
			// Direction 1 tests band Coefficients[0..1] and direction -1 tests Coefficients[2..3].
			// Outside the band, zone and fraction stay 0.
			if (direction == 1 && distance >= sample.Coefficients[0] && distance <= sample.Coefficients[1])
			{
				zone = 1;
			}
			else if (direction == -1 && distance >= sample.Coefficients[2] && distance <= sample.Coefficients[3])
			{
				zone = -1;
			}
			double peak = 0;
			if (zone == 1)
			{
				divisor = sample.Bias;
				peak = sample.Baseline[0] / divisor;
			}
			else if (zone == -1)
			{
				divisor = sample.Decay;
				peak = sample.Baseline[1] / divisor;
			}
			double fraction = 0;
			if (zone == 1)
			{
				if (distance >= sample.Coefficients[0] && distance <= peak)
				{
					// Rising edge: with band 2 to 6 and a peak of 4, a distance of 3 gives
					// (3-2)/|4-2| = 0.5. The falling edge mirrors this from the upper bound.
					fraction = (distance - sample.Coefficients[0]) / Math.Abs(peak - sample.Coefficients[0]);
				}
				else if (distance <= sample.Coefficients[1] && distance >= peak)
				{
					fraction = (sample.Coefficients[1] - distance) / Math.Abs(peak - sample.Coefficients[1]);
				}
			}
			else if (zone == -1)
			{
				if (distance >= sample.Coefficients[2] && distance <= peak)
				{
					fraction = (distance - sample.Coefficients[2]) / Math.Abs(peak - sample.Coefficients[2]);
				}
				else if (distance <= sample.Coefficients[3] && distance >= peak)
				{
					fraction = (sample.Coefficients[3] - distance) / Math.Abs(peak - sample.Coefficients[3]);
				}
			}
			if (double.IsNaN(distance))
			{
				fraction = 0;
			}
			// Fraction is NaN when the distance and the peak both equal a band edge (0/0). The
			// sample then changes no total.
			if (double.IsNaN(fraction))
			{
				return;
			}
			fractionTotal = fractionTotal + fraction;
			// Both scores move by Threshold times direction whatever the zone; only fractionTotal
			// depends on the band.
			weightedScore = weightedScore + (sample.Threshold * (double)direction);
			directionalScore = directionalScore + (sample.Threshold * (double)direction);
		}

		/// <summary>
		/// A Rank other than 1 or -1, or a value equal to Scale, yields -1.
		/// </summary>
		internal static short ComputeDirection(double value, double rank, double scale)
		{
			short result = -1;
			if (rank == 1 && value > scale || rank == -1 && value < scale)
			{
				result = 1;
			}
			return result;
		}
	}
}
