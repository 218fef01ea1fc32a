/*
 * Reads two encrypted XML files into model objects. Each file is decrypted with
 * CryptoHelper.DecryptAes, parsed with external resolution turned off, and walked element by
 * element. LoadResults builds a Volume of sections keyed by the number taken from each file's
 * name. LoadParameters builds a Catalog of samples together with a two-number vector per file.
 * ParseSample turns one entry element into a Sample2 for both loaders, and StripSuffix trims names
 * so they match table keys.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace App
{
	internal class ResultLoader
	{
		/// <summary>
		/// Set once by the static constructor from the string table.
		/// </summary>
		internal static string SourceFolder;

		static ResultLoader()
		{
			ResultLoader.SourceFolder = StringTable.Resolve(206407);
		}

		public ResultLoader()
		{
		}

		internal static Volume LoadResults()
		{
			string[] files = new string[] { StringTable.Resolve(205880), StringTable.Resolve(205907) };
			Volume volume = new Volume();
			for (int i = 0; i < files.Length; i++)
			{
				string path = files[i];
				// The file name must parse as an integer or int.Parse throws. That number keys
				// every section from the file.
				int number = int.Parse(Path.GetFileName(path));
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, LoadXml does not fetch external DTDs or entities.
				xmlDocument.XmlResolver = null;
				string content = File.ReadAllText(path);
				content = CryptoHelper.DecryptAes(content, StringTable.Resolve(205934));
				xmlDocument.LoadXml(content);
				// Label is overwritten per file, so the last file carrying the element wins.
				if (xmlDocument.GetElementsByTagName(StringTable.Resolve(3384)).Count != 0)
				{
					XmlNode labelNode = xmlDocument.GetElementsByTagName(StringTable.Resolve(3384))[0];
					volume.Label = labelNode.InnerText;
				}
				if (xmlDocument.GetElementsByTagName(StringTable.Resolve(206011)).Count != 0)
				{
					int.Parse(xmlDocument.GetElementsByTagName(StringTable.Resolve(206011))[0].InnerText);
				}
				if (xmlDocument.GetElementsByTagName(StringTable.Resolve(206040)).Count != 0)
				{
					int.Parse(xmlDocument.GetElementsByTagName(StringTable.Resolve(206040))[0].InnerText);
				}
				// Nesting is section, then group, then entry. Every entry child must be an
				// element, or the XmlElement cast throws.
				IEnumerator sectionEnumerator = xmlDocument.GetElementsByTagName(StringTable.Resolve(206071)).GetEnumerator();
				try
				{
					while (sectionEnumerator.MoveNext())
					{
						Section section = new Section();
						XmlElement current = (XmlElement)sectionEnumerator.Current;
						IEnumerator groupEnumerator = current.ChildNodes.GetEnumerator();
						try
						{
							while (groupEnumerator.MoveNext())
							{
								IEnumerator entryEnumerator = ((XmlNode)groupEnumerator.Current).ChildNodes.GetEnumerator();
								try
								{
									while (entryEnumerator.MoveNext())
									{
										XmlElement xmlElement = (XmlElement)entryEnumerator.Current;
										string name = null;
										name = xmlElement.Name;
										section.AddEntry(name, ParseSample(xmlElement, false));
									}
								}
								finally
								{
									IDisposable entryDisposable = entryEnumerator as IDisposable;
									if (entryDisposable != null)
									{
										entryDisposable.Dispose();
									}
								}
							}
						}
						finally
						{
							IDisposable groupDisposable = groupEnumerator as IDisposable;
							if (groupDisposable != null)
							{
								groupDisposable.Dispose();
							}
						}
						// The section is stored only after all its entries are read, under the
						// file number and the element's attribute value.
						volume.AddSection(number, current.GetAttribute(StringTable.Resolve(2140)), section);
					}
				}
				finally
				{
					IDisposable sectionDisposable = sectionEnumerator as IDisposable;
					if (sectionDisposable != null)
					{
						sectionDisposable.Dispose();
					}
				}
			}
			return volume;
		}

		/// <summary>
		/// Each non-extended field is required: a missing element makes the [0] lookup null and the
		/// access throws. Each band element holds two bounds as its first two children and a value
		/// list as its third.
		/// </summary>
		private static Sample2 ParseSample(XmlElement element, bool includeExtended = false)
		{
			Sample2 sample = new Sample2();
			sample.Threshold = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206097))[0].InnerText);
			sample.Scale = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206110))[0].InnerText);
			sample.Rank = int.Parse(element.GetElementsByTagName(StringTable.Resolve(206131))[0].InnerText);
			// Layout read by RangeAccumulator: [0] and [1] bound the direction-1 band, [2] and [3]
			// bound the direction -1 band.
			double[] coefficients = new double[4];
			coefficients[0] = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206150))[0].ChildNodes[0].InnerText);
			coefficients[1] = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206150))[0].ChildNodes[1].InnerText);
			coefficients[2] = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206163))[0].ChildNodes[0].InnerText);
			coefficients[3] = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206163))[0].ChildNodes[1].InnerText);
			sample.Coefficients = coefficients;
			if (includeExtended)
			{
				sample.Residual = new double[] { double.Parse(element.GetElementsByTagName(StringTable.Resolve(206176))[0].ChildNodes[0].InnerText), double.Parse(element.GetElementsByTagName(StringTable.Resolve(206176))[0].ChildNodes[1].InnerText), double.Parse(element.GetElementsByTagName(StringTable.Resolve(206197))[0].ChildNodes[0].InnerText), double.Parse(element.GetElementsByTagName(StringTable.Resolve(206197))[0].ChildNodes[1].InnerText) };
			}
			// The third child of the first band element supplies Offsets, and the same child of
			// the second supplies Gains.
			XmlNodeList childNodes = element.GetElementsByTagName(StringTable.Resolve(206150))[0].ChildNodes[2].ChildNodes;
			double[] values = new double[childNodes.Count];
			for (int i = 0; i < childNodes.Count; i++)
			{
				values[i] = double.Parse(childNodes[i].InnerText);
			}
			sample.Offsets = values;
			childNodes = element.GetElementsByTagName(StringTable.Resolve(206163))[0].ChildNodes[2].ChildNodes;
			values = new double[childNodes.Count];
			for (int j = 0; j < childNodes.Count; j++)
			{
				values[j] = double.Parse(childNodes[j].InnerText);
			}
			sample.Gains = values;
			if (includeExtended)
			{
				sample.Spectrum = new double[] { double.Parse(element.GetElementsByTagName(StringTable.Resolve(206218))[0].InnerText), double.Parse(element.GetElementsByTagName(StringTable.Resolve(206235))[0].InnerText) };
			}
			// Baseline[0] is later divided by Bias and Baseline[1] by Decay to place each band's
			// peak.
			sample.Baseline = new double[] { double.Parse(element.GetElementsByTagName(StringTable.Resolve(206252))[0].InnerText), double.Parse(element.GetElementsByTagName(StringTable.Resolve(206261))[0].InnerText) };
			sample.Bias = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206270))[0].InnerText);
			sample.Decay = double.Parse(element.GetElementsByTagName(StringTable.Resolve(206309))[0].InnerText);
			return sample;
		}

		/// <summary>
		/// Returns null as soon as either file is missing, dropping anything read so far.
		/// </summary>
		internal static Catalog LoadParameters()
		{
			string[] files = new string[] { StringTable.Resolve(206348), StringTable.Resolve(206375) };
			Catalog catalog = new Catalog();
			for (int i = 0; i < files.Length; i++)
			{
				string path = files[i];
				// The catalog key is the file-name number minus 2, so a file named 3 is stored
				// under key 1.
				int number = int.Parse(Path.GetFileName(path)) - 2;
				if (!File.Exists(path))
				{
					return null;
				}
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				string content = File.ReadAllText(path);
				content = CryptoHelper.DecryptAes(content, StringTable.Resolve(205934));
				xmlDocument.LoadXml(content);
				// A missing element leaves its value at 0. The vector stores primary first, then
				// secondary.
				int primaryValue = 0;
				int secondaryValue = 0;
				if (xmlDocument.GetElementsByTagName(StringTable.Resolve(206011)).Count != 0)
				{
					secondaryValue = int.Parse(xmlDocument.GetElementsByTagName(StringTable.Resolve(206011))[0].InnerText);
				}
				if (xmlDocument.GetElementsByTagName(StringTable.Resolve(206040)).Count != 0)
				{
					primaryValue = int.Parse(xmlDocument.GetElementsByTagName(StringTable.Resolve(206040))[0].InnerText);
				}
				catalog.Vectors.Add(number, new double[] { (double)primaryValue, (double)secondaryValue });
				foreach (object groupNode in xmlDocument.GetElementsByTagName(StringTable.Resolve(206082)))
				{
					foreach (object entryNode in ((XmlNode)groupNode).ChildNodes)
					{
						XmlElement xmlElement = (XmlElement)entryNode;
						string name = null;
						// The extended fields are parsed here, so parameter entries must also
						// carry the residual and spectrum elements.
						Sample2 sample = ParseSample(xmlElement, true);
						name = xmlElement.Name;
						catalog.AddEntry(number, name, sample);
					}
				}
			}
			return catalog;
		}

		/// <summary>
		/// Keeps the text before the marker's first occurrence; when the marker starts at index 3,
		/// the first three characters remain. Text without the marker is returned unchanged.
		/// </summary>
		internal static string StripSuffix(string value)
		{
			if (value.IndexOf(StringTable.Resolve(206402)) > -1)
			{
				value = value.Substring(0, value.IndexOf(StringTable.Resolve(206402)));
			}
			return value;
		}
	}
}
