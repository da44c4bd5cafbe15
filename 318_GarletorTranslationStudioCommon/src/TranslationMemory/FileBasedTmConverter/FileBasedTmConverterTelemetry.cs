/*
 * Reports finished file-based translation memory conversions to the telemetry service. It sends
 * one event for each output translation memory, tagged with the original file's extension, the
 * source and target language names, and the expected translation unit count. Nothing is sent when
 * the conversion list is null or the service is missing or not started.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
    public class FileBasedTmConverterTelemetry: IFileBasedTmConverterTelemetry
    {
        private readonly ITelemetryService _telemetryService;
        private readonly IPath _pathWrapper;

        public FileBasedTmConverterTelemetry(ITelemetryService telemetryService, IPath pathWrapper)
        {
            _telemetryService = telemetryService;
            _pathWrapper = pathWrapper;
        }

        public void SendTelemetryData(FileBasedTmConversions fileBasedTmConversions)
        {
            if (fileBasedTmConversions == null)
            {
                return;
            }

            if (_telemetryService == null || !_telemetryService.IsStarted)
            {
                return;
            }

            foreach (var fileBasedTm in fileBasedTmConversions)
            {
                // A conversion that produced no output memories is passed over and sends no event.
                if (fileBasedTm.OutputTranslationMemories.Count == 0)
                {
                    continue;
                }

                foreach (var outputTm in fileBasedTm.OutputTranslationMemories)
                {
                    // Null entries in the output list are skipped so that the language lookups
                    // below never run on them.
                    if (outputTm == null)
                    {
                        continue;
                    }

                    // Each output memory gets its own event. A single TMX split into two language
                    // pairs therefore sends two events that share the same FileType.
                    var trackingEvent = new TrackingEvent("Open Translation Memories - Quick Upgrade");
                    trackingEvent.Properties.Add("FileType", GetFileType(fileBasedTm.OriginalFilePath));
                    trackingEvent.Properties.Add("SourceLanguage", GetSourceLanguage(outputTm));
                    trackingEvent.Properties.Add("TargetLanguage", GetTargetLanguage(outputTm));
                    trackingEvent.Properties.Add("TUs", outputTm.ExpectedTUCount.ToString());
                    _telemetryService.TrackEvent(trackingEvent);
                }
            }
        }

        /// <summary>
        /// Returns the extension without its leading dot, so "C:\tm\a.tmx" gives "tmx". A null or
        /// empty extension is returned as it is.
        /// </summary>
        private string GetFileType(string filePath)
        {
            var extension = _pathWrapper.GetExtension(filePath);

            if (!string.IsNullOrEmpty(extension))
            {
                extension = extension.TrimStart('.');
            }

            return extension;
        }

        /// <summary>
        /// Both language names are read through the input language direction of the output memory,
        /// not from the original file.
        /// </summary>
        private string GetSourceLanguage(IOutputTranslationMemory outputTm)
        {
            return outputTm.InputLanguageDirection.LanguageDirectionData.SourceLanguage.Name;
        }

        private string GetTargetLanguage(IOutputTranslationMemory outputTm)
        {
            return outputTm.InputLanguageDirection.LanguageDirectionData.TargetLanguage.Name;
        }
    }
}
