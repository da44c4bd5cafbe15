/*
 * Reports exceptions to a telemetry service given at construction, first wrapping each in a
 * TelemetryException with the caller's message.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    /// <summary>
    /// Telemetry Recorder for tracking telemetry events
    /// </summary>
    public class TelemetryRecorder
    {
        private readonly Garletor.Desktop.Platform.Services.ITelemetryService _service;
        public TelemetryRecorder(ITelemetryService telemetryService)
        {
            _service = telemetryService;
        }

        public void TrackException(string message, Exception exception)
        {
            // The original exception becomes the inner exception, so its type and stack trace stay
            // under the new message.
            var telemetryException = new TelemetryException(message, exception);
            _service.TrackException(telemetryException);
        }

    }

}
