/*
 * Converts type names between a shared stored form and layout-specific codes, chosen by the
 * AppState layout flags. GetNormalizedNames reads names from a query and replaces one particular
 * name, compared in lower case, with the code for the current layout. NormalizeCode maps stored
 * codes to layout codes. ToDisplayCode and ResolveAlias map them back the other way.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace App
{
	internal static class TypeNameMapper
	{
		internal static List<string> GetNormalizedNames()
		{
			List<string> names = new List<string>();
			foreach (DataRow dataRow in DatabaseHelper.ExecuteQuery(StringTable.Resolve(219589)).Rows)
			{
				string name = dataRow[StringTable.Resolve(3490)].ToString();
				// The first layout check that holds decides the replacement, so the order of these
				// checks changes the result.
				if (AppState.IsLayoutVariantB())
				{
					if (name.ToLower() == StringTable.Resolve(209295))
					{
						name = StringTable.Resolve(52606);
					}
				}
				else if (AppState.IsStandardPage())
				{
					if (name.ToLower() == StringTable.Resolve(209295))
					{
						name = StringTable.Resolve(17833);
					}
				}
				else if (AppState.IsSpecialLayout())
				{
					if (name.ToLower() == StringTable.Resolve(209295))
					{
						name = StringTable.Resolve(17828);
					}
				}
				else if (AppState.IsLayoutVariantA())
				{
					if (name.ToLower() == StringTable.Resolve(209295))
					{
						name = StringTable.Resolve(17838);
					}
				}
				else
				{
					if (AppState.IsSpecialLayout())
					{
						if (name.ToLower() == StringTable.Resolve(209295))
						{
							// In this branch the replacement is added directly, and continue skips
							// adding the original name.
							names.Add(StringTable.Resolve(17828));
							continue;
						}
					}
					else if (AppState.IsCompactLayout())
					{
						if (name.ToLower() == StringTable.Resolve(209295))
						{
							names.Add(StringTable.Resolve(17843));
							continue;
						}
					}
					else if (AppState.IsLayoutVariantC())
					{
						if (name.ToLower() == StringTable.Resolve(209295))
						{
							names.Add(StringTable.Resolve(17833));
							continue;
						}
					}
					else if (AppState.IsLayoutVariantD() && name.ToLower() == StringTable.Resolve(209295))
					{
						names.Add(StringTable.Resolve(17838));
						continue;
					}
				}
				names.Add(name);
			}
			return names;
		}

		internal static string NormalizeCode(string typeName)
		{
			// A null name passes through unchanged as null.
			if (typeName == null)
			{
				return null;
			}
			string upper = typeName.ToUpper();
			if (upper == StringTable.Resolve(72465))
			{
				typeName = StringTable.Resolve(219660);
			}
			else if (upper == StringTable.Resolve(17848))
			{
				// These are separate ifs rather than else-ifs. If several flags hold, the last one
				// that matches decides the code, so variant D takes precedence.
				if (AppState.IsCompactLayout())
				{
					typeName = StringTable.Resolve(17843);
				}
				if (AppState.IsSpecialLayout())
				{
					typeName = StringTable.Resolve(17828);
				}
				if (AppState.IsLayoutVariantC())
				{
					typeName = StringTable.Resolve(17833);
				}
				if (AppState.IsLayoutVariantD())
				{
					typeName = StringTable.Resolve(17838);
				}
			}
			return typeName;
		}

		internal static string ToDisplayCode(string code)
		{
			// Reverses NormalizeCode. The four layout codes collapse to the shared code only while
			// one of those four layouts is active. A null code throws at ToUpper.
			string text = code.ToUpper();
			if (text == StringTable.Resolve(219660))
			{
				code = StringTable.Resolve(72465);
			}
			else if (text == StringTable.Resolve(17843) || text == StringTable.Resolve(17833) || text == StringTable.Resolve(17828) || text == StringTable.Resolve(17838))
			{
				if (AppState.IsLayoutVariantC() || AppState.IsSpecialLayout() || AppState.IsLayoutVariantD() || AppState.IsCompactLayout())
				{
					code = StringTable.Resolve(17848);
				}
			}
			return code;
		}

		internal static string ResolveAlias(string code)
		{
			// Applies only the first mapping from ToDisplayCode, whatever the current layout.
			if (code.ToUpper() == StringTable.Resolve(219660))
			{
				code = StringTable.Resolve(72465);
			}
			return code;
		}
	}
}
