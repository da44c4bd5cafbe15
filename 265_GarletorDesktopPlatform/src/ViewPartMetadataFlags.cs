using System;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// How a view part behaves; one bit a behaviour.
    /// </summary>
    [Flags]
    public enum ViewPartMetadataFlags
    {
        None = 0,
        Default = None,
        /// <summary>
        /// The part comes from a plug-in of the integration API and is made by the plug-in container.
        /// </summary>
        IntegrationViewPart = 1,
        SingleCenter = 1 << 1,
        CenteredViewPart = 1 << 2,
        DisplayOnViewsMenu = 1 << 3,
        IsContextSensitive = 1 << 4,
        HideOnViewClosing = 1 << 5,
        HideWhenNotApplicable = 1 << 6,
        CanBeShownMultipleTimes = 1 << 7,
        OnlyOneInstance = 1 << 8,
        Singleton = 1 << 9,
        ViewSpecific = 1 << 10,
        IsVisible = 1 << 11,
        LoadedOnDemand = 1 << 12,
        NotLazyLoadable = 1 << 13,
        Navigable = 1 << 14,
        ProvidesContent = 1 << 15
    }
}
