/*
 * An immutable pair that names the command bar site an action targets: a site type and an optional
 * site id.
 */
namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	using Garletor.Desktop.Platform.CommandBars;
	using Garletor.Platform.Interfaces.CommandBars;

	internal class ActionContext : IActionContext
    {
        /// <summary>
        /// When only a site type is given, the id defaults to null.
        /// </summary>
        public ActionContext(PluginTargetCommandBarSiteType type, string id = null)
        {
            TargetCommandBarSiteType = type;
            TargetCommandBarSiteId = id;
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

        public string TargetCommandBarSiteId { get; }
    }
}
