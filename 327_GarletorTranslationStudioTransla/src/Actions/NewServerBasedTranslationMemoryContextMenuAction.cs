/*
 * Adds a context-menu command to the translation memory manager view for creating a server-based
 * translation memory. The metadata class fixes the command's id, text, icon and target site, and
 * points ActionType at the action class. That class enables itself only for the memories folder
 * and forwards Execute to a NewServerBasedTranslationMemoryAction. Unlike the other new-item
 * commands here, its constructor also takes an exception handling service, which it passes only to
 * the inner action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewServerBasedTranslationMemoryContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_NewServerBasedTranslationMemoryContextMenuAction";
        public string Text => StringResources.NewServerBasedTranslationMemoryAction_Text;
        public string TooltipText => StringResources.NewServerBasedTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.NewServerBasedTranslationMemory;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewServerBasedTranslationMemoryContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class NewServerBasedTranslationMemoryContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        private readonly NewServerBasedTranslationMemoryAction _action;

        public NewServerBasedTranslationMemoryContextMenuAction(
            IStudioWindow studioWindow,
            ITranslationMemoryManagementService translationMemoryManagementService,
            IExceptionHandlingService exceptionHandlingService) : base(studioWindow, translationMemoryManagementService)
        {
            // Both services go to the inner action, and the management service also goes to the
            // base class, so both layers work with the same instance.
            _action = new NewServerBasedTranslationMemoryAction(translationMemoryManagementService, exceptionHandlingService);
        }

        protected override bool ShouldEnable()
        {
            // Requires the base checks to pass and the memories folder to be the selected node; a
            // language resources selection disables the command.
            return base.ShouldEnable() && SelectedFolder == TmExplorerFolder.MemoriesFolder;
        }

        public override void Execute()
        {
            _action.Execute();
        }
    }
}
