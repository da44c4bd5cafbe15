using System.Linq;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's files page: the user checks the task files that go into the package. A file that is
    /// not on this computer can't go in: the user is told, and the wizard goes on only with files that can.
    /// </summary>
    public class FilesWizardPage : AbstractInternalWizardPage<ICreateReturnPackageWizardData>
    {
        private ReturnPackageFilesControl _control;

        public override IWizardControl GetControl()
        {
            return _control ?? (_control = new ReturnPackageFilesControl());
        }

        public override void OnShow(bool first, bool back)
        {
            ((ReturnPackageFilesControl)GetControl()).SetFiles(Site.Data.TaskFiles, Site.Data.SelectedTaskFiles);
        }

        public override bool OnNext()
        {
            var checkedFiles = ((ReturnPackageFilesControl)GetControl()).CheckedTaskFiles;
            var selectionStrategy = new CreateReturnPackageFileSelectionStrategy(Site.Data);
            var missing = checkedFiles.Where(taskFile => !selectionStrategy.CanSelectFile(taskFile.ProjectFile)).ToArray();
            if (checkedFiles.Length == 0 || missing.Length == checkedFiles.Length)
            {
                Site.Wizard.MessageService.ShowError(string.Format(StringResources.ReturnPackageCreation_FilesWizardPage_AllMissing,
                    string.Join(", ", missing.Select(taskFile => taskFile.ProjectFile.Filename))));
                return false;
            }
            if (missing.Length > 0)
            {
                Site.Wizard.MessageService.ShowInformation(string.Format(StringResources.ReturnPackageCreation_FilesWizardPage_SomeMissing,
                    string.Join(", ", missing.Select(taskFile => taskFile.ProjectFile.Filename))));
            }
            Site.Data.SelectedTaskFiles = checkedFiles.Except(missing).ToArray();
            return true;
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
