/*
 * Command that opens a project-file dialog, using the project's file-type filters and a fixed
 * title, over the owner window given at construction. It passes any picked paths to the data
 * controller as a list. CanExecute always returns true, and CanExecuteChanged is raised only
 * through OnCanExecuteChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class AddFilesCommand : ICommand
    {
        private readonly IWin32Window _windowOwner;
        private readonly IFileDialogOpener _fileDialogOpener;
        private readonly IFileDataController _dataController;

        public AddFilesCommand(IFileDataController dataController, IWin32Window owner, IFileDialogOpener fileDialogOpener)
        {
            _dataController = dataController;
            _windowOwner = owner;
            _fileDialogOpener = fileDialogOpener;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
             AddFilesOption();
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        private void AddFilesOption()
        {

            // The project's filter manager supplies the dialog's file filters.
            var filters = _dataController.Project.FileTypeConfiguration.FilterManager;

            var filePaths = _fileDialogOpener.OpenProjectFiles(_windowOwner, filters, StringResources.ProjectFilesWizardPageControl_AddFilesDialogTitle, true);

            // A cancelled dialog (null) or an empty selection adds nothing, and AddFiles is not
            // called.
            if (filePaths == null || !filePaths.Any())
                return;

            _dataController.AddFiles(filePaths.ToList());
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
