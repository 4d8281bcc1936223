/*
 * Supplies fixed strings to the rest of the program through parameterless static accessors, each
 * returning a literal, plus a Decode helper that turns a UTF-8 byte range of the shared
 * EncodedBytes buffer into a string and records it in CachedStrings at a given index. The two
 * static arrays are the only shared state, and Decode needs both assigned before its first call.
 * Some literals carry composite-format slots such as {0}, so callers pass them to string.Format
 * with the matching number of arguments.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Text
{
    /// <summary>
    /// Auto layout lets the runtime arrange instance fields and keeps the type from being marshaled
    /// to unmanaged code by layout; CharSet only affects marshaled string fields.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Holds the UTF-8 bytes of many strings back to back; Decode addresses one string by its
        /// byte offset and byte length, not by character count.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per string index; a slot holds the text Decode last produced for that index and
        /// stays null until then.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Reads count bytes starting at offset, so offset 10 and count 4 reads bytes 10 through
        /// 13, and converts them with the UTF-8 decoder, which replaces malformed sequences with
        /// U+FFFD; an offset or count running past the buffer throws ArgumentOutOfRangeException.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            // The result is stored before returning, overwriting any earlier entry at that index;
            // an index outside the array throws IndexOutOfRangeException after the bytes have
            // already been decoded.
            CachedStrings[index] = text;
            return text;
        }

        /// <summary>
        /// Each accessor returns the same interned literal on every call and reads neither
        /// EncodedBytes nor CachedStrings.
        /// </summary>
        internal static string GetString22() => "#22";
        internal static string GetString23() => "#23";
        internal static string GetString24() => "#24";
        internal static string GetString25() => "#25";
        internal static string GetString26() => "#26";
        internal static string GetString27() => "#27";
        internal static string GetString28() => "";
        internal static string GetString29() => "#29";
        internal static string GetString30() => "#30";
        internal static string GetString31() => "#31";
        internal static string GetString32() => "#32";
        internal static string GetString33() => "#33";
        internal static string GetString34() => "#34";
        internal static string GetString35() => "#35";
        internal static string GetString36() => "#36";
        internal static string GetString37() => "#37";
        internal static string GetString71() => "#71";
        internal static string GetString72() => "#72";
        internal static string GetString73() => "#73";
        internal static string GetString96() => "#96";
        internal static string GetString97() => "#97";
        internal static string GetString98() => "#98";
        /// <summary>
        /// Returns one punctuation character; several accessors further down, such as GetString115
        /// and GetString130, likewise return a single brace.
        /// </summary>
        internal static string GetString99() => "|";
        internal static string GetString105() => "#105";
        internal static string GetString106() => "#106";
        internal static string GetString115() => "{";
        internal static string GetString116() => "#116";
        internal static string GetString117() => "#117";
        internal static string GetString118() => "#118";
        internal static string GetString119() => "#119";
        internal static string GetString120() => "#120";
        internal static string GetString121() => "#121";
        internal static string GetString123() => "#123";
        internal static string GetString124() => "#124";
        internal static string GetString125() => "\"";
        internal static string GetString126() => ":";
        internal static string GetString130() => "{";
        internal static string GetString131() => "#131";
        internal static string GetString132() => "#132";
        internal static string GetString133() => "#133";
        internal static string GetString134() => "#134";
        internal static string GetString135() => "#135";
        internal static string GetString136() => "#136";
        internal static string GetString138() => "#138";
        internal static string GetString139() => "#139";
        internal static string GetString148() => "{";
        internal static string GetString149() => "#149";
        internal static string GetString150() => "#150";
        internal static string GetString151() => "#151";
        internal static string GetString152() => "#152";
        internal static string GetString153() => "#153";
        internal static string GetString154() => "#154";
        internal static string GetString155() => "{";
        internal static string GetString156() => "#156";
        internal static string GetString157() => "#157";
        internal static string GetString158() => "#158";
        internal static string GetString159() => "#159";
        internal static string GetString160() => "#160";
        internal static string GetString161() => "#161";
        internal static string GetString163() => "#163";
        internal static string GetString164() => "#164";
        internal static string GetString175() => "{";
        internal static string GetString176() => "#176";
        internal static string GetString177() => "#177";
        internal static string GetString178() => "#178";
        internal static string GetString179() => "#179";
        internal static string GetString180() => "#180";
        internal static string GetString181() => "#181";
        internal static string GetString183() => "#183";
        internal static string GetString184() => "#184";
        /// <summary>
        /// Contains one format slot: string.Format(GetString189(), 7) gives "#189 7", while passing
        /// no argument throws FormatException.
        /// </summary>
        internal static string GetString189() => "#189 {0}";
        internal static string GetString191() => "#191";
        internal static string GetString192() => "#192";
        internal static string GetString193() => "#193";
        internal static string GetString199() => "#199";
        internal static string GetString200() => "#200";
        internal static string GetString201() => "#201";
        internal static string GetString206() => "#206";
        internal static string GetString207() => "#207";
        internal static string GetString208() => "#208";
        internal static string GetString209() => "#209";
        internal static string GetString210() => "#210";
        internal static string GetString217() => "#217";
        /// <summary>
        /// Three slots filled in order: string.Format(GetString220(), "a", "b", "c") yields "#220 a
        /// b c"; fewer than three arguments throws FormatException.
        /// </summary>
        internal static string GetString220() => "#220 {0} {1} {2}";
        internal static string GetString221() => "#221";
        internal static string GetString222() => "#222";
        internal static string GetString223() => "#223";
        internal static string GetString224() => "#224";
        internal static string GetString226() => "#226";
        internal static string GetString227() => "#227";
        internal static string GetString231() => "#231";
        internal static string GetString243() => "#243";
        internal static string GetString244() => "#244";
        internal static string GetString245() => "#245";
        internal static string GetString246() => "#246";
        /// <summary>
        /// Two slots; extra arguments to string.Format are ignored, so supplying three gives the
        /// same text as supplying only the first two.
        /// </summary>
        internal static string GetString255() => "#255 {0} {1}";
        internal static string GetString256() => "#256";
        internal static string GetString269() => "#269 {0}";
        internal static string GetString270() => "#270 {0} {1} {2}";
        internal static string GetString271() => "#271";
        internal static string GetString272() => "#272";
        internal static string GetString273() => "#273";
        internal static string GetString274() => "#274";
        internal static string GetString275() => "#275";
        internal static string GetString276() => "#276";
        internal static string GetString277() => "#277";
        /// <summary>
        /// Two slots, like GetString255 and GetString280; each argument is formatted under the
        /// current culture when no provider is given.
        /// </summary>
        internal static string GetString278() => "#278 {0} {1}";
        internal static string GetString279() => "#279";
        internal static string GetString280() => "#280 {0} {1}";
        internal static string GetString281() => "#281";
        internal static string GetString282() => "#282";
        internal static string GetString283() => "#283";
        internal static string GetString284() => "#284";
        internal static string GetString285() => "#285";
        internal static string GetString286() => "#286";
        internal static string GetString287() => "#287";
        internal static string GetString288() => "#288";
        internal static string GetString289() => "#289";
        internal static string GetString290() => "#290";
        internal static string GetString291() => "#291";
        internal static string GetString292() => "#292";
        /// <summary>
        /// Returns its literal unchanged like the accessors above, leaving any formatting or
        /// joining to the caller.
        /// </summary>
        internal static string GetString293() => "#293";
    }
}
