using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle an <see cref="IViewPartReference"/> event.
    /// </summary>
    public delegate void ViewPartReferenceEventHandler(IViewPartReference viewPartReference);

    /// <summary>
    /// Represents a reference to a view part.
    /// </summary>
    public interface IViewPartReference
    {
        /// <summary>
        /// Occurs when the availability of the view part has changed.
        /// </summary>
        event ViewPartReferenceEventHandler AvailableChanged;

        /// <summary>
        /// Occurs when the name of the view part has changed.
        /// </summary>
        event ViewPartReferenceEventHandler NameChanged;

        /// <summary>
        /// Occurs when the description of the view part has changed.
        /// </summary>
        event ViewPartReferenceEventHandler DescriptionChanged;

        /// <summary>
        /// Occurs when the shortcut of the view part has changed.
        /// </summary>
        event ViewPartReferenceEventHandler ShortcutChanged;

        /// <summary>
        /// Occurs when the icon of the view part has changed.
        /// </summary>
        event ViewPartReferenceEventHandler IconChanged;

        /// <summary>
        /// Gets the ID of the view part.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets or sets the name of the view part.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the view part.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the shortcut of the view part.
        /// </summary>
        Keys Shortcut { get; set; }

        /// <summary>
        /// Gets or sets the icon of the view part.
        /// </summary>
        Icon Icon { get; set; }

        /// <summary>
        /// Gets whether the view part is available.
        /// </summary>
        bool Available { get; }

        /// <summary>
        /// Gets whether the view part has been initialized.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets the view part.
        /// </summary>
        IViewPart ViewPart { get; }
    }
}
