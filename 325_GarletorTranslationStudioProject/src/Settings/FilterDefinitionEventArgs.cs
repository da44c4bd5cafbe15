/*
 * Event data that pairs a file type definition profile item with two list view positions, a source
 * index and a destination index, all fixed at construction and exposed read-only.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FilterDefinitionEventArgs : EventArgs
    {
        private readonly FileTypeDefinitionProfileItem _fileTypeDefinitionProfileItem;
        private readonly int _FromListViewIndex;
        private readonly int _ToListViewIndex;

        /// <summary>
        /// Neither index is checked, so negative, out-of-range or equal from/to values pass through
        /// unchanged, and handlers must check them against the list view themselves.
        /// </summary>
        public FilterDefinitionEventArgs(FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem, int fromListViewIndex, int toListViewIndex)
        {
            _fileTypeDefinitionProfileItem = fileTypeDefinitionProfileItem;
            _FromListViewIndex = fromListViewIndex;
            _ToListViewIndex = toListViewIndex;
        }

        public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem
        {
            get
            {
                return _fileTypeDefinitionProfileItem;
            }
        }

        public int FromListViewIndex
        {
            get
            {
                return _FromListViewIndex;
            }
        }

        public int ToListViewIndex
        {
            get
            {
                return _ToListViewIndex;
            }
        }
    }
}
