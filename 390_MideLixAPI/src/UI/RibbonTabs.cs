using System;

namespace MideLix.API.UI
{
    /// <summary>
    /// The host's ribbon tabs that a plug-in's ribbon group can be placed on; one bit a tab.
    /// </summary>
    [Flags]
    public enum RibbonTabs
    {
        Home = 1,
        View = 1 << 1,
        Addins = 1 << 2,
        Help = 1 << 3,
        Review = 1 << 4,
        EditorAdvanced = 1 << 5
    }
}
