/*
 * Creates child rows in a file list whose check box state is decided per child file by a
 * predicate. The predicate is evaluated once for each child when its list item is created. The
 * bool constructor wraps a constant predicate that ignores the file.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class ChildFilesChildRowDataProviderWithCheckBoxEnabled : FileListControl.ChildFilesChildRowDataProvider
    {
        private readonly Predicate<IProjectFile> _isCheckBoxEnabled;

        public ChildFilesChildRowDataProviderWithCheckBoxEnabled(FileListControl fileListControl,
          Predicate<IProjectFile> isCheckBoxEnabled) : base(fileListControl)
        {
            _isCheckBoxEnabled = isCheckBoxEnabled;
        }

        public ChildFilesChildRowDataProviderWithCheckBoxEnabled(FileListControl fileListControl, bool checkBoxEnabled) : this(fileListControl, pf => checkBoxEnabled)
        {
        }

        protected override FileListItem CreateChildFileListItem(ITranslatableFile childFile)
        {
            return new FileListItemWithCheckBoxEnabled(childFile, _isCheckBoxEnabled(childFile));
        }
    }
}
