/*
 * Chooses the encoding for writing target files and detects whether a source file starts with a
 * Unicode byte order mark. The target encoding falls back from the output file's code page to the
 * source file's original code page, and then to EncodingConstants.DefaultEncoding.
 * GetEncodingForSetting rebuilds a Unicode encoding with or without a BOM. IsUtfBomPresent is the
 * only instance member; it reads the file through the injected IFileService.
 */
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Json.Constants;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    public class EncodingHelper
    {
        private readonly IFileService _fileService;
        public EncodingHelper(IFileService fileService)
        {
            _fileService = fileService;
        }

        public static Encoding GetTargetEncoding(INativeOutputFileProperties outputFileProperties, IPersistentFileConversionProperties fileProperties)
        {
            Encoding encoding;
            var outPutEncoding = outputFileProperties.Encoding;
            if (outPutEncoding.IsValidAndSupported())
            {
                encoding = outPutEncoding.Encoding;
            }
            else
            {
                encoding = DetermineTargetEncoding(fileProperties);
            }
            return encoding;
        }

        public static Encoding DetermineTargetEncoding(IPersistentFileConversionProperties fileProperties)
        {
            var originalEncoding = fileProperties.OriginalEncoding;
            if (originalEncoding.IsValidAndSupported())
            {
                return originalEncoding.Encoding;
            }
            return EncodingConstants.DefaultEncoding;
        }

        public static bool IsUTFEncoding(Encoding originalEncoding)
        {
            // Code page 1201 is big-endian UTF-16 and 12001 is big-endian UTF-32; the other three
            // are the framework's built-in UTF-8, little-endian UTF-16 and little-endian UTF-32
            // instances.
            return Equals(originalEncoding, Encoding.UTF8)
                   || Equals(originalEncoding, Encoding.Unicode)
                   || Equals(originalEncoding, Encoding.UTF32)
                   || Equals(originalEncoding, Encoding.GetEncoding(1201))
                   || Equals(originalEncoding, Encoding.GetEncoding(12001));
        }

        public static Encoding GetEncodingForSetting(Encoding encoding, bool writeBom)
        {
            // Only the five Unicode code pages honour writeBom; any other code page, for example
            // 1252, falls through to UTF-8 without a BOM.
            switch (encoding.CodePage)
            {
                case 65001:
                    return new UTF8Encoding(writeBom);
                case 1200:
                    // The first constructor argument selects big-endian, so 1200 is little-endian
                    // and 1201 big-endian; the UTF-32 cases 12000 and 12001 follow the same
                    // pattern.
                    return new UnicodeEncoding(false, writeBom);
                case 1201:
                    return new UnicodeEncoding(true, writeBom);
                case 12000:
                    return new UTF32Encoding(false, writeBom);
                case 12001:
                    return new UTF32Encoding(true, writeBom);
                default:
                    return new UTF8Encoding(false);
            }
        }

        public bool IsUtfBomPresent(string sourceFilePath)
        {
            //If there is not a source file , just return that there is no BOM
            if (string.IsNullOrEmpty(sourceFilePath))
            {
                return false;
            }

            //Only the first 4 bytes are needed to detect a BOM
            byte[] bom;
            int bufferSize ;

            using (var file = _fileService.Open(sourceFilePath ))
            {
                // Length is only available on seekable streams, so a non-seekable stream is
                // reported as having no BOM.
                if (!file.CanSeek) 
                {
                    return false;
                }

                var length = file.Length >= 4 ? 4 : (int)file.Length;
                bom = new byte[length];
                // bufferSize keeps the number of bytes actually read, which can be less than the
                // array length; the checks below compare against it, so a short file never matches
                // a longer mark.
                bufferSize = file.Read(bom, 0, length);
            }
            
            return IsUtfWithBom(bom,bufferSize);
        }

        private static bool IsUtfWithBom(byte[] bom, int bufferSize)
        {
            // UTF-16 LE is tested before UTF-32 LE and also matches FF FE 00 00, but only a yes or
            // no is returned, so the order does not change the result.
            return IsUtf8WithBom(bom, bufferSize) || 
                   IsUtf16LeWithBom(bom, bufferSize) || 
                   IsUtf16BeWithBom(bom, bufferSize) || 
                   IsUtf32LeWithBom(bom, bufferSize) || 
                   IsUtf32BeWithBom(bom, bufferSize);
        }

        private static bool IsUtf8WithBom(byte[] bom, int bufferSize)
        {
            return (bufferSize >= 3) && (bom[0] == 0xef) && (bom[1] == 0xbb) && (bom[2] == 0xbf);
        }

        private static bool IsUtf16LeWithBom(byte[] bom, int bufferSize)
        {
            return (bufferSize >= 2) && (bom[0] == 0xff) && (bom[1] == 0xfe);
        }

        private static bool IsUtf16BeWithBom(byte[] bom, int bufferSize)
        {
            return (bufferSize >= 2) && (bom[0] == 0xfe) && (bom[1] == 0xff);
        }

        private static bool IsUtf32LeWithBom(byte[] bom, int bufferSize)
        {
            return (bufferSize >= 4) && (bom[0] == 0xff) && (bom[1] == 0xfe) && (bom[2] == 0x00) && (bom[3] == 0x00);
        }

        private static bool IsUtf32BeWithBom(byte[] bom, int bufferSize)
        {
            return (bufferSize >= 4) && (bom[0] == 0x00) && (bom[1] == 0x00) && (bom[2] == 0xfe) && (bom[3] == 0xff);
        }

    }
}
