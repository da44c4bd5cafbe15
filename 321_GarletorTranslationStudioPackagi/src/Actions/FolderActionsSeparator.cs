/*
 * Adds a separator to the folder tree context menu after the remove-folder entry. Its id is the
 * anchor the project-package action uses there.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class FolderActionsSeparator : IPluginSeparator
    {
        public string Id => "FilesView_FolderTreeViewPart_ContextMenu_FolderActionsSeparator";

        public string ContextMenuId => "FilesView_FolderTreeViewPart_ContextMenu";

        public string InsertAfter => "FilesView_FileListViewPart_RemoveFolderAction";
    }

}
