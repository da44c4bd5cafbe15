namespace MideLix.API.UI
{
    /// <summary>
    /// A ribbon group that a plug-in adds to the host's ribbon tabs.
    /// </summary>
    public interface IRibbonGroup
    {
        string Id { get; }

        string DisplayName { get; }

        TargetSiteType TargetSiteType { get; }

        string TargetSiteId { get; }

        /// <summary>
        /// The tabs the group is shown on.
        /// </summary>
        RibbonTabs Locations { get; }
    }
}
