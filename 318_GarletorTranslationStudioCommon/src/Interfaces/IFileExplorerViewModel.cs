/*
 * Declares the view model behind a project file explorer. It holds the project, its folders and
 * files as observable collections, and the current folder and file selections. ICommand properties
 * cover adding items from a folder or one at a time, removing selected or all items, and folder
 * selection. AddCommands and RemoveCommands are get-only lists of menu command models, and
 * IncludeSubfolders is a settable flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IFileExplorerViewModel
    {
        IList<MenuControlCommandModel> AddCommands { get; }
        ICommand AddItemsFromFolderCommand { get; set; }
        ICommand AddSpecificItemCommand { get; set; }

        IInterimFileData FileData { get; }

        bool IncludeSubfolders { get; set; }

        IProject Project { get; set; }
        ObservableCollection<ProjectFileModel> ProjectFiles { get; set; }
        ObservableCollection<Folder> ProjectFolders { get; set; }

        ICommand ProjectFolderSelectionCommand { get; set; }

        ICommand RemoveAllItemsCommand { get; set; }
        IList<MenuControlCommandModel> RemoveCommands { get; }
        ICommand RemoveSelectedItemCommand { get; set; }
        Folder SelectedFolder { get; set; }

        ProjectFileModel SelectedProjectFile { get; set; }

        /// <summary>
        /// Dispose is declared here rather than through IDisposable, so a using statement cannot
        /// call it and callers must invoke it explicitly.
        /// </summary>
        void Dispose();
    }
}
