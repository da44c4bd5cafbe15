/*
 * Contributes the context-menu command that creates a new file-based translation memory from the
 * explorer of the translation memory manager view. Its metadata names the action class as
 * ActionType. That class is enabled only while the memories folder is selected and delegates
 * Execute to a NewTranslationMemoryAction built in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewTranslationMemoryContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_NewTranslationMemoryContextMenuAction";
        public string Text => StringResources.NewTranslationMemoryAction_Text;
        public string TooltipText => StringResources.NewTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.NewTranslationMemoryAction;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewTranslationMemoryContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class NewTranslationMemoryContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        private readonly NewTranslationMemoryAction _action;

        /// <summary>
        /// Takes the service before the window, the reverse of the base constructor's order, so the
        /// arguments are swapped when they are passed on.
        /// </summary>
        public NewTranslationMemoryContextMenuAction(ITranslationMemoryManagementService service, IStudioWindow studioWindow)
            : base(studioWindow, service)
        {
            _action = new NewTranslationMemoryAction(service);
        }

        protected override bool ShouldEnable()
        {
            // Both conditions must hold; the base result is evaluated first, and the folder test
            // is skipped when it is false.
            return base.ShouldEnable() && SelectedFolder == TmExplorerFolder.MemoriesFolder;
        }

        public override void Execute()
        {
            _action.Execute();
        }
    }
}
