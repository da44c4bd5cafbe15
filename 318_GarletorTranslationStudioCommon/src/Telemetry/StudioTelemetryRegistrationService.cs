/*
 * Turns user actions into named tracking events whose properties are all strings, and passes each
 * event to the injected telemetry service. Each method sends one event, except the file-open
 * methods, which send one event for each non-null file. The single-file form wraps its file in an
 * array and calls the array form. A missing value is recorded as an empty string, never as null.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Telemetry
{
    /// <summary>
    /// Records what the user does with projects, files and previews as telemetry events.
    /// </summary>
    public class StudioTelemetryRegistrationService : IStudioTelemetryRegistrationService
    {
        private readonly ITelemetryService _telemetryService;

        public StudioTelemetryRegistrationService(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        public void RecordAddFilesToProjectTelemetry(int filesCount, AddFilesOption optionUsed)
        {
            var trackingEvent = new TrackingEvent("Files Added To Project");
            // The count and option go in as text: a count of 3 becomes "3", and the option becomes
            // its enum member name.
            trackingEvent.Properties.Add("Files Count", filesCount.ToString());
            trackingEvent.Properties.Add("Option Used", optionUsed.ToString());
            _telemetryService.TrackEvent(trackingEvent);
        }

        public void RecordFileOpenTelemetry(ITranslatableFile file)
        {
            // A null file gives an array of one null entry, which the loop skips, so no event is
            // sent.
            RecordFileOpenTelemetry(new[] { file });
        }

        /// <summary>
        /// The array itself must not be null, because Where is called on it; an empty array sends
        /// nothing.
        /// </summary>
        public void RecordFileOpenTelemetry(ITranslatableFile[] files)
        {
            // One event a file, so each file type is counted.
            foreach (var file in files.Where(f => f != null))
            {
                var trackingEvent = new TrackingEvent("File Opened");
                trackingEvent.Properties.Add("File Type", file.FileTypeDefinitionId ?? string.Empty);
                trackingEvent.Properties.Add("Language", file.Language?.IsoAbbreviation ?? string.Empty);
                _telemetryService.TrackEvent(trackingEvent);
            }
        }

        public void RecordPreviewPanelTelemetry(IManagedPreview managedPreview, string templateDefinitionId)
        {
            var trackingEvent = new TrackingEvent("Preview Opened");
            // Records the runtime type name of the preview's controller, so the event shows which
            // kind of preview opened; it is empty when the preview or its controller is null.
            trackingEvent.Properties.Add("Preview", managedPreview?.PreviewController?.GetType().Name ?? string.Empty);
            trackingEvent.Properties.Add("Template", templateDefinitionId ?? string.Empty);
            _telemetryService.TrackEvent(trackingEvent);
        }

        public void RecordUpdateProjectFileTelemetry()
        {
            _telemetryService.TrackEvent(new TrackingEvent("Project File Updated"));
        }
    }
}
