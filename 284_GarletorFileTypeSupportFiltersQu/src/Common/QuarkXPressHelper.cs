using Garletor.Core.Globalization;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Common
{
    public static class QuarkXPressHelper
    {
        /// <summary>
        /// Removes a specific tag following a start position from a specified content
        /// by using a replacement logic delegate
        /// </summary>
        /// <param name="content">Source content</param>
        /// <param name="startPos">Start position to look for tag</param>
        /// <param name="criteria">Replacement logic delegate</param>
        /// <returns>New content after tag is removed</returns>
        public static string RemoveTagFromContent(string content, int startPos, Func<char, bool> criteria)
        {
            // Returned unchanged when no character at startPos satisfies the criteria.
            string result = content;
            int i = startPos;

            // Scans forward while the criteria holds; i stops at the first failing character or at
            // the end of content.
            for (; i < content.Length && criteria(content[i]); i++)
            {
            }

            if (i > startPos)
            {
                // The cut starts at startPos - 1, so the character just before startPos (typically
                // the tag's opening delimiter) is removed too. startPos must therefore be at least
                // 1 whenever a character matches. Example: "a<B>c" with startPos 2 and criteria
                // "is B or >" gives "ac".
                result = content.Substring(0, startPos - 1)
                    + content.Substring(i, content.Length - i);
            }

            return result;
        }

        /// <summary>
        /// Detects QuarkXPress version and character encoding used for
        /// a QuarkXPress tagged text file.
        /// </summary>
        /// <param name="inputFilePath">Absolute path of input text file</param>
        /// <param name="regVersion">Regular expression is initialized externally to optimize performance</param>
        /// <returns>Codepage object if detected, null otherwise</returns>
        public static Codepage DetectVersionAndEncodingFromHeader(
            string inputFilePath,
            Regex regVersion)
        {
            // Overload for callers that only need the codepage and not the header line.
            string versionInfo;
            return DetectVersionAndEncodingFromHeader(inputFilePath, regVersion, out versionInfo);
        }

        /// <summary>
        /// Detects QuarkXPress version and character encoding used for
        /// a QuarkXPress tagged text file.
        /// </summary>
        /// <param name="filePath">Absolute path of input text file</param>
        /// <param name="regVersion">Regular expression is initialized externally to optimize performance</param>
        /// <param name="versionInfo">The header of the file</param>
        /// <returns>Codepage object if detected, null otherwise</returns>
        public static Codepage DetectVersionAndEncodingFromHeader(
            string filePath,
            Regex regVersion,
            out string versionInfo)
        {
            Codepage codepage;
            using (var reader = new StreamReader(filePath))
            {
                // The version header may be on the first or second line; only when the first line
                // fails regVersion is one more line read. A null first line (empty file) is passed
                // on as null.
                versionInfo = reader.ReadLine();
                if (versionInfo != null && !regVersion.IsMatch(versionInfo))
                {
                    versionInfo = reader.ReadLine();
                }

                codepage = DetectEncodingFromVersionInfo(versionInfo);
            }

            if (codepage != null)
            {
                // 12000 is UTF-32 little-endian; Encoding.Unicode is UTF-16 little-endian. For
                // these the header only says "Unicode", so the byte-order mark decides the exact
                // form and byte order.
                if (codepage.Encoding.CodePage == 12000
                    || codepage.Encoding.CodePage == Encoding.Unicode.CodePage)
                {
                    // auto-detect UTF encoding, assuming the version match UTF-16
                    Encoding detectedEncoding = DetectEncoding(filePath);
                    // Without a recognised byte-order mark, the encoding derived from the header
                    // is kept.
                    if (detectedEncoding != null)
                    {
                        codepage.Encoding = detectedEncoding;
                    }
                }
            }
            return codepage;
        }

        /// <summary>
        /// Detects character encoding from QuarkXPress version header
        /// </summary>
        /// <param name="versionInfo">Header content</param>
        /// <returns>Codepage object if detected, null otherwise</returns>
        public static Codepage DetectEncodingFromVersionInfo(string versionInfo)
        {
            Codepage codepage = null;

            // Matches headers such as "<v8.00><e9>": version is one or two digits, a dot and two
            // digits; the encoding group captures "e" followed by the number, which is the lookup
            // key.
            var regVersion = new Regex("(?<version><v\\d\\d?\\x2e\\d\\d>)<(?<encoding>e\\d+)>");
            if (versionInfo != null)
            {
                var match = regVersion.Match(versionInfo);
                if (match.Groups["encoding"] != null)
                {
                    string codeName;
                    QuarkConstants.Encodings.TryGetValue(match.Groups["encoding"].Value, out codeName);
                    // Unknown encoding keys leave codeName null, so the method returns null rather
                    // than throwing.
                    if (codeName != null)
                    {
                        codepage = new Codepage(codeName);
                    }
                }
            }

            return codepage;
        }

        /// <summary>
        /// Sorts out those sub-segments that might exist in place holder tag
        /// to ensure they will be picked up correctly with the new API in readers
        /// </summary>
        /// <param name="offset">The offset of the sub-segment, in Unicode codepoints.</param>
        /// <param name="length">The length of the sub-segment, in Unicode codepoints.</param>
        /// <param name="props">Properties of place holder</param>
        /// <param name="propertiesFactory">Factory to create sub-segment properties</param>
        public static void AddLocalizableString(
            int offset, 
            int length, 
            ref IPlaceholderTagProperties props, 
            IPropertiesFactory propertiesFactory)
        {
            // Zero-length or negative ranges add no sub-segment. Offset and length are in Unicode
            // codepoints, not UTF-16 chars.
            if (length > 0)
            {
                ISubSegmentProperties subSegmentProperties = propertiesFactory
                            .CreateSubSegmentProperties(offset, length);
                props.AddSubSegment(subSegmentProperties);
            }
        }

        /// <summary>
        /// Detect Encoding Encoding
        /// </summary>
        /// <param name="inputFile">Input File</param>
        /// <returns>Detected Encoding</returns>
        private static Encoding DetectEncoding(string inputFile)
        {
            Encoding detectedEncoding = null;
            // Unread bytes stay zero when the file is shorter than five bytes, so short files fall
            // through every check and yield null.
            byte[] bom = new byte[5];

            // Read the BOM
            using (var file = new FileStream(inputFile, FileMode.Open, FileAccess.Read))
            {
                // Only the first four bytes are compared below.
                file.Read(bom, 0, 5);
            }

            // UTF-32 big-endian mark 00 00 FE FF.
            if (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xfe && bom[3] == 0xff)
            {
                detectedEncoding = Encoding.GetEncoding(12001);
            }
            else if (bom[0] == 0xff && bom[1] == 0xfe && bom[2] == 0x00 && bom[3] == 0x00)
            {
                detectedEncoding = Encoding.GetEncoding(12000);
            }
            else if (bom[0] == 0xff && bom[1] == 0xfe)
            {
                // UTF-16 little-endian mark FF FE.
                detectedEncoding = Encoding.GetEncoding(1200);
            }
            else if (bom[0] == 0xfe && bom[1] == 0xff)
            {
                // UTF-16 big-endian mark FE FF.
                detectedEncoding = Encoding.GetEncoding(1201);
            }
            return detectedEncoding;
        }
    }
}
