/*
 * Adds a separator to the file list context menu right after the return-package action, closing
 * off the package-action group.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class FilePackageActionsSeparator : IPluginSeparator
    {
        public string Id => "FilePackageActionsSeparator";

        public string ContextMenuId => "FilesView_FileListViewPart_ContextMenu";

        public string InsertAfter => "CreateReturnPackageFromFilesAction";
    }

}
