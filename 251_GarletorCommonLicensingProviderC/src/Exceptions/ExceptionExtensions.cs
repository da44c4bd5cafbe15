using System;

namespace Garletor.Common.Licensing.Provider.Core.Exceptions
{
    /// <summary>
    /// Marks on an exception, kept in its Data, that telemetry reports with it.
    /// </summary>
    public static class ExceptionExtensions
    {
        private const string HandledKey = "Licensing.Handled";
        private const string TrackingEventNameKey = "Licensing.TrackingEventName";

        public static Exception MarkHandled(this Exception exception)
        {
            exception.Data[HandledKey] = true;
            return exception;
        }

        public static bool IsHandled(this Exception exception)
        {
            return exception.Data[HandledKey] is bool handled && handled;
        }

        public static Exception SetTrackingEventName(this Exception exception, string eventName)
        {
            exception.Data[TrackingEventNameKey] = eventName;
            return exception;
        }

        /// <summary>
        /// The name set on the exception, else its type name.
        /// </summary>
        public static string GetTrackingEventName(this Exception exception)
        {
            return exception.Data[TrackingEventNameKey] as string ?? exception.GetType().Name;
        }
    }
}
