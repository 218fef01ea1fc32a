/*
 * Scores loaded data files against the static LoadedResults and LoadedParameters, which must both
 * be set before any scoring. ComputeSeries walks each volume and section of the results and finds
 * each entry's reading in the loader's matching section table. It feeds the reading to
 * RangeAccumulator.ApplyRange and stores the section's weighted score under the volume number.
 * HasPositiveOutcome then sums direction times Threshold for each parameter entry against those
 * stored scores.
 */
using System;
using System.Collections.Generic;

namespace App
{
	internal class SeriesEvaluator
	{
		private ResultCache resultCache = new ResultCache();

		/// <summary>
		/// The shown constructor places exactly one loader here.
		/// </summary>
		private List<DataFileLoader> loaders = new List<DataFileLoader>();

		internal static Volume LoadedResults = null;

		internal static Catalog LoadedParameters = null;

		internal static List<string> Warnings = new List<string>();

		internal SeriesEvaluator(DataFileLoader loader)
		{
			this.loaders.Add(loader);
		}

		/// <summary>
		/// ComputeSeries must run first, since it fills each section's ValuesByIndex keyed by volume
		/// number, and those are read below. Only series 1 can produce true; series 2 is summed but
		/// never returns.
		/// </summary>
		internal bool HasPositiveOutcome()
		{
			this.ComputeSeries();
			using (List<int>.Enumerator seriesEnumerator = (new List<int>()
			{
				1,
				2
			}).GetEnumerator())
			{
				while (seriesEnumerator.MoveNext())
				{
					int series = seriesEnumerator.Current;
					using (List<DataFileLoader>.Enumerator loaderEnumerator = this.loaders.GetEnumerator())
					{
						while (loaderEnumerator.MoveNext())
						{
							DataFileLoader loader = loaderEnumerator.Current;
							double total = 0;
							using (Dictionary<string, Sample2>.Enumerator entryEnumerator = SeriesEvaluator.LoadedParameters.Groups[series].GetEnumerator())
							{
								while (entryEnumerator.MoveNext())
								{
									KeyValuePair<string, Sample2> keyValuePair = entryEnumerator.Current;
									Sample2 sample = keyValuePair.Value;
									// The parameter key is cut at the first marker, so the part
									// before it must name a section of the loader.
									string key = keyValuePair.Key.ToString().Split(new string[] { StringTable.Resolve(206430) }, StringSplitOptions.None)[0];
									double score = (double)loader.Sections[key].ValuesByIndex[series];
									// For example, Threshold 2 on the Rank side of Scale adds +2,
									// and Threshold 3 on the other side adds -3. The total of -1
									// is not positive.
									total = total + RangeAccumulator.ComputeDirection(score, sample.Rank, sample.Scale) * sample.Threshold;
								}
							}
							// Math.Sign returns 0 for a zero total, so a tie does not count as
							// positive.
							if (Math.Sign(total) == 1 && series == 1)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private void ComputeSeries()
		{
			using (List<DataFileLoader>.Enumerator loaderEnumerator = this.loaders.GetEnumerator())
			{
				while (loaderEnumerator.MoveNext())
				{
					DataFileLoader current = loaderEnumerator.Current;
					using (SortedDictionary<int, SortedDictionary<string, Section>>.Enumerator volumeEnumerator = SeriesEvaluator.LoadedResults.Sections.GetEnumerator())
					{
						while (volumeEnumerator.MoveNext())
						{
							KeyValuePair<int, SortedDictionary<string, Section>> keyValuePair = volumeEnumerator.Current;
							int key = keyValuePair.Key;
							using (SortedDictionary<string, Section>.Enumerator sectionEnumerator = keyValuePair.Value.GetEnumerator())
							{
								while (sectionEnumerator.MoveNext())
								{
									KeyValuePair<string, Section> sectionPair = sectionEnumerator.Current;
									Section section = sectionPair.Value;
									string sectionKey = sectionPair.Key;
									// An empty table is built on demand with CreateTable(true);
									// otherwise the existing table is reused.
									SpectralData2 spectralData = (current.Sections[sectionKey].Table.Values.Count <= 0 ? current.Sections[sectionKey].CreateTable(true) : current.Sections[sectionKey].Table);
									double weightedScore = 0;
									double directionalScore = 0;
									double weightSum = 0;
									double fractionTotal = 0;
									using (SortedDictionary<string, Sample2>.Enumerator entryEnumerator = section.Entries.GetEnumerator())
									{
										while (entryEnumerator.MoveNext())
										{
											KeyValuePair<string, Sample2> entryPair = entryEnumerator.Current;
											Sample2 sample = entryPair.Value;
											// The entry key is cut at its first '-' and then at
											// the StripSuffix marker, so "abc-2" becomes "abc"
											// before stripping.
											string str = entryPair.Key.Split(new char[] { '-' })[0];
											str = ResultLoader.StripSuffix(str);
											if (spectralData.Values.ContainsKey(str))
											{
												// Threshold is added only for entries that have a
												// reading; entries without one leave every total
												// untouched.
												weightSum = weightSum + sample.Threshold;
												double item = spectralData.Values[str];
												RangeAccumulator.ApplyRange(sample, item, ref fractionTotal, ref weightedScore, ref weightSum, ref directionalScore);
											}
										}
									}
									// Only weightedScore is kept. Its volume-number key is what
									// HasPositiveOutcome reads back as the series number.
									current.Sections[sectionKey].ValuesByIndex.Add(key, weightedScore);
								}
							}
						}
					}
				}
			}
		}
	}
}
