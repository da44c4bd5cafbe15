/*
 * Decides whether a file belongs to this bilingual file type by reading only as far as it needs
 * with an XmlReader. The root element must be the XLIFF element in the XLIFF namespace and must
 * have a prefix in scope for the program's own namespace; otherwise the SniffInfo is returned as
 * it was created. For a supported file the encoding is reported as UTF-8, and the first DocInfo or
 * File element gives the source and target languages through SetLanguage. Malformed XML is
 * reported as an error through the message reporter instead of being thrown.
 */
using System.Text;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// Supports a file whose root is an XLIFF element that declares the file type's namespace; its languages are those
    /// of the document, its encoding the one the reader finds.
    /// </summary>
    public class GarletorXliffFileSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo();
            try
            {
                // DTDs are prohibited, so a file with one makes the reader throw an XmlException,
                // which the catch below reports; with CheckCharacters off, invalid XML characters
                // are read instead of failing.
                using (var reader = XmlReader.Create(nativeFilePath, new XmlReaderSettings { CheckCharacters = false, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    // LookupPrefix returns null when no prefix is in scope at the root for the
                    // program's namespace, so a plain XLIFF file without that declaration is not
                    // supported.
                    if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != XliffNames.Xliff
                        || reader.NamespaceURI != XliffNames.XliffNamespace || ((IXmlNamespaceResolver)reader).LookupPrefix(XliffNames.GarletorNamespace) == null)
                    {
                        return sniffInfo;
                    }
                    sniffInfo.IsSupported = true;
                    // The encoding is set to UTF-8 whatever encoding the file declares.
                    sniffInfo.DetectedEncoding = new Pair<Codepage, DetectionLevel>(new Codepage(Encoding.UTF8), DetectionLevel.Certain);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && (reader.LocalName == XliffNames.DocInfo || reader.LocalName == XliffNames.File))
                        {
                            SetLanguage(sniffInfo, reader.GetAttribute(XliffNames.SourceLanguage), true);
                            SetLanguage(sniffInfo, reader.GetAttribute(XliffNames.TargetLanguage), false);
                            // Only the first matching element is read, so later File elements do
                            // not change the languages.
                            break;
                        }
                    }
                }
            }
            catch (XmlException exception)
            {
                // An error thrown after IsSupported was set still returns the file as supported,
                // with whatever languages were found by then.
                messageReporter?.ReportMessage(this, StringResources.FileTypeName, ErrorLevel.Error,
                    string.Format(StringResources.NotBilingualDocument, exception.Message), null);
            }
            return sniffInfo;
        }

        private static void SetLanguage(SniffInfo sniffInfo, string code, bool source)
        {
            // A missing or empty attribute leaves that language undetected instead of setting an
            // empty code.
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            var detected = new Pair<Language, DetectionLevel>(new Language(code), DetectionLevel.Certain);
            if (source)
            {
                sniffInfo.DetectedSourceLanguage = detected;
            }
            else
            {
                sniffInfo.DetectedTargetLanguage = detected;
            }
        }
    }
}
