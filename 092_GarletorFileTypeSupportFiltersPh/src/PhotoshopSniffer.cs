/*
 * Decides whether a file can be handled by loading it with Aspose.PSD and accepting it only when
 * the detected format is PSD. The constructor loads the PSD license before any image is loaded.
 * Sniff stores the path and the reporter in properties that IsFileSupported and ReportError read,
 * so those helpers depend on Sniff setting them first.
 */
using System;

using Aspose.PSD;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Garletor.FileTypeSupport.Filters.Photoshop
{
    public class PhotoshopSniffer : INativeFileSniffer
    {
        private INativeTextLocationMessageReporter MessageReporter { get; set; }
        private string FilePath { get; set; }

        public PhotoshopSniffer()
        {
            PsdLicenser.LoadLicense();
        }

        public SniffInfo Sniff(string filePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
            INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            FilePath = filePath;
            MessageReporter = messageReporter;
            return new SniffInfo { IsSupported = IsFileSupported() };
        }

        private bool IsFileSupported()
        {
            try
            {
                // Any exception while loading, such as a missing or unreadable file, is reported
                // as InvalidFile. A file that loads but is not PSD is reported as
                // InvalidFileFormat. The image is disposed before the method returns.
                using (var image = Image.Load(FilePath))
                {
                    if (!ValidatePhotoshopFormat(image.FileFormat))
                    {
                        ReportError(ErrorStringResources.InvalidFileFormat);
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                ReportError(ErrorStringResources.InvalidFile);
                return false;
            }
            return true;
        }
        private static bool ValidatePhotoshopFormat(FileFormat fileFormat)
        {
            return fileFormat == FileFormat.Psd;
        }

        private void ReportError(string snifferMessage, string snifferLocation = null)
        {
            // With no reporter the error is silently dropped, but the sniff result is still false.
            if (MessageReporter != null)
                MessageReporter.ReportMessage(this, FilePath, ErrorLevel.Error, snifferMessage, snifferLocation);
        }
    }
}
