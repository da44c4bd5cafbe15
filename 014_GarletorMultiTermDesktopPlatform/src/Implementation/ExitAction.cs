/*
 * Two window-level actions that close the studio through StudioPlatform.Studio; they differ only
 * in id and presentation, the ribbon one having a large Exit icon.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    [StaticAction("ExitAction", "ExitAction_Name", "ExitAction_Description", PluginTargetCommandBarSiteType.Window,
        Category = "Category_Window")]
    class ExitAction : AbstractStaticAction
    {
        public ExitAction()
        { }

        public override void Execute()
        {
            StudioPlatform.Studio.Close();
        }
    }

    /// <summary>
    /// Shares its name and description resources with ExitAction, so both show the same text.
    /// </summary>
    [StaticAction("ExitRibbonAction", "ExitAction_Name", "ExitAction_Description", PluginTargetCommandBarSiteType.Window,
        Icon = "Exit",
        Size = ActionSize.Large,
        Category = "Category_Window")]
    class ExitRibbonAction : AbstractStaticAction
    {
        public ExitRibbonAction()
        { }

        public override void Execute()
        {
            StudioPlatform.Studio.Close();
        }
    }
}
