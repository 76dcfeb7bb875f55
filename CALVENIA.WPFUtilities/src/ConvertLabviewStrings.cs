/*
 * Converts byte-per-char strings that begin with a UTF-16 little-endian byte order mark into .NET
 * strings, and formats strings as spaced hex bytes behind such a mark.
 */
using System;
using System.Text;

namespace CALVENIA.WPFUtilities
{
    public static class ConvertLabviewStrings
    {
        public static string ToString(string str, bool force = false)
        {
            int index = 0;
            if (str == "")
            {
                return "";
            }

            var bytes = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            // Checks the low bytes of the first two chars for U+00FF and U+00FE; for example chars
            // U+00FF U+00FE U+0041 U+0000 give bytes ff 00 fe 00 41 00 00 00, index 4 skips the
            // mark, and the loop keeps 41 00, which decodes to "A".
            if (bytes.Length > 2 && bytes[0] == 0xff && bytes[2] == 0xfe)
            {
                index = 4;
            }
            else if (!force)
            {
                // Without the mark the input comes back unchanged unless force is set, which
                // converts from index 0.
                return str;
            }

            var newBytesArray = new byte[(bytes.Length - index) / 2];
            int newIndex = 0;
            for (int bIndex = index; bIndex < bytes.Length; bIndex += 2)
            {
                newBytesArray[newIndex++] = bytes[bIndex];
            }

            return Encoding.Unicode.GetString(newBytesArray);
        }

        public static string StringToHex(string s)
        {
            if (s == "") return "";
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            string r = "ff fe ";
            for (int i = 0; i < s.Length * 2; i++)
            {
                r += bytes[i].ToString("x") + " ";
            }
            return r;
        }


        public static void HexDump(byte[] utf8Bytes)
        {
            var s = "";
            foreach (var b in utf8Bytes)
            {
                s = s + " " + b.ToString("x");
            }
        }

        public static void HexDump(string s)
        {

        }
    }
}
