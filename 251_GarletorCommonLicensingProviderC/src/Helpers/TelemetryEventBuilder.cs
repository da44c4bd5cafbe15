/*
 * Collects one telemetry event's exception, string properties and numeric metrics through chained
 * calls, then passes them together to the telemetry support on Flush. Each setter returns the same
 * builder, so calls can be chained before Flush.
 */
using System.Collections.Generic;
using System;

namespace Garletor.Common.Licensing.Provider.Core.Helpers
{
    public class TelemetryEventBuilder
    {
        private readonly ITelemetrySupport _telemetrySupport;
        private readonly string _eventName;
        private Exception _exception;
        private readonly IDictionary<string, string> _properties;
        private readonly IDictionary<string, double> _metrics;

        public TelemetryEventBuilder(ITelemetrySupport telemetrySupport, string eventName)
        {
            _telemetrySupport = telemetrySupport;
            _eventName = eventName;
            _properties = new Dictionary<string, string>();
            _metrics = new Dictionary<string, double>();
        }

        public TelemetryEventBuilder SetException(Exception e)
        {
            _exception = e;
            return this;
        }

        public TelemetryEventBuilder AddProperty(string name, string value)
        {
            // Dictionary.Add throws on a repeated or null name, so each property name can be added
            // only once.
            _properties.Add(name, value);
            return this;
        }

        public TelemetryEventBuilder AddMetric(string name, double value)
        {
            _metrics.Add(name, value);
            return this;
        }

        public void Flush()
        {
            // With no support object, or before it reports started, the event is dropped without
            // error.
            if (_telemetrySupport == null || !_telemetrySupport.IsStarted) return;
            _telemetrySupport.TrackExceptionWithEvent(_exception, _eventName, _properties, _metrics);
        }
    }
}
