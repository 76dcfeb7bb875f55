using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TreadReader.Helpers
{
    public static class FileHelpers
    {
        /// <summary>
        /// Saves string to file as UTF-8, acquires a write lock (readers allowed).
        /// </summary>
        public static void SaveToFile(this string text, string path, FileMode mode = FileMode.Create)
        {
            // The string is encoded in one piece, then written through the byte[] overload, so the
            // same mode and share rules apply.
            Encoding.UTF8.GetBytes(text).SaveToFile(path, mode);
        }

        /// <summary>
        /// Saves string[] to file as UTF-8, acquires a write lock (readers allowed).
        /// </summary>
        public static void SaveToFile(this string[] texts, string path, FileMode mode = FileMode.Create)
        {
            // The default FileMode.Create replaces the whole file. FileMode.OpenOrCreate does not
            // truncate: writing a shorter text over an existing file leaves the old tail in place.
            using (FileStream fs = new FileStream(path, mode, FileAccess.Write, FileShare.Read))
            {
                // Items are written back to back with no separator, so ["a","b"] ends up as "ab".
                // Callers must add their own line endings.
                foreach (var text in texts)
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    fs.Write(bytes, 0, bytes.Length);
                }

                fs.Dispose();
            }
        }

        /// <summary>
        /// Saves byte[] to file, acquires a write lock (readers allowed).
        /// </summary>
        public static void SaveToFile(this byte[] text, string path, FileMode mode = FileMode.Create)
        {
            using (FileStream fs = new FileStream(path, mode, FileAccess.Write, FileShare.Read))
            {
                fs.Write(text, 0, text.Length);
                fs.Dispose();
            }
        }

        /// <summary>
        /// Reads file from path to string. No locks acquired to allow other processes to write to the file.
        /// Returns an empty string if file cannot be found.
        /// </summary>
        /// <param name="path">filepath</param>
        public static string ReadFileToString(this string path)
        {
            try
            {
#pragma warning disable CA2000 //Disposed
                // Sharing Write and Delete lets another process keep writing while this reads, so
                // the text may end partway through a write.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
#pragma warning restore
            }
            catch (FileNotFoundException)
            {
                // Only a missing file maps to an empty string; a missing directory or a denied
                // access still throws.
                return string.Empty;
            }
        }
        /// <summary>
        /// Reads file from path to lines. No locks acquired to allow other processes to write to the file.
        /// Throws an exception if file cannot be found.
        /// </summary>
        /// <param name="path">filepath</param>
        public static string[] ReadFileToLines(this string path)
        {
#pragma warning disable CA2000 //Disposed
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
            using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
            {
                List<string> str = new List<string>();
                // A failure partway through is swallowed, and the lines read so far are returned.
                try
                {
                    while (!sr.EndOfStream)
                    {
                        str.Add(sr.ReadLine());
                    }
                }
                catch
                {
                }
                return str.ToArray();
            }
#pragma warning restore
        }

        public static byte[] ByteArrayFromFile(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
            {
                byte[] bytes = new byte[fs.Length];
                // A single Read call is trusted to fill the whole buffer; the result is used as
                // is.
                fs.Read(bytes, 0, (int)fs.Length);
                return bytes;
            }
        }

        public static string TextFromFile(string file)
        {
#pragma warning disable CA2000 //Disposed
            using (TextReader tr = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete), Encoding.UTF8))
            {
                return tr.ReadToEnd();
            }
#pragma warning restore
        }

        /// <summary>
        /// Strips APPn (EXIF) segments from a JPEG stream.
        /// </summary>
        public static Stream RemoveJpgExif(Stream inStream)
        {
            // The caller owns the returned stream, which starts at position 0.
            Stream outStream = new MemoryStream();

            int iByte;
            var start = new byte[2];
            // ReadByte returns -1 at the end of the stream, which casts to 0xFF, so a short input
            // can look like a marker byte.
            start[0] = (byte)inStream.ReadByte();
            start[1] = (byte)inStream.ReadByte();

            //JPEG start-of-image marker
            if (start[0] == 0xFF && start[1] == 0xD8)
            {
                var markBytes = new byte[2];

                markBytes[0] = (byte)inStream.ReadByte();
                markBytes[1] = (byte)inStream.ReadByte();

                // APP0 to APP15 markers are 0xFFE0 to 0xFFEF. Only the run of them right after SOI
                // is skipped; the first other marker stops the loop.
                while (markBytes[0] == 0xFF && (markBytes[1] >= 0xE0 && markBytes[1] <= 0xEF))
                {
                    // The segment length is big-endian and counts its own two bytes, so the loop
                    // below skips length - 2 payload bytes. For example, a length of 0x0010 skips
                    // 14 bytes.
                    int exifLength = inStream.ReadByte();
                    exifLength <<= 8;
                    exifLength |= inStream.ReadByte();

                    //Can be used to extract data from exif if needed
                    for (int i = 0; i < exifLength - 2; i++)
                    {
                        inStream.ReadByte();
                    }

                    markBytes[0] = (byte)inStream.ReadByte();
                    markBytes[1] = (byte)inStream.ReadByte();
                }
                // Steps back over the first non-APPn marker so it is copied. This needs a seekable
                // stream.
                inStream.Position -= 2; //last read skip
            }
            // SOI is always written, even when the input did not start with it; in that case the
            // first two input bytes are dropped.
            outStream.WriteByte(0xFF);
            outStream.WriteByte(0xD8);
            byte[] buffer = new byte[4096];

            while ((iByte = inStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                outStream.Write(buffer, 0, iByte);
            }
            outStream.Position = 0;
            return outStream;
        }
    }
}
