/*
 * Builds the Add-ins ribbon tab, a configuration group on it, and a window action in that group
 * that opens the plugin management dialog. The pieces are tied together only by string ids in
 * their attributes. The group names the tab id as its location. The action's path is tab id plus
 * group id, and it is placed after the item id that the group adds. Renaming any of these ids
 * means updating every attribute that refers to it.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation
{
    [PluginRibbonTab("AddinsRibbonTab", "AddinsRibbonTab_Name", "AddinsRibbonTab_Description",
        PluginTargetCommandBarSiteType.Window)]
    // Tab 'Add-ins' between 'View' and 'Help'
    [RibbonTabLocation(InsertBefore = "helpRibbon", InsertAfter = "viewRibbon", Path = "")]
    internal class AddinsRibbonTab : IPluginRibbonTab
    {
        /// <summary>
        /// Only the key tip is set here; the tab's name and description come from the resource keys
        /// in the attribute above.
        /// </summary>
        public void FillRibbonTab(IRibbonTab tab)
        {
            tab.KeyTip = StringResources.AddinsRibbon_KeyTip;
        }
    }

    /// <summary>
    /// The location string must match the id declared in the tab's PluginRibbonTab attribute, or
    /// the group has no tab to attach to.
    /// </summary>
    [PluginRibbonGroup("AddinsConfigurationRibbonGroup", "AddinsConfigurationRibbonGroup_Name",
        "AddinsConfigurationRibbonGroup_Description", PluginTargetCommandBarSiteType.Window,
        Size = ActionSize.Large)]
    [RibbonGroupLocation("AddinsRibbonTab")]
    internal class AddinsConfigurationRibbonGroup : IPluginRibbonGroup
    {
        public void FillRibbonGroup(IRibbonGroup group)
        {
            // The Manage Plugins action below is positioned with InsertAfter on this same id, so
            // the two must stay in step.
            group.Add("garletorOpenExchange");
        }
    }

    [StaticAction(Id = "AddinsManagePlugins",
        Name = "ManagePluginsAction",
        Description = "ManagePluginsAction_ToolTip",
        Icon = "ManagePluginsAction_Icon",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        Category = "Category_Window",
        Size = ActionSize.Large)]
    [RibbonGroupLocation("AddinsRibbonTab/AddinsConfigurationRibbonGroup", InsertAfter = "garletorOpenExchange")]
    internal class AddinsConfigurationManagePlugins : AbstractStaticAction
    {
        private readonly Garletor.Platform.Interfaces.Services.IDisplayService _displayService;
        private readonly IStudio _studio;
        private readonly IStudioWindow _studioWindow;
        private readonly Platform.Services.IMessageService _messageService;

        /// <summary>
        /// The services come in through the constructor and are kept only so Execute can hand them
        /// to the dialog.
        /// </summary>
        public AddinsConfigurationManagePlugins(Garletor.Platform.Interfaces.Services.IDisplayService displayService,
            IStudio studio, IStudioWindow studioWindow, Platform.Services.IMessageService messageService)
        {
            _displayService = displayService;
            _studio = studio;
            _studioWindow = studioWindow;
            _messageService = messageService;
        }

        public override void Execute()
        {
            // A new dialog manager is created on every execution; nothing is kept between runs.
            var pluginDialog = new Actions.PluginDialogManager(_displayService);
            // The studio window's native handle is passed as the owner of the dialog.
            pluginDialog.ShowPluginManagementDialog(_studioWindow.NativeWindow, _messageService, _studio);
        }
    }
}
