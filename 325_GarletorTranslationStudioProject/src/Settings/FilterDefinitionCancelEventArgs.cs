/*
 * Event data that carries one file type definition profile item and, through the inherited Cancel
 * flag, lets a handler ask that the pending action on that item be stopped.
 */
using System.ComponentModel;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FilterDefinitionCancelEventArgs : CancelEventArgs
    {
        private readonly FileTypeDefinitionProfileItem _fileTypeDefinitionProfileItem;

        public FilterDefinitionCancelEventArgs(FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem)
        {
           // The item is stored as given, with no null check, and cannot change afterwards.
           _fileTypeDefinitionProfileItem = fileTypeDefinitionProfileItem;
        }

        public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem
        {
            get
            {
                return _fileTypeDefinitionProfileItem;
            }
        }
    }
}
