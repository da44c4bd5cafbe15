/*
 * Adds a large ribbon button to the add-ins configuration group that opens the plugins dialog of
 * the current window when clicked.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// InsertAfter places the button behind the garletorOpenExchange item, which
    /// AddinsConfigurationRibbonGroup adds to the same group.
    /// </summary>
    [StaticAction(Id = "AddinsManagePlugins",
        Name = "ManagePluginsAction",
        Description = "ManagePluginsAction_ToolTip",
        Icon = "ManagePluginsAction_Icon",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        Category = "Category_Window",
        Size = ActionSize.Large)]
    [Platform.CommandBars.Extensions.RibbonGroupLocation("AddinsRibbonTab/AddinsConfigurationRibbonGroup", InsertAfter = "garletorOpenExchange")]
    class AddinsConfigurationManagePlugins : AbstractStaticAction
    {
        public override void Execute()
        {
            Window.ShowPluginsDialog();
        }
    }
}
