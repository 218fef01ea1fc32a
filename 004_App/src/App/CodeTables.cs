/*
 * Sorts a fixed set of code strings, each fetched by numeric id through StringTable.Resolve, into
 * static arrays and membership tests, and maps a code to a related code, a list of sibling codes
 * or display text. The Is… predicates upper-case their argument before checking it, while
 * ResolveEntryFromRequest, MapCodeToLabel, IsCodePairMember and the list filters compare the
 * string exactly as given. ResolveEntry wraps its arguments in a PageRecord4 and hands it to
 * ResolveEntryFromRequest, which picks a Localizer lookup for each kind. GetCodeList,
 * NormalizeCode and GetCodeGroupKey build on the group predicates, and their if chains decide
 * which group wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    class CodeTables
    {
        /// <summary>
        /// The other arrays reuse these eight ids: ExtendedCodes is SpecialCodes plus 108592, and
        /// CompoundCodes is SpecialCodes plus 17860. All of them are resolved once, when the type
        /// is initialised.
        /// </summary>
        internal static string[] AllCodes = new string[] { StringTable.Resolve(108592), StringTable.Resolve(1626), StringTable.Resolve(1623), StringTable.Resolve(17881), StringTable.Resolve(17874), StringTable.Resolve(17853), StringTable.Resolve(17860), StringTable.Resolve(17867) };
        internal static string[] SpecialCodes = new string[] { StringTable.Resolve(17881), StringTable.Resolve(17853), StringTable.Resolve(1626) };
        internal static string[] ExtendedCodes = new string[] { StringTable.Resolve(17881), StringTable.Resolve(17853), StringTable.Resolve(1626), StringTable.Resolve(108592) };
        internal static string[] PrimaryCodes = new string[] { StringTable.Resolve(17860), StringTable.Resolve(1623), StringTable.Resolve(17874) };
        internal static string[] LegacyCode = new string[] { StringTable.Resolve(17867) };
        internal static string[] CompoundCodes = new string[] { StringTable.Resolve(17881), StringTable.Resolve(17853), StringTable.Resolve(1626), StringTable.Resolve(17860) };

        internal static string ResolveEntry(string notes, string kind, bool includePrefix) {
            // Only Notes and Kind are set on the request, and includePrefix is passed through
            // unchanged.
            string result = ResolveEntryFromRequest(new PageRecord4()
            {
                Notes = notes,
                Kind = kind,

            }, includePrefix);
            return result;
            
        }

        internal static string ResolveEntryFromRequest(PageRecord4 request, bool includePrefix = true) {
            // The prefix is Notes followed by the text resolved from 2149. When includePrefix is
            // false the appending branches return only the translation. The branches for 17860,
            // 17867 and 17874 replace the text whatever the flag is, and a kind that matches no
            // branch returns just the prefix, or an empty string.
            string text = request.Notes + StringTable.Resolve(2149);
            if (!includePrefix)
            {
                text = "";
            }

            // These are exact, case-sensitive comparisons, so a lower-case kind matches no branch.
            if (request.Kind == StringTable.Resolve(108592))
            {
                // For kind 108592, notes equal to 103735 keep the prefix as it is, notes equal to
                // 72465 replace it with TypeNameMapper's result, and any other notes get the
                // fallback translation appended.
                if (request.Notes == StringTable.Resolve(103735))
                {

                }
                else if (request.Notes == StringTable.Resolve(72465))
                {
                    text = TypeNameMapper.NormalizeCode(StringTable.Resolve(72465));
                }
                else
                {
                    text = text + Localizer.TranslateWithFallback(StringTable.Resolve(134692), false);
                }

            }
            else if (request.Kind == StringTable.Resolve(1626))
            {
                text = text + Localizer.LookupTranslation(StringTable.Resolve(134747), false);
            }
            else if (request.Kind == StringTable.Resolve(1623))
            {
                text = text + Localizer.LookupTranslation(StringTable.Resolve(134790), false);
            }
            else if (request.Kind == StringTable.Resolve(17853))
            {
                text = text + Localizer.LookupTranslation(StringTable.Resolve(134833), false);
            }
            else if (request.Kind == StringTable.Resolve(17860))
            {
                text = Localizer.LookupTranslation(StringTable.Resolve(134880), false);
            }
            else if (request.Kind == StringTable.Resolve(17867))
            {
                text = Localizer.LookupTranslation(StringTable.Resolve(134927), false);
            }
            else if (request.Kind == StringTable.Resolve(17881))
            {
                text = text + Localizer.LookupTranslation(StringTable.Resolve(134974), false);
            }
            else if (request.Kind == StringTable.Resolve(17874))
            {
                text = Localizer.LookupTranslation(StringTable.Resolve(135021), false);
            }

            return text;
        }

        internal static List<string> ExcludeStandardCodes(List<string> codes)
        {
            // Returns the three group-one codes that do not appear in codes. For example, a list
            // holding only 17860 gives 17853 and 17867. A null list makes Except throw.
            IEnumerable<string> remaining = new List<string> { StringTable.Resolve(17853), StringTable.Resolve(17860), StringTable.Resolve(17867) }.Except(codes);
            return remaining.ToList();
        }

        internal static List<string> GetCodeList(string kind)
        {
            List<string> codes = new List<string>() { StringTable.Resolve(17853), StringTable.Resolve(17860), StringTable.Resolve(17867) };
            // Kind 108592 has no siblings. Group three and group two each give their two members,
            // and any other kind, unknown ones included, falls through to the group-one list.
            if (IsLegacyCode(kind))
            {
                return new List<string>();
            }
            else if (IsGroupThreeCode(kind))
            {
                codes = new List<string> { StringTable.Resolve(1626), StringTable.Resolve(1623) };
            }
            else if (IsGroupTwoCode(kind))
            {
                codes = new List<string> { StringTable.Resolve(17881), StringTable.Resolve(17874) };

            }

                // The kind is removed exactly as passed, so a lower-case kind still picks its
                // group through the upper-casing predicates but stays in the result.
                return codes.Except(new List<string> { kind }).ToList();
        }

        internal static bool IsCodePairMember(string kind)
        {

            // Unlike the Is… predicates, this check does not upper-case kind.
            return new string[] { StringTable.Resolve(17874), StringTable.Resolve(17867) }.Contains(kind);


        }

        /// <summary>
        /// Collapses each group to one representative. For example, 17867 is in group one and so
        /// returns 17853, while a kind in no group comes back unchanged.
        /// </summary>
        internal static string NormalizeCode(string kind) {
            if (IsGroupTwoCode(kind)){
                return StringTable.Resolve(17881);
            } else if (IsGroupOneCode(kind)){
                return StringTable.Resolve(17853);
            } else if (IsGroupThreeCode(kind)){
                return StringTable.Resolve(1626);
            } else {
                return kind;
            }
        }

        /// <summary>
        /// Any kind outside groups two and one, unknown kinds included, gets 1623, which is the
        /// group-three key.
        /// </summary>
        internal static string GetCodeGroupKey(string kind) {
            if (IsGroupTwoCode(kind)){
                return StringTable.Resolve(17874);
            } else if (IsGroupOneCode(kind)){
                return StringTable.Resolve(17860);
            } else {
                return StringTable.Resolve(1623);
            }
        }

        internal static bool IsSpecialCode(string kind)
        {
            // ToUpper uses the current culture and throws on a null kind. The same holds for every
            // predicate below.
            kind = kind.ToUpper();
            if (SpecialCodes.Contains(kind))
            {
                return true;
            }
            return false;
        }


        internal static bool IsLegacyCode(string kind) {

            kind = kind.ToUpper();
            // The code tested here is the one resolved from 108592, so this differs from the
            // LegacyCode field, which holds 17867.
            if (new string[] { StringTable.Resolve(108592) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsKnownCode(string kind) {

            kind = kind.ToUpper();
            // True for the four members of groups two and three.
            if (new string[] { StringTable.Resolve(17881), StringTable.Resolve(17874), StringTable.Resolve(1623), StringTable.Resolve(1626) }.Contains(kind))
            {
                return true;
            }
            return false;
        }


        internal static bool IsTerminatorCode(string kind) {
            kind = kind.ToUpper();
            // Matches only 17860, which also belongs to group one.
            if (new string[] { StringTable.Resolve(17860) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsLastCode(string kind) {
            kind = kind.ToUpper();
            // Matches only 17867, which also belongs to group one and is the LegacyCode entry.
            if (new string[] { StringTable.Resolve(17867) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsGroupOneCode(string kind) {
            kind = kind.ToUpper();
            if (new string[] { StringTable.Resolve(17853), StringTable.Resolve(17860), StringTable.Resolve(17867) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsGroupTwoCode(string kind) {
            kind = kind.ToUpper();
            if (new string[] { StringTable.Resolve(17881), StringTable.Resolve(17874) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsGroupThreeCode(string kind) {
            kind = kind.ToUpper();
            if (new string[] { StringTable.Resolve(1626), StringTable.Resolve(1623) }.Contains(kind))
            {
                return true;
            }
            return false;
        }

        internal static bool IsAnyGroupCode(string kind)
        {
            // True if kind belongs to any of the three groups. These cover seven of the eight
            // AllCodes entries, all but 108592.
            if (IsGroupThreeCode(kind) || IsGroupOneCode(kind) || IsGroupTwoCode(kind))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// The comparison is exact and case-sensitive. Group-three codes, 108592 and unknown kinds
        /// all fall to the empty string, and the literal "F" and "S" also get labels.
        /// </summary>
        internal static string MapCodeToLabel(string kind) {
            if (kind == StringTable.Resolve(17881)) {
                return StringTable.Resolve(135094);
            } else if (kind == StringTable.Resolve(17874)) {
                return StringTable.Resolve(135117);
            } else if (kind == StringTable.Resolve(17853)) {
                return StringTable.Resolve(135140);
            } else if (kind == StringTable.Resolve(17860)) {
                return StringTable.Resolve(135163);
            } else if (kind == StringTable.Resolve(17867)) {
                return StringTable.Resolve(135186);
            } else if (kind == "F") {
                return StringTable.Resolve(135068);
            } else if (kind == "S") {
                return StringTable.Resolve(135081);
            } else {
                return "";
            }
        }


    }
}
