using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Yaml.Resources;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.IO;
using System.Text;
using YamlDotNet.Core;

namespace Garletor.FileTypeSupport.Filters.Yaml
{
    /// <summary>
    /// Detects encoding, line breaks and BOM, stores them as sniffer metadata for the writer, and
    /// checks that the file scans as YAML.
    /// </summary>
    internal class YamlSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();

            Encoding suggestedEncoding = GetSuggestedEncoding(suggestedSourceLanguage, suggestedCodepage);
            sniffInfo.DetectedEncoding = FileEncoding.Detect(nativeFilePath, suggestedEncoding, out string lineBreakTypeString, out bool hasUtf8Bom);

            //If only 8-bit ASCII is detected we default back to UTF8 to avoid possible issues
            //with UTF8 files being misinterpreted as something else
            if (sniffInfo.DetectedEncoding?.First.Equals(new Codepage(Encoding.ASCII)) == true)
            {
                sniffInfo.DetectedEncoding.First = new Codepage(Encoding.UTF8);
                hasUtf8Bom = false;
            }

            // Stored for YamlWriter; when detection yields no line break, CRLF is assumed.
            sniffInfo.SetMetaData("LineBreakType", lineBreakTypeString ?? "\r\n");
            // Stored as "True"/"False" text because YamlWriter reads it back with bool.Parse.
            sniffInfo.SetMetaData("HasUtf8Bom", hasUtf8Bom.ToString());

            sniffInfo.IsSupported = IsFileSupported(nativeFilePath, sniffInfo.DetectedEncoding?.First, messageReporter);

            return sniffInfo;
        }

        private Encoding GetSuggestedEncoding(Language suggestedSourceLanguage, Codepage suggestedCodepage)
        {
            // If the suggested encoding is already known, let's use it
            if (suggestedCodepage != null)
                return suggestedCodepage.Encoding;

            // If the input language is known, we can use the default ANSI codepage
            // for encoding detection; it plays no role when the file is UTF-8
            if (suggestedSourceLanguage?.CultureInfo != null)
            {
                int codepage = FileEncoding.GetDefaultAnsiCodepage(suggestedSourceLanguage.CultureInfo);
                if (codepage != 0)
                    return Encoding.GetEncoding(codepage);
            }

            return null; // Let the system use its default encoding
        }

        private bool IsFileSupported(string inputFilePath, Codepage codepage, INativeTextLocationMessageReporter messageReporter)
        {
            // Without a detected encoding, the StreamReader default is UTF-8 with BOM detection.
            using (StreamReader streamReader = (codepage == null || codepage.Encoding == null) ? new StreamReader(inputFilePath) : new StreamReader(inputFilePath, codepage.Encoding))
            {
                try
                {
                    // Only the first 1000 tokens are scanned, which bounds sniffing time on large
                    // files; a syntax error later in the file is not caught here.
                    int countObjectsToLookAt = 1000;
                    var lexer = new Scanner(streamReader, skipComments: false);
                    while (lexer.MoveNext() && countObjectsToLookAt > 0)
                        countObjectsToLookAt--;
                    return true;
                }
                catch (Exception e)
                {
                    var errorMessage = string.Format(StringResources.InvalidYamlMessageFormat, e.Message);
                    messageReporter.ReportMessage(this, null, ErrorLevel.Error, errorMessage, null);
                    return false;
                }
            }
        }
    }
}
