/*
 * Describes a named event whose string properties and numeric metrics are sent together.
 */
using System.Collections.Generic;

namespace Drarovex.Telemetry.Interfaces
{
    public interface ITrackingEvent
    {
        Dictionary<string, string> Properties { get; }
        Dictionary<string, double> Metrics { get; }
        string EventName { get; set; }
    }
}
