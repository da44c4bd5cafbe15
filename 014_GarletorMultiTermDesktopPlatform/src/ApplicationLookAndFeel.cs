using System;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the color schemes that MultiTerm supports for its user interface.
    /// </summary>
    public enum ApplicationColorScheme
    {
        /// <summary>
        /// Office 2013 White.
        /// </summary>
        Office2013White,

        /// <summary>
        /// Office 2013 dark gray.
        /// </summary>
        Office2013DarkGray,

        /// <summary>
        /// Office 2013 light gray.
        /// </summary>
        Office2013LightGray
    }

    /// <summary>
    /// Defines the look and feel of the application user interface.
    /// </summary>
    public interface IApplicationLookAndFeel
    {
        /// <summary>
        /// Occurs when the color scheme has changed.
        /// </summary>
        event EventHandler ColorSchemeChanged;

        /// <summary>
        /// Gets or sets the color scheme of the user interface.
        /// </summary>
        ApplicationColorScheme ColorScheme { get; set; }
    }
}
