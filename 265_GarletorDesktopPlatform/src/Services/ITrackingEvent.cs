using System.Collections.Generic;

// ReSharper disable CheckNamespace
namespace Garletor.Desktop.Platform.Services
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Defines a tracking event that has a name, properties and metrics
    /// </summary>
    public interface ITrackingEvent
    {
        /// <summary>
        /// the tracking event name
        /// </summary>
        string EventName { get; set; }

        /// <summary>
        /// a list of data associated with the tracking event
        /// </summary>
        Dictionary<string, string> Properties { get; }

        /// <summary>
        /// a list of measurements associated with the tracking event
        /// </summary>
        Dictionary<string, double> Metrics { get; }
    }
}
