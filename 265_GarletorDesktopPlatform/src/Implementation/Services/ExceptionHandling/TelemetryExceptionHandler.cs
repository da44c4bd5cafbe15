/*
 * Reports an exception that is being shown to the user to the telemetry service, as one step in a
 * chain of handlers for ExceptionHandlingRequest, then passes the request on through base.Handle.
 */
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;
using System;

namespace Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling
{
    internal class TelemetryExceptionHandler : Handler<ExceptionHandlingRequest>
    {
        private readonly ITelemetryService _telemetryService;
        private readonly ILogger<TelemetryExceptionHandler> _logger;

        public TelemetryExceptionHandler(ITelemetryService telemetryService, ILogger<TelemetryExceptionHandler> logger)
        {
            _telemetryService = telemetryService;
            _logger = logger;
        }


        public override void Handle(ExceptionHandlingRequest request)
        {
            try
            {
                // A null request or a null exception is only logged as a warning. Errors from the
                // telemetry service are caught so base.Handle is still called.
                if (request?.Exception != null)
                {
                    _telemetryService.TrackDisplayedException(request.Exception);
                }
                else
                {
                    _logger.LogWarning("Exception is null, unable to log in telemetry");
                }
            }
            catch (Exception exception)
            {
                _logger.LogWarning(exception, "Failed to track exception in telemetry");
            }

            base.Handle(request);
        }
    }
}
