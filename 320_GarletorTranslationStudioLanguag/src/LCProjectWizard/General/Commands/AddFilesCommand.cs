/*
 * Command that opens a file browser and passes the chosen files to the file management view model
 * to be added. It keeps no state of its own beyond the two objects it is given, so each Execute is
 * an independent browse-and-add.
 */
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel;
using System;
using System.Linq;
using System.Windows.Input;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Commands
{
    internal class AddFilesCommand : ICommand
    {
        private readonly FileManagementControlViewModel _fileManagementControlViewModel;

        private readonly IFilesBrowser _filesBrowser;

        public AddFilesCommand(FileManagementControlViewModel fileManagementControlViewModel, IFilesBrowser filesBrowser)
        {
            _fileManagementControlViewModel = fileManagementControlViewModel;
            _filesBrowser = filesBrowser;
        }

        #region Command Event

        /// <summary>
        /// Never raised in this class, so bound controls treat the command's availability as fixed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Command Event

        #region Command Methods

        /// <summary>
        /// Always enabled, which matches CanExecuteChanged never firing.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null or empty result ends the command without touching the view model.
            var sysFiles = _filesBrowser.BrowseFiles();

            if (sysFiles == null || !sysFiles.Any())
            {
                return;
            }

            if (sysFiles.Count() > 0)
            {
                // ToList materialises the browser's sequence once into the list that AddFiles
                // takes.
                _fileManagementControlViewModel.AddFiles(sysFiles.ToList());
            }
        }

        #endregion Command Methods
    }
}
