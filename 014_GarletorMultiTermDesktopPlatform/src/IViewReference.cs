using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle an <see cref="IViewReference"/> event.
    /// </summary>
    public delegate void ViewReferenceEventHandler(IViewReference viewReference);

    /// <summary>
    /// Represents a reference to a view.
    /// </summary>
    public interface IViewReference
    {
        /// <summary>
        /// Occurs when the enabled state of the view has changed.
        /// </summary>
        event ViewReferenceEventHandler EnabledChanged;

        /// <summary>
        /// Occurs when the availability of the view has changed.
        /// </summary>
        event ViewReferenceEventHandler AvailableChanged;

        /// <summary>
        /// Gets the studio window.
        /// </summary>
        IStudioWindow Window { get; }

        /// <summary>
        /// Gets the ID of the view.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description of the view.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the icon of the view.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// Gets the help topic of the view.
        /// </summary>
        string HelpTopic { get; }

        /// <summary>
        /// Gets the shortcut of the view.
        /// </summary>
        Keys Shortcut { get; }

        /// <summary>
        /// Gets whether the view is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets whether the view is available.
        /// </summary>
        bool Available { get; }

        /// <summary>
        /// Gets whether the view has been initialized.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets the view.
        /// </summary>
        IView View { get; }
    }
}
