using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    /// <summary>
    /// Provides encoding for this Xml file type filter, based on the file properties.
    /// </summary>
    public class EncodingProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EncodingProvider"/> class.
        /// </summary>
        public EncodingProvider()
        {
            // needed for .net core 3.0 upwards
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Gets the source encoding of input file.
        /// </summary>
        /// <param name="fileProperties">The file properties.</param>
        /// <returns>The source file's encoding.</returns>
        public Encoding GetSourceEncoding(IFileProperties fileProperties)
        {
            Encoding encoding = EncodingConstants.DefaultEncoding;

            Pair<Codepage, DetectionLevel> detectedEncoding = fileProperties.FileConversionProperties.FileSnifferInfo.DetectedEncoding;

            if (detectedEncoding != null)
            {
                Codepage codepage = detectedEncoding.First;

                // A detected but unsupported code page is treated the same as no detection and
                // falls back to the default.
                if (!codepage.IsValidAndSupported())
                {
                    return encoding;
                }

                return codepage.Encoding;
            }

            return encoding;
        }

        /// <summary>
        /// Gets the target encoding that should be used for output file.
        /// </summary>
        /// <param name="outputFileProperties">The output file properties.</param>
        /// <param name="fileProperties">The file properties.</param>
        /// <param name="xmlWriterSettings">The xmlWriter settings.</param>
        /// <returns>The encoding to use for output file.</returns>
        public Encoding GetTargetEncoding(INativeOutputFileProperties outputFileProperties, IPersistentFileConversionProperties fileProperties, XmlWriterSettings xmlWriterSettings)
        {
            Encoding encoding;

            Codepage outputFilePropertiesEncodingCodepage = outputFileProperties.Encoding;

            // An explicitly requested, supported encoding takes precedence over anything derived
            // from the original file.
            if (outputFilePropertiesEncodingCodepage.IsValidAndSupported())
            {
                encoding = outputFilePropertiesEncodingCodepage.Encoding;
            }
            else
            {
                encoding = DetermineTargetEncoding(fileProperties);
            }

            // Any UTF-8 result, whether requested or derived, is replaced by a fresh UTF8Encoding,
            // so only the byte-order mark setting decides whether output gets a preamble.
            if (encoding.IsUtf8())
            {
                return AdjustEncodingForUtf8Bom(fileProperties, xmlWriterSettings);
            }

            return encoding;
        }

        private Encoding AdjustEncodingForUtf8Bom(IPersistentFileConversionProperties fileProperties, XmlWriterSettings xmlWriterSettings)
        {
            // Matching is exact and case-sensitive, so an unset or unrecognised setting value
            // falls through to the default and writes a byte-order mark.
            switch (xmlWriterSettings.WriteUtf8Bom)
            {
                case "Preserve":
                    // The metadata is compared with the string "True". A missing or differently
                    // cased value counts as no byte-order mark in the source.
                    var hasUtf8Bom = fileProperties.FileSnifferInfo.GetMetaData("HasUtf8Bom") == bool.TrueString;

                    if (hasUtf8Bom)
                    {
                        return Utf8EncodingWithBom();
                    }
                    else
                    {
                        return Utf8EncodingWithoutBom();
                    }

                case "AddIfMissing":
                    return Utf8EncodingWithBom();

                case "RemoveIfPresent":
                    return Utf8EncodingWithoutBom();

                default:
                    return Utf8EncodingWithBom();
            }
        }

        /// <summary>
        /// Determines the target encoding for this file, based on the
        /// provided file properties object.
        /// </summary>
        /// <param name="fileProperties">The file properties.</param>
        /// <returns>The target encoding to use for output.</returns>
        public Encoding DetermineTargetEncoding(IPersistentFileConversionProperties fileProperties)
        {
            Codepage originalEncoding = fileProperties.OriginalEncoding;

            bool initializedFromFile = originalEncoding.IsValidAndSupported();

            if (initializedFromFile)
            {
                // A valid non-Unicode original is not kept. Output switches to the target
                // culture's ANSI code page instead.
                if (!IsUnicode(originalEncoding))
                {
                    return GetEncodingBasedOnTargetLanguage(fileProperties);
                }
                else
                {
                    // If the source file encoding is unicode, we write that encoding to the output file
                    return originalEncoding.Encoding;
                }
            }

            return GetEncodingBasedOnTargetLanguage(fileProperties);
        }

        private Encoding GetEncodingBasedOnTargetLanguage(IPersistentFileConversionProperties fileProperties)
        {
            // This depends on the target language having a culture whose ANSI code page is
            // registered with Encoding.
            return Encoding.GetEncoding(fileProperties.TargetLanguage.CultureInfo.TextInfo.ANSICodePage);
        }

        private bool IsUnicode(Codepage codepage)
        {
            var codePage = codepage.Encoding.CodePage;

            // These are the UTF-16 and UTF-32 code pages in both byte orders, plus UTF-7 and
            // UTF-8. Only these count as Unicode originals worth keeping.
            switch (codePage)
            {
                case 1200:
                case 1201:
                case 12000:
                case 12001:
                case 65000:
                case 65001:
                    return true;

                default:
                    return false;
            }
        }

        private Encoding Utf8EncodingWithBom()
        {
            return new UTF8Encoding(true);
        }

        private Encoding Utf8EncodingWithoutBom()
        {
            return new UTF8Encoding(false);
        }
    }
}
