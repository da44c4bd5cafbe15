/*
 * Carries one named telemetry event with string properties and numeric metrics; both dictionaries
 * are created empty here and can be filled but not replaced from outside.
 */
namespace OpenAI.Provider.Telemetry.Models
{
    using System.Collections.Generic;

    using Interfaces;

    public class TrackingEvent : ITrackingEvent
    {
        public TrackingEvent(string eventName)
        {
            Properties = new Dictionary<string, string>();
            Metrics    = new Dictionary<string, double>();
            EventName  = eventName;
        }
        public Dictionary<string, string> Properties { get; private set; }
        public Dictionary<string, double> Metrics    { get; private set; }
        public string EventName { get; set; }
    }
}
