using System.Runtime.InteropServices;
using System.Text;

namespace Text2
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedBytes;
        internal static string[] CachedStrings;

        private static string Decode(int index, int offset, int count)
        {
            // Decodes count bytes from offset as UTF-8 and stores the result at index, so later
            // reads can use the cached string.
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            CachedStrings[index] = text;
            return text;
        }
    }
}
