namespace Garletor.MultiTerm.Desktop.Platform.Services;

/// <summary>
/// Sets how widely one service instance is shared, from all windows down to a single view part.
/// </summary>
public enum ServiceScope
{
    /// <summary>
    /// Services with Studio scope are shared between Studio windows.
    /// </summary>
    Studio,

    /// <summary>
    /// Services with window scope are only instantiated once for a <see cref="IStudioWindow"/> 
    /// but do not share their state between unrelated Studio windows.
    /// </summary>
    Window,

    /// <summary>
    /// Services with view scope are specific to a particular <see cref="IViewPart"/> and 
    /// can communicate with it directly.
    /// </summary>
    View,

    // The shared scope under the names the terminology program's services use: one instance for all windows.
    Global = Studio,
    Application = Studio,
    Plugin = Studio
}
