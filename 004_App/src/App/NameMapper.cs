/*
 * Translates strings through a fixed lookup table whose keys and replacements are both fetched by
 * numeric id from StringTable.Resolve when a NameMapper is created. MapValue returns the
 * replacement for a string the table holds and returns any other string untouched. MapList runs
 * MapValue over every element of a list, writing the results back into that same list. The table
 * is only read after construction, so calls can come in any order and one mapper can be reused for
 * many lookups.
 */
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Each instance builds its own copy of the table, so every new NameMapper calls
    /// StringTable.Resolve once per id again. Mapping is a single step and is never chained: if the
    /// table held A to B and B to C, MapValue("A") would return "B", not "C".
    /// </summary>
    class NameMapper
    {
        /// <summary>
        /// The field initializer runs before any constructor body, so the table is fully filled
        /// before a new NameMapper can be used. The collection initializer calls Add for each pair.
        /// If two key ids resolve to the same string, Add throws ArgumentException and the mapper
        /// is never created. If a key resolves to null, Add throws ArgumentNullException. Values
        /// may repeat: ids 124199 and 126200 both map to the string for 124206. The default string
        /// comparer is ordinal and case-sensitive, so input must match a key exactly, including
        /// case and whitespace.
        /// </summary>
        private Dictionary<string, string> dict = new Dictionary<string, string>() {
            { StringTable.Resolve(123637), StringTable.Resolve(123644) },
            { StringTable.Resolve(123653), StringTable.Resolve(123660) },
            { StringTable.Resolve(123669), StringTable.Resolve(123676) },
            { StringTable.Resolve(123685), StringTable.Resolve(123692) },
            { StringTable.Resolve(123701), StringTable.Resolve(123708) },
            { StringTable.Resolve(123717), StringTable.Resolve(123724) },
            { StringTable.Resolve(123733), StringTable.Resolve(123740) },
            { StringTable.Resolve(123749), StringTable.Resolve(123756) },
            { StringTable.Resolve(123765), StringTable.Resolve(123772) },
            { StringTable.Resolve(123781), StringTable.Resolve(123788) },
            { StringTable.Resolve(123797), StringTable.Resolve(123804) },
            { StringTable.Resolve(52764), StringTable.Resolve(123813) },
            { StringTable.Resolve(52750), StringTable.Resolve(123822) },
            { StringTable.Resolve(123831), StringTable.Resolve(123838) },
            { StringTable.Resolve(123847), StringTable.Resolve(123854) },
            { StringTable.Resolve(123863), StringTable.Resolve(123870) },
            { StringTable.Resolve(123879), StringTable.Resolve(123886) },
            { StringTable.Resolve(123895), StringTable.Resolve(123902) },
            { StringTable.Resolve(123911), StringTable.Resolve(123918) },
            { StringTable.Resolve(123927), StringTable.Resolve(123934) },
            { StringTable.Resolve(123943), StringTable.Resolve(123950) },
            { StringTable.Resolve(123959), StringTable.Resolve(123966) },
            { StringTable.Resolve(123975), StringTable.Resolve(123982) },
            { StringTable.Resolve(123991), StringTable.Resolve(123998) },
            { StringTable.Resolve(124007), StringTable.Resolve(124014) },
            { StringTable.Resolve(124023), StringTable.Resolve(124030) },
            { StringTable.Resolve(124039), StringTable.Resolve(124046) },
            { StringTable.Resolve(124055), StringTable.Resolve(124062) },
            { StringTable.Resolve(124071), StringTable.Resolve(124078) },
            { StringTable.Resolve(124087), StringTable.Resolve(124094) },
            { StringTable.Resolve(124103), StringTable.Resolve(124110) },
            { StringTable.Resolve(124119), StringTable.Resolve(124126) },
            { StringTable.Resolve(124135), StringTable.Resolve(124142) },
            { StringTable.Resolve(124151), StringTable.Resolve(124158) },
            { StringTable.Resolve(124167), StringTable.Resolve(124174) },
            { StringTable.Resolve(124183), StringTable.Resolve(124190) },
            { StringTable.Resolve(124199), StringTable.Resolve(124206) },
            { StringTable.Resolve(52799), StringTable.Resolve(124215) },
            { StringTable.Resolve(52778), StringTable.Resolve(124224) },
            { StringTable.Resolve(52806), StringTable.Resolve(124233) },
            { StringTable.Resolve(124242), StringTable.Resolve(124249) },
            { StringTable.Resolve(52757), StringTable.Resolve(124258) },
            { StringTable.Resolve(124267), StringTable.Resolve(124274) },
            { StringTable.Resolve(124283), StringTable.Resolve(124290) },
            { StringTable.Resolve(124299), StringTable.Resolve(124306) },
            { StringTable.Resolve(124315), StringTable.Resolve(124322) },
            { StringTable.Resolve(124331), StringTable.Resolve(124338) },
            { StringTable.Resolve(124347), StringTable.Resolve(124354) },
            { StringTable.Resolve(124363), StringTable.Resolve(124370) },
            { StringTable.Resolve(124379), StringTable.Resolve(124386) },
            { StringTable.Resolve(124395), StringTable.Resolve(124402) },
            { StringTable.Resolve(124411), StringTable.Resolve(124418) },
            { StringTable.Resolve(124427), StringTable.Resolve(124434) },
            { StringTable.Resolve(124443), StringTable.Resolve(124450) },
            { StringTable.Resolve(124459), StringTable.Resolve(124466) },
            { StringTable.Resolve(124475), StringTable.Resolve(124482) },
            { StringTable.Resolve(124491), StringTable.Resolve(124498) },
            { StringTable.Resolve(124507), StringTable.Resolve(124514) },
            { StringTable.Resolve(108199), StringTable.Resolve(124523) },
            { StringTable.Resolve(124532), StringTable.Resolve(124539) },
            { StringTable.Resolve(124548), StringTable.Resolve(124555) },
            { StringTable.Resolve(124564), StringTable.Resolve(124571) },
            { StringTable.Resolve(124580), StringTable.Resolve(124587) },
            { StringTable.Resolve(124596), StringTable.Resolve(124603) },
            { StringTable.Resolve(124612), StringTable.Resolve(124619) },
            { StringTable.Resolve(108143), StringTable.Resolve(124628) },
            { StringTable.Resolve(108150), StringTable.Resolve(124637) },
            { StringTable.Resolve(124646), StringTable.Resolve(124653) },
            { StringTable.Resolve(124662), StringTable.Resolve(124669) },
            { StringTable.Resolve(124678), StringTable.Resolve(124685) },
            { StringTable.Resolve(124694), StringTable.Resolve(124701) },
            { StringTable.Resolve(124710), StringTable.Resolve(124717) },
            { StringTable.Resolve(124726), StringTable.Resolve(124733) },
            { StringTable.Resolve(124742), StringTable.Resolve(124749) },
            { StringTable.Resolve(124758), StringTable.Resolve(124765) },
            { StringTable.Resolve(124774), StringTable.Resolve(124781) },
            { StringTable.Resolve(124790), StringTable.Resolve(124797) },
            { StringTable.Resolve(124806), StringTable.Resolve(124813) },
            { StringTable.Resolve(124822), StringTable.Resolve(124829) },
            { StringTable.Resolve(124838), StringTable.Resolve(124845) },
            { StringTable.Resolve(124854), StringTable.Resolve(124861) },
            { StringTable.Resolve(124870), StringTable.Resolve(124877) },
            { StringTable.Resolve(124886), StringTable.Resolve(124893) },
            { StringTable.Resolve(124902), StringTable.Resolve(124909) },
            { StringTable.Resolve(124918), StringTable.Resolve(124925) },
            { StringTable.Resolve(52785), StringTable.Resolve(124934) },
            { StringTable.Resolve(52792), StringTable.Resolve(124943) },
            { StringTable.Resolve(52841), StringTable.Resolve(124952) },
            { StringTable.Resolve(124961), StringTable.Resolve(124968) },
            { StringTable.Resolve(124977), StringTable.Resolve(124984) },
            { StringTable.Resolve(124993), StringTable.Resolve(125000) },
            { StringTable.Resolve(125009), StringTable.Resolve(125016) },
            { StringTable.Resolve(125025), StringTable.Resolve(125032) },
            { StringTable.Resolve(125041), StringTable.Resolve(125048) },
            { StringTable.Resolve(125057), StringTable.Resolve(125064) },
            { StringTable.Resolve(125073), StringTable.Resolve(125080) },
            { StringTable.Resolve(125089), StringTable.Resolve(125096) },
            { StringTable.Resolve(108157), StringTable.Resolve(125105) },
            { StringTable.Resolve(108164), StringTable.Resolve(125114) },
            { StringTable.Resolve(108171), StringTable.Resolve(125123) },
            { StringTable.Resolve(108178), StringTable.Resolve(125132) },
            { StringTable.Resolve(108185), StringTable.Resolve(125141) },
            { StringTable.Resolve(108192), StringTable.Resolve(125150) },
            { StringTable.Resolve(125159), StringTable.Resolve(125166) },
            { StringTable.Resolve(125175), StringTable.Resolve(125182) },
            { StringTable.Resolve(125191), StringTable.Resolve(125198) },
            { StringTable.Resolve(125207), StringTable.Resolve(125216) },
            { StringTable.Resolve(52771), StringTable.Resolve(125225) },
            { StringTable.Resolve(125234), StringTable.Resolve(125241) },
            { StringTable.Resolve(125250), StringTable.Resolve(125257) },
            { StringTable.Resolve(125266), StringTable.Resolve(125273) },
            { StringTable.Resolve(125282), StringTable.Resolve(125289) },
            { StringTable.Resolve(125298), StringTable.Resolve(125305) },
            { StringTable.Resolve(125314), StringTable.Resolve(125321) },
            { StringTable.Resolve(125330), StringTable.Resolve(125337) },
            { StringTable.Resolve(125346), StringTable.Resolve(125353) },
            { StringTable.Resolve(125362), StringTable.Resolve(125369) },
            { StringTable.Resolve(125378), StringTable.Resolve(125385) },
            { StringTable.Resolve(125394), StringTable.Resolve(125401) },
            { StringTable.Resolve(125410), StringTable.Resolve(125417) },
            { StringTable.Resolve(125426), StringTable.Resolve(125433) },
            { StringTable.Resolve(125442), StringTable.Resolve(125449) },
            { StringTable.Resolve(125458), StringTable.Resolve(125465) },
            { StringTable.Resolve(125474), StringTable.Resolve(125481) },
            { StringTable.Resolve(125490), StringTable.Resolve(125497) },
            { StringTable.Resolve(125506), StringTable.Resolve(125513) },
            { StringTable.Resolve(125522), StringTable.Resolve(125529) },
            { StringTable.Resolve(125538), StringTable.Resolve(125545) },
            { StringTable.Resolve(125554), StringTable.Resolve(125561) },
            { StringTable.Resolve(125570), StringTable.Resolve(125577) },
            { StringTable.Resolve(125586), StringTable.Resolve(125593) },
            { StringTable.Resolve(125602), StringTable.Resolve(125609) },
            { StringTable.Resolve(125618), StringTable.Resolve(125625) },
            { StringTable.Resolve(125634), StringTable.Resolve(125641) },
            { StringTable.Resolve(125650), StringTable.Resolve(125657) },
            { StringTable.Resolve(125666), StringTable.Resolve(125673) },
            { StringTable.Resolve(125682), StringTable.Resolve(125689) },
            { StringTable.Resolve(125698), StringTable.Resolve(125705) },
            { StringTable.Resolve(125714), StringTable.Resolve(125721) },
            { StringTable.Resolve(125730), StringTable.Resolve(125737) },
            { StringTable.Resolve(125746), StringTable.Resolve(125753) },
            { StringTable.Resolve(125762), StringTable.Resolve(125769) },
            { StringTable.Resolve(125778), StringTable.Resolve(125785) },
            { StringTable.Resolve(125794), StringTable.Resolve(125801) },
            { StringTable.Resolve(125810), StringTable.Resolve(125817) },
            { StringTable.Resolve(125826), StringTable.Resolve(125833) },
            { StringTable.Resolve(125842), StringTable.Resolve(125849) },
            { StringTable.Resolve(125858), StringTable.Resolve(125865) },
            { StringTable.Resolve(125874), StringTable.Resolve(125881) },
            { StringTable.Resolve(52813), StringTable.Resolve(125890) },
            { StringTable.Resolve(52820), StringTable.Resolve(125899) },
            { StringTable.Resolve(52848), StringTable.Resolve(125908) },
            { StringTable.Resolve(125917), StringTable.Resolve(125924) },
            { StringTable.Resolve(52827), StringTable.Resolve(125933) },
            { StringTable.Resolve(52834), StringTable.Resolve(125942) },
            { StringTable.Resolve(52855), StringTable.Resolve(125951) },
            { StringTable.Resolve(125960), StringTable.Resolve(125967) },
            { StringTable.Resolve(125976), StringTable.Resolve(125983) },
            { StringTable.Resolve(125992), StringTable.Resolve(125999) },
            { StringTable.Resolve(126008), StringTable.Resolve(126015) },
            { StringTable.Resolve(126024), StringTable.Resolve(126031) },
            { StringTable.Resolve(126040), StringTable.Resolve(126047) },
            { StringTable.Resolve(126056), StringTable.Resolve(126063) },
            { StringTable.Resolve(126072), StringTable.Resolve(126079) },
            { StringTable.Resolve(126088), StringTable.Resolve(126095) },
            { StringTable.Resolve(126104), StringTable.Resolve(126111) },
            { StringTable.Resolve(126120), StringTable.Resolve(126127) },
            { StringTable.Resolve(126136), StringTable.Resolve(126143) },
            { StringTable.Resolve(126152), StringTable.Resolve(126159) },
            { StringTable.Resolve(126168), StringTable.Resolve(126175) },
            { StringTable.Resolve(126184), StringTable.Resolve(126191) },
            { StringTable.Resolve(126200), StringTable.Resolve(124206) },
            { StringTable.Resolve(126207), StringTable.Resolve(126214) }
        };

        /// <summary>
        /// Changes the caller's list in place and returns that same list rather than a copy, so the
        /// argument and the return value are one object afterwards. A caller that still needs the
        /// unmapped strings must copy the list before calling. An empty list comes back unchanged.
        /// A null list throws NullReferenceException at list.Count. A null element makes MapValue
        /// throw partway through, and the elements before it stay already mapped.
        /// </summary>
        internal List<string> MapList(List<string> list)
        {
            // An index loop is used because each slot has to be overwritten. A foreach iteration
            // variable cannot be assigned, and changing a List<T> through its indexer during
            // foreach makes the enumerator throw InvalidOperationException. Count is read on every
            // pass, but mapping never adds or removes elements, so the bound stays fixed.
            for (int i = 0; i < list.Count; i++)
            {
                // Every slot is written back, including those with no entry in the table, which
                // get their own value again. For example, with ["x", "y"] where only "x" is a key,
                // the list becomes [replacement of "x", "y"]. Each element is mapped once in
                // order, and a replacement that happens to be a key is not mapped again.
                list[i] = MapValue(list[i]);
            }
            // Returning the argument lets the call be used inside an expression. It gives no
            // separate result: this is the same list the caller passed in.
            return list;
        }

        /// <summary>
        /// Unknown strings pass through as they are, so the method never fails for a missing key
        /// and a caller cannot tell "not in the table" from "maps to itself" by the result alone. A
        /// null argument throws ArgumentNullException from the dictionary lookup.
        /// </summary>
        internal string MapValue(string txt)
        {
            // The ContainsKey check guards the indexer, which would throw KeyNotFoundException for
            // an absent key. The lookup matches exactly, so " x" or "X" will not find an entry
            // stored as "x".
            if(dict.ContainsKey(txt))
                txt = dict[txt];
            // Returns either the table's replacement string or the very reference that was passed
            // in. Nothing is cached or recorded between calls.
            return txt;
        }
    }
}
