namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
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
