using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The look of the user interface: its colour scheme.
    /// </summary>
    public interface IApplicationLookAndFeel
    {
        event EventHandler ColorSchemeChanged;

        ApplicationColorScheme ColorScheme { get; set; }
    }
}
