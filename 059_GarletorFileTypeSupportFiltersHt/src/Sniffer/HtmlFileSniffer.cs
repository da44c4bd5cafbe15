/*
 * Reads at most the first 4096 bytes of the file and decides support, encoding and source language
 * from them alone. The bytes are decoded with the encoding of a byte order mark, or as UTF-8, and
 * three patterns run over that text: meta charset, html lang and the HTML markup test. The
 * encoding comes from the BOM first, then from a supported meta charset, and otherwise defaults to
 * UTF-8 without a BOM. The suggested target encoding is Unicode in every case, and an error is
 * reported when no HTML markup is found.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Sniffer
{
    /// <summary>
    /// Accepts a file that holds an HTML document (a doctype, or an html, head or body element).
    /// The encoding comes from the byte order mark (certain), else from the charset of a meta
    /// element (explicit); the source language from the lang attribute of the html element (certain).
    /// </summary>
    internal class HtmlFileSniffer : INativeFileSniffer
    {
        /// <summary>
        /// Markup past this many bytes is not seen, so a page whose doctype or html tag comes later
        /// is rejected.
        /// </summary>
        private const int BytesRead = 4096;
        /// <summary>
        /// The name must be followed by white space or "&gt;", so "&lt;header" does not count as
        /// "&lt;head", and "&lt;htmlx" does not count as "&lt;html".
        /// </summary>
        private static readonly Regex HtmlMarkup = new Regex(@"<(!doctype\s+html|html|head|body)[\s>]", RegexOptions.IgnoreCase);
        /// <summary>
        /// An optional quote before the value is skipped, and the value stops at the first
        /// character that is not a word character, dot, colon or hyphen. For example,
        /// content="text/html; charset=utf-8" yields utf-8.
        /// </summary>
        private static readonly Regex MetaCharset = new Regex(@"<meta\s[^>]*?charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
        private static readonly Regex HtmlLang = new Regex(@"<html\s[^>]*?\blang\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo { SuggestedTargetEncoding = EncodingCategory.Unicode };
            byte[] start;
            using (var stream = File.OpenRead(nativeFilePath))
            {
                // When the file is shorter than 4096 bytes the buffer is as long as the file, so
                // an empty file gives an empty array and no match.
                start = new byte[Math.Min(BytesRead, stream.Length)];
                stream.Read(start, 0, start.Length);
            }

            var bomEncoding = EncodingOfBom(start);
            // Without a BOM the bytes are read as UTF-8. The searched markup is ASCII, so it
            // decodes the same for any ASCII-compatible page.
            var head = (bomEncoding ?? Encoding.UTF8).GetString(start);
            var charset = MetaCharset.Match(head);
            if (bomEncoding != null)
            {
                sniffInfo.DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(bomEncoding), DetectionLevel.Certain);
            }
            else if (charset.Success && new Codepage(charset.Groups[1].Value).IsSupported)
            {
                // Reached only when there is no BOM and the platform supports the named charset.
                // An unknown name falls through to the UTF-8 default.
                sniffInfo.DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(charset.Groups[1].Value), DetectionLevel.Explicit);
            }
            else
            {
                // Defaulted: neither a BOM nor a usable charset was found.
                sniffInfo.DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding(false)), DetectionLevel.Defaulted);
            }

            var lang = HtmlLang.Match(head);
            if (lang.Success)
            {
                // As the XML sniffer takes a language its root element declares: certain, a language without a region as
                // its specific culture.
                var language = new Language(lang.Groups[1].Value);
                if (language.IsValid && language.CultureInfo.IsNeutralCulture)
                {
                    language = new Language(new CultureInfo(language.CultureInfo.KeyboardLayoutId));
                }
                sniffInfo.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(language, DetectionLevel.Certain);
            }

            // Support is decided after encoding and language, so a rejected file still carries
            // both in its result.
            sniffInfo.IsSupported = HtmlMarkup.IsMatch(head);
            if (!sniffInfo.IsSupported)
            {
                messageReporter?.ReportMessage(this, nativeFilePath, ErrorLevel.Error, "The file is not an HTML document.", null);
            }
            return sniffInfo;
        }

        private static Encoding EncodingOfBom(byte[] start)
        {
            // Checked in the order UTF-8, UTF-16 little endian, UTF-16 big endian. The length
            // checks keep a one- or two-byte file from reading past the array.
            if (start.Length >= 3 && start[0] == 0xEF && start[1] == 0xBB && start[2] == 0xBF)
            {
                return new UTF8Encoding(true);
            }
            if (start.Length >= 2 && start[0] == 0xFF && start[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (start.Length >= 2 && start[0] == 0xFE && start[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            // No BOM was found; this includes an empty start or a one-byte start.
            return null;
        }
    }
}
