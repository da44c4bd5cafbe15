using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// Takes a Word document whose body has a paragraph with segments between the workbench's marks.
    /// </summary>
    public class BilingualWorkbenchSniffer : INativeFileSniffer
    {
        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            var sniffInfo = new SniffInfo { IsSupported = false };
            if (!File.Exists(nativeFilePath))
            {
                return sniffInfo;
            }
            try
            {
                using (var document = WordprocessingDocument.Open(nativeFilePath, false))
                {
                    var body = document.MainDocumentPart?.Document?.Body;
                    sniffInfo.IsSupported = body != null && body.Descendants<Paragraph>().Any(ParagraphParser.IsTranslatableParagraph);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is InvalidDataException || exception is DocumentFormat.OpenXml.Packaging.OpenXmlPackageException || exception is System.Xml.XmlException)
            {
                sniffInfo.IsSupported = false;
            }
            return sniffInfo;
        }
    }
}
