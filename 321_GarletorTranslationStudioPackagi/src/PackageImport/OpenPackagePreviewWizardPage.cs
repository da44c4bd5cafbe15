using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// The open package wizard's preview: the package's type, project, task, dates, people and word counts as its
    /// properties control shows them. A package that can't be read (or that the licence does not let open) is told to
    /// the user, and the wizard goes no further.
    /// </summary>
    public class OpenPackagePreviewWizardPage : AbstractInternalWizardPage<IOpenPackageWizardData>
    {
        private OpenPackagePreviewControl _control;

        public override IWizardControl GetControl()
        {
            return _control ?? (_control = new OpenPackagePreviewControl());
        }

        public override void OnShow(bool first, bool back)
        {
            IPackageProject packageProject;
            try
            {
                packageProject = Site.Data.PackageProject;
            }
            catch (ProjectApiException e)
            {
                CanNext = false;
                Site.Wizard.MessageService.ShowError(e.Message);
                return;
            }

            var propertiesControl = ((OpenPackagePreviewControl)GetControl()).PropertiesControl;
            propertiesControl.PackageType = packageProject.PackageType;
            propertiesControl.Project = packageProject;
            propertiesControl.Comment = packageProject.Comment;
            CanNext = true;
        }

        public override bool OnNext()
        {
            return CanNext;
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }
    }
}
