/*
 * Declares the add-ins configuration ribbon group inside AddinsRibbonTab and fills it with one
 * item that other actions can anchor to.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    [PluginRibbonGroup("AddinsConfigurationRibbonGroup",
    "AddinsConfigurationRibbonGroup_Name", "AddinsConfigurationRibbonGroup_Description",
    PluginTargetCommandBarSiteType.Window, Size = ActionSize.Large)]

    [RibbonGroupLocation("AddinsRibbonTab")]
    internal class AddinsConfigurationRibbonGroup : IPluginRibbonGroup
    {
        public void FillRibbonGroup(IRibbonGroup group)
        {
            // The manage plugins action names this id in its InsertAfter, so it appears right
            // after this item.
            group.Add("garletorOpenExchange");
        }
    }
}
