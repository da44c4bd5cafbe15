using System.Windows;

namespace OpenAI.Provider.Controls
{
    /// <summary>
    /// Provides data for the wrc Numeric Up Down ValueChanged event.
    /// </summary>
    public class NumericUpDownChangedRoutedEventArgs : RoutedEventArgs
    {
        public NumericUpDownChangedRoutedEventArgs(RoutedEvent routedEvent, double interval)
           : base(routedEvent)
        {
            // Stored as given; no range check is applied.
            Interval = interval;
        }

        /// <summary>
        /// Settable, so a handler along the route can change it for later handlers.
        /// </summary>
        public double Interval { get; set; }
    }
}
