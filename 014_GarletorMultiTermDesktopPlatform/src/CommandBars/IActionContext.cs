namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Specifies the type of command bar that the action has been added to.
    /// </summary>
    public enum PluginTargetCommandBarSiteType
    {
        /// <summary>
        /// The plugin is targeted at the studio command bar sites.
        /// </summary>
        Studio,

        /// <summary>
        /// The plugin is targeted at the view command bar sites.
        /// </summary>
        View,

        /// <summary>
        /// The plugin is targeted at the view-part command bar sites.
        /// </summary>
        ViewPart,
    }

    /// <summary>
    /// Defines the context of an action.
    /// </summary>
    public interface IActionContext
    {
        /// <summary>
        /// Gets the type of the target command bar site.
        /// </summary>
        PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

        /// <summary>
        /// Gets the ID of the target command bar site.
        /// </summary>
        string TargetCommandBarSiteId { get; }
    }
}
