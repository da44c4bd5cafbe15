using System;
using System.Globalization;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities
{
    /// <summary>
    /// Detects the encoding and the line breaks of text files.
    /// </summary>
    public static class FileEncoding
    {
        private const int SampleSize = 64 * 1024;

        /// <summary>
        /// The encoding of the file: certain from a byte order mark, likely when the content is valid UTF-8 (or pure ASCII),
        /// else <paramref name="suggestedEncoding"/> unless it is UTF-8 (or the system's ANSI codepage) as a guess.
        /// </summary>
        public static Pair<Codepage, DetectionLevel> Detect(string filePath, Encoding suggestedEncoding, out string lineBreakType, out bool hasUtf8Bom)
        {
            byte[] sample;
            bool cutShort;
            using (var stream = File.OpenRead(filePath))
            {
                sample = new byte[(int)Math.Min(SampleSize, stream.Length)];
                var read = 0;
                while (read < sample.Length)
                {
                    var n = stream.Read(sample, read, sample.Length - read);
                    if (n == 0)
                    {
                        break;
                    }
                    read += n;
                }
                cutShort = stream.Length > sample.Length;
            }
            hasUtf8Bom = sample.Length >= 3 && sample[0] == 0xEF && sample[1] == 0xBB && sample[2] == 0xBF;
            var result = DetectFromBytes(sample, suggestedEncoding == null ? null : new Codepage(suggestedEncoding), hasUtf8Bom, cutShort);
            lineBreakType = DetectLineBreak(result.First.Encoding ?? Encoding.UTF8, sample);
            return result;
        }

        public static Pair<Codepage, DetectionLevel> Detect(string filePath, Encoding suggestedEncoding, out string lineBreakType)
        {
            return Detect(filePath, suggestedEncoding, out lineBreakType, out _);
        }

        /// <summary>
        /// The ANSI codepage of the culture (e.g. 1252 for English).
        /// </summary>
        public static int GetDefaultAnsiCodepage(CultureInfo culture)
        {
            return (culture ?? CultureInfo.InvariantCulture).TextInfo.ANSICodePage;
        }

        private static Pair<Codepage, DetectionLevel> DetectFromBytes(byte[] bytes, Codepage suggestedCodepage, bool hasUtf8Bom, bool cutShort)
        {
            if (hasUtf8Bom)
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(true)), DetectionLevel.Certain);
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(Encoding.Unicode), DetectionLevel.Certain);
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(Encoding.BigEndianUnicode), DetectionLevel.Certain);
            }
            if (IsValidUtf8(bytes, cutShort))
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(false)), DetectionLevel.Likely);
            }
            if (suggestedCodepage != null && suggestedCodepage.IsValid && suggestedCodepage.IsSupported && suggestedCodepage.Encoding.CodePage != Encoding.UTF8.CodePage)
            {
                return new Pair<Codepage, DetectionLevel>(suggestedCodepage, DetectionLevel.Guess);
            }
            var ansi = Encoding.GetEncoding(GetDefaultAnsiCodepage(CultureInfo.CurrentCulture));
            return new Pair<Codepage, DetectionLevel>(new Codepage(ansi), DetectionLevel.Guess);
        }

        private static bool IsValidUtf8(byte[] bytes, bool cutShort)
        {
            var i = 0;
            while (i < bytes.Length)
            {
                var b = bytes[i];
                int following;
                if (b < 0x80)
                {
                    following = 0;
                }
                else if ((b & 0xE0) == 0xC0)
                {
                    following = 1;
                }
                else if ((b & 0xF0) == 0xE0)
                {
                    following = 2;
                }
                else if ((b & 0xF8) == 0xF0)
                {
                    following = 3;
                }
                else
                {
                    return false;
                }
                for (var k = 1; k <= following && i + k < bytes.Length; k++)
                {
                    if ((bytes[i + k] & 0xC0) != 0x80)
                    {
                        return false;
                    }
                }
                if (i + following >= bytes.Length)
                {
                    // A character cut off by the end of a sample that was cut short, its bytes there continuation bytes, does not
                    // count against UTF-8; the end of the whole file cuts off none.
                    return cutShort;
                }
                i += following + 1;
            }
            return true;
        }

        /// <summary>
        /// The first line break of the text ("\r\n", "\n" or "\r"), or "\r\n" when it has none.
        /// </summary>
        private static string DetectLineBreak(Encoding encoding, byte[] bytes)
        {
            var text = encoding.GetString(bytes);
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\r')
                {
                    return i + 1 < text.Length && text[i + 1] == '\n' ? "\r\n" : "\r";
                }
                if (text[i] == '\n')
                {
                    return "\n";
                }
            }
            return "\r\n";
        }
    }
}
