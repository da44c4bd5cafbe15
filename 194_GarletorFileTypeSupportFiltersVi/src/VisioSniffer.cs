/*
 * Decides whether a native file can be processed as Visio. Sniff stores the path and reporter,
 * then asks Aspose.Diagram to detect the file format. The file is accepted only if the detected
 * type is in a fixed list. Detection exceptions and unlisted types are reported as errors and give
 * an unsupported result. The constructor loads the diagram licence before any detection runs.
 */
using System;
using Aspose.Diagram;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Garletor.FileTypeSupport.Filters.Visio
{
    internal class VisioSniffer : INativeFileSniffer
    {
        public VisioSniffer()
        {
            DiagramLicenser.LoadLicense();
        }

        private INativeTextLocationMessageReporter MessageReporter { get; set; }

        private string FilePath { get; set; }

        public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            // The helper methods read these properties rather than taking parameters. Sniff must
            // set them first, and one instance shouldn't sniff two files at once.
            FilePath = nativeFilePath;
            MessageReporter = messageReporter;

            return new SniffInfo { IsSupported = IsFileSupported() };
        }

        private bool IsFileSupported()
        {
            FileFormatInfo info;
            try
            {
                info = FileFormatUtil.DetectFileFormat(FilePath);
            }
            catch (Exception)
            {
                // Any exception thrown during format detection counts as an invalid file.
                ReportError(ErrorStringResources.InvalidFile);
                return false;
            }
            var valid = ValidateVisioFormat(info);
            if (!valid)
            {
                ReportError(ErrorStringResources.InvalidFileFormat);
                return false;
            }
            
              return true;
            
        }

        static bool ValidateVisioFormat(FileFormatInfo info)
        {
            // Unknown is in this list, so a file that detection cannot classify is still reported
            // as supported.
            return info.FileFormatType == FileFormatType.Visio2010 ||
                info.FileFormatType == FileFormatType.Vdx ||
                info.FileFormatType == FileFormatType.Vsd ||
                info.FileFormatType == FileFormatType.Unknown ||
                info.FileFormatType == FileFormatType.Vsdx ||
                info.FileFormatType == FileFormatType.Vsdm ||
                info.FileFormatType == FileFormatType.Vsx||
                info.FileFormatType == FileFormatType.Vssm ||
                info.FileFormatType == FileFormatType.Vssx;
        }

        private void ReportError(string snifferMessage, string snifferLocation = null)
        {
            // With no reporter, the error is dropped and only the false result signals the
            // failure.
            if (MessageReporter != null)
            {
                MessageReporter.ReportMessage(this, FilePath, ErrorLevel.Error, snifferMessage, snifferLocation);
            }
        }
    }
}
