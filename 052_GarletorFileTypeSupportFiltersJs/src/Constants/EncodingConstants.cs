/*
 * Shared encoding identifiers: the US-ASCII name, numeric code pages for the UTF-16, UTF-32, UTF-7
 * and UTF-8 variants, and UTF-8 as the default Encoding.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Json.Constants
{
    public static class EncodingConstants
    {
        public const string UsAscii = "US-ASCII";
        public const int Utf16CodePage = 1200;
        public const int Utf16BigEndianCodePage = 1201;
        public const int Utf32BigEndianCodePage = 12001;
        public const int Utf32CodePage = 12000;
        public const int Utf7CodePage = 65000;
        public const int Utf8CodePage = 65001;

        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
    }
}
