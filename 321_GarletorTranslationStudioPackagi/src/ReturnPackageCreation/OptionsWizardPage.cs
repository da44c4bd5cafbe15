/*
 * Moves the package path and comment between the wizard data and its control. On show it proposes
 * a default path when none is set yet. On Next it writes the control's values back, and it refuses
 * a blank path.
 */
using System.IO;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's options page: where the package is written (at first the project's Returned
    /// Packages folder, named after the project) and its comment.
    /// </summary>
    public class OptionsWizardPage : AbstractInternalWizardPage<ICreateReturnPackageWizardData>
    {
        /// <summary>
        /// Folder beside the project file that holds the default package.
        /// </summary>
        private const string ReturnedPackagesFolderName = "Returned Packages";

        private ReturnPackageOptionsControl _control;

        public override IWizardControl GetControl()
        {
            // Built once and reused, so OnShow and OnNext work on the same control.
            return _control ?? (_control = new ReturnPackageOptionsControl());
        }

        public override void OnShow(bool first, bool back)
        {
            var data = Site.Data;
            if (string.IsNullOrEmpty(data.PackageTargetFilePath))
            {
                // Example: a project file in D:\Work\Demo for a project named Demo gives
                // D:\Work\Demo\Returned Packages\Demo followed by
                // FileTypes.ReturnPackageFileExtension. This happens only when the path is empty,
                // so a path chosen earlier survives going back.
                data.PackageTargetFilePath = Path.Combine(Path.GetDirectoryName(data.Project.ProjectFilePath), ReturnedPackagesFolderName,
                    data.Project.Name + FileTypes.ReturnPackageFileExtension);
            }
            var control = (ReturnPackageOptionsControl)GetControl();
            control.PackageFilePath = data.PackageTargetFilePath;
            control.Comment = data.Comment;
        }

        public override bool OnNext()
        {
            var control = (ReturnPackageOptionsControl)GetControl();
            // Only an empty or whitespace path is refused; the path is not checked further here.
            if (string.IsNullOrWhiteSpace(control.PackageFilePath))
            {
                Site.Wizard.MessageService.ShowError(StringResources.ReturnPackageOptions_NoPackageFile);
                return false;
            }
            Site.Data.PackageTargetFilePath = control.PackageFilePath;
            Site.Data.Comment = control.Comment;
            return true;
        }

        public override void Dispose()
        {
            // The control is null when the page was never shown.
            _control?.Dispose();
        }
    }
}
