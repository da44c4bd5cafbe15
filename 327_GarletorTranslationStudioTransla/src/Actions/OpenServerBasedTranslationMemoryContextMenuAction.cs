/*
 * Registers the context-menu command that opens a server-based translation memory from the
 * translation memory manager view. The metadata class gives the command's identity and placement
 * and links to the action class through ActionType. That action builds an
 * OpenServerBasedTranslationMemoryAction from the management service. It offers itself only when
 * the memories folder is selected and forwards Execute to the inner action without arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class OpenServerBasedTranslationMemoryContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_OpenServerBasedTranslationMemoryContextMenuAction";
        public string Text => StringResources.OpenServerBasedTranslationMemoryAction_Text;
        public string TooltipText => StringResources.OpenServerBasedTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.ServerBasedTranslationMemory;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(OpenServerBasedTranslationMemoryContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class OpenServerBasedTranslationMemoryContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        private readonly OpenServerBasedTranslationMemoryAction _action;

        /// <summary>
        /// The service type is written fully qualified, but it resolves to the same interface the
        /// other commands take; it is passed on to both the base class and the inner action.
        /// </summary>
        public OpenServerBasedTranslationMemoryContextMenuAction(
            Garletor.TranslationStudio.Api.TranslationMemoryManager.ITranslationMemoryManagementService service,
            IStudioWindow studioWindow) : base(studioWindow, service)
        {
            _action = new OpenServerBasedTranslationMemoryAction(service);
        }

        protected override bool ShouldEnable()
        {
            // Uses the same check as the new-memory commands: the base conditions plus a memories
            // folder selection.
            return base.ShouldEnable() && SelectedFolder == Garletor.TranslationStudio.Api.TranslationMemoryManager.TmExplorerFolder.MemoriesFolder;
        }

        public override void Execute()
        {
            _action.Execute();
        }
    }
}
