using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.Interfaces.Telemetry
{
    /// <summary>
    /// A named usage event with its properties and measures, handed to the telemetry service.
    /// </summary>
    public class TrackingEvent : ITrackingEvent
    {
        public TrackingEvent(string eventName)
        {
            // Both dictionaries start empty and can't be replaced from outside, so callers add
            // entries directly; a duplicate key throws on Add but overwrites through the indexer.
            Properties = new Dictionary<string, string>();
            Metrics = new Dictionary<string, double>();
            EventName = eventName;
        }

        public Dictionary<string, string> Properties { get; private set; }

        public Dictionary<string, double> Metrics { get; private set; }

        public string EventName { get; set; }
    }
}
