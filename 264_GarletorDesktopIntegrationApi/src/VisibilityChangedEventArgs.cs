using System.ComponentModel;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Event arguments for the <see cref="IView.VisibilityChanged"/> event.
    /// </summary>
    public class VisibilityChangedEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Constructs a new event argument instance.
        /// </summary>
        public VisibilityChangedEventArgs(bool visible)
        {
            // Visible is fixed at construction. Handlers can only change Cancel, which comes from
            // CancelEventArgs.
            Visible = visible;
        }

        /// <summary>
        /// Gets the visibility.
        /// </summary>
        public bool Visible { get; private set; }
    }
}
