/*
 * Registers a context-menu command in the translation memory manager view that creates a new
 * language resource group. The metadata class supplies the fixed id, localized text, icon and
 * target site, and names the action class through ActionType. The action class decides when the
 * command is enabled and hands the work to a NewLanguageResourceGroupAction, which it builds from
 * the same management service the base class receives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewLanguageResourceGroupContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_NewLanguageResourceGroupContextMenuAction";
        public string Text => StringResources.NewLanguageResourceGroupAction_Text;
        public string TooltipText => StringResources.NewLanguageResourceGroupAction_ToolTip;
        public Icon Icon => ImageResources.NewLanguageResourceGroupAction_Icon;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewLanguageResourceGroupContextMenuAction);
        /// <summary>
        /// Returns a new empty array on each read, so the command declares no locations beyond its
        /// target site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class NewLanguageResourceGroupContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        private readonly NewLanguageResourceGroupAction _action;

        public NewLanguageResourceGroupContextMenuAction(
            IStudioWindow studioWindow,
            ITranslationMemoryManagementService service) : base(studioWindow, service)
        {
            // The inner action is created once per menu action and uses the same service instance
            // that was passed to the base constructor.
            _action = new NewLanguageResourceGroupAction(service);
        }

        protected override bool ShouldEnable()
        {
            // Enabled only when the base checks pass and the explorer selection is the language
            // resources folder; selecting any other folder disables the item.
            return base.ShouldEnable() && SelectedFolder == TmExplorerFolder.LanguageResourcesFolder;
        }

        public override void Execute()
        {
            _action.Execute();
        }
    }
}
