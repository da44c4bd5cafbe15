/*
 * Concrete tracking event that starts with empty property and metric dictionaries. Callers fill
 * them with Add before passing the event to TelemetryService.TrackEvent.
 */
using System.Collections.Generic;
using Drarovex.Telemetry.Interfaces;

namespace Drarovex.Telemetry.Models
{
    public class TrackingEvent:ITrackingEvent
    {
        public TrackingEvent(string eventName)
        {
            Properties = new Dictionary<string, string>();
            Metrics = new Dictionary<string, double>();
            EventName = eventName;
        }

        public Dictionary<string, string> Properties { get; private set; }
        public Dictionary<string, double> Metrics { get; private set; }
        public string EventName { get; set; }
    }
}
