/*
 * Defines a window action that is hidden from users and, when executed, closes the studio through
 * the static StudioPlatform.Studio.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation
{
    [StaticAction("ExitAction", 
		nameof(StringResources.ExitAction_Name),
		nameof(StringResources.ExitAction_Description), 
		PluginTargetCommandBarSiteType.Window,
        VisibleToUsers = false,
        Category ="Category_Window")]
    internal class ExitAction : AbstractStaticAction
    {
        public override void Execute()
        {
            StudioPlatform.Studio.Close();
        }
    }
}
