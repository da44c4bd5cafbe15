/*
 * Provides a context-menu command in the translation memory manager view that removes the
 * translation memories listed under the memories folder. Unlike the other context-menu commands in
 * this set, its shortcut can be changed. The action is enabled only when the memories folder is
 * selected and has at least one child. Execute then asks each child that supports removal to
 * remove itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class RemoveAllTranslationMemoriesContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_RemoveAllTranslationMemoriesAction";
        public string Text => StringResources.RemoveAllTranslationMemoriesAction_Text;
        public string TooltipText => StringResources.RemoveAllTranslationMemoriesAction_ToolTip;
        public Icon Icon => ImageResources.Remove;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(RemoveAllTranslationMemoriesContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class RemoveAllTranslationMemoriesContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        public RemoveAllTranslationMemoriesContextMenuAction(IStudioWindow studioWindow, ITranslationMemoryManagementService service)
            : base(studioWindow, service)
        {
        }

        protected override bool ShouldEnable()
        {
            // The child list is fetched here only to count it; an empty folder disables the
            // command.
            return base.ShouldEnable()
                && SelectedFolder == TmExplorerFolder.MemoriesFolder
                && TranslationMemoryExplorer.GetChildManagementObjects(TmExplorerFolder.MemoriesFolder).Count > 0;
        }

        public override void Execute()
        {
            var objects = TranslationMemoryExplorer.GetChildManagementObjects(TmExplorerFolder.MemoriesFolder);
            // Children that are not IRemoveableManagementObject are skipped silently through the
            // null-conditional call; for example, with three children of which one is not
            // removable, two Remove calls are made.
            for (var i = 0; i < objects.Count; i++)
                (objects[i] as IRemoveableManagementObject)?.Remove();
        }
    }
}
