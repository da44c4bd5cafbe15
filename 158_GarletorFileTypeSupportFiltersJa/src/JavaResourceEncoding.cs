using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// The encoding of a Java resource file: the one its byte-order mark names; else UTF-8 where its
    /// bytes are UTF-8 holding more than ASCII; else ISO-8859-1, the encoding Java reads them in.
    /// </summary>
    internal static class JavaResourceEncoding
    {
        /// <summary>
        /// The sniffer's note that the file starts with a UTF-8 byte-order mark.
        /// </summary>
        internal const string HasUtf8BomKey = "HasUtf8Bom";

        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public static Pair<Codepage, DetectionLevel> Detect(byte[] content, out bool hasUtf8Bom)
        {
            hasUtf8Bom = content.Length >= 3 && content[0] == 0xEF && content[1] == 0xBB && content[2] == 0xBF;
            if (hasUtf8Bom)
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(true)), DetectionLevel.Certain);
            }

            if (content.Length >= 2 && ((content[0] == 0xFF && content[1] == 0xFE) || (content[0] == 0xFE && content[1] == 0xFF)))
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(content[0] == 0xFF ? Encoding.Unicode : Encoding.BigEndianUnicode), DetectionLevel.Certain);
            }

            bool beyondAscii = false;
            foreach (byte value in content)
            {
                if (value > 0x7F)
                {
                    beyondAscii = true;
                    break;
                }
            }

            if (beyondAscii && IsUtf8(content))
            {
                return new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(false)), DetectionLevel.Likely);
            }

            return new Pair<Codepage, DetectionLevel>(new Codepage(Latin1), DetectionLevel.Defaulted);
        }

        /// <summary>
        /// The encoding the file was found in, ISO-8859-1 when none was.
        /// </summary>
        public static Encoding SourceEncoding(IPersistentFileConversionProperties properties)
        {
            var codepage = properties.OriginalEncoding;
            return codepage != null && codepage.IsSupported ? codepage.Encoding : Latin1;
        }

        private static bool IsUtf8(byte[] content)
        {
            try
            {
                new UTF8Encoding(false, true).GetString(content);
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }
    }
}
