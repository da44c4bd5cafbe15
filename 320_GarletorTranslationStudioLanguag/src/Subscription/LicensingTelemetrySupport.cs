/*
 * Adapts an ITelemetryService to the licensing ITelemetrySupport contract by forwarding each
 * tracking call and the IsStarted flag. The service is resolved lazily from GlobalServices on
 * first use, unless one was passed to the internal constructor or assigned through the setter.
 */
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Desktop.Platform.Services;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    public class LicensingTelemetrySupport : ITelemetrySupport
    {
        private ITelemetryService _telemetryService;

        public LicensingTelemetrySupport()
        {
        }

        // for unit testing
        internal LicensingTelemetrySupport(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        public ITelemetryService TelemetryService
        {
            get
            {
                // While the resolved service is null, the lookup is repeated on every access.
                if (null == _telemetryService)
                {
                    _telemetryService = GlobalServices.Context.GetService<ITelemetryService>();
                }

                return _telemetryService;
            }

            set => _telemetryService = value;
        }

        public bool IsStarted => TelemetryService.IsStarted;

        public void TrackException(Exception e)
        {
            TelemetryService.TrackException(e);
        }

        public void TrackExceptionWithEvent(Exception e, string eventName, IDictionary<string, string> properties = null,
            IDictionary<string, double> metrics = null)
        {
            // The event name is added to the caller's own dictionary under "Name", which changes
            // that dictionary. With null properties the name is dropped and not sent, and Add
            // throws if a "Name" key already exists.
            properties?.Add("Name", eventName);
            TelemetryService.TrackException(e, properties, metrics);
        }

        public void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
            TelemetryService.TrackUnhandledException(e);
        }
    }
}
