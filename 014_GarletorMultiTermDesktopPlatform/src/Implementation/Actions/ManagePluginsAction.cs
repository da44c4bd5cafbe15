/*
 * Static window command, described entirely by its attribute, that opens the plugins dialog of its
 * window.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [StaticAction(Id = "manageplugins",
                  Name = "ManagePluginsAction",
                  Description = "ManagePluginsAction_ToolTip",
                  Icon = "ManagePluginsAction_Icon",
                  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
                  Category = "Category_Window")]
    class ManagePluginsAction : AbstractStaticAction
    {
        /// <summary>
        /// All of the work is passed to the window.
        /// </summary>
        public override void Execute()
        {
            Window.ShowPluginsDialog();
        }
    }
}
