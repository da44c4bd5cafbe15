/*
 * Holds the shared encoding values for the PO filter: UTF-8 as the default encoding, the US-ASCII
 * name, and Windows code page numbers for the UTF-7, UTF-8, UTF-16 and UTF-32 encodings.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.PO.Constans
{
    public static class EncodingConstants
    {
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;

        public const string UsAscii = "US-ASCII";
        
        public const int Utf16CodePage = 1200;
        public const int Utf16BigEndianCodePage = 1201;
        public const int Utf32BigEndianCodePage = 12001;
        public const int Utf32CodePage = 12000;
        public const int Utf7CodePage = 65000;
        public const int Utf8CodePage = 65001;
    }
}
