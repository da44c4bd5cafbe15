/*
 * Creates the summary view model from wizard data. Data of any other IWizardData type becomes null
 * through the as cast and is passed on as null.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationSummary
{
    internal class ProjectMigrationSummaryViewModelBuilder
    {
        public IWizardPageViewModel Build(IWizardData wizardData)
        {
            var projectMigrationWizardData = wizardData as ProjectMigrationWizardData;

            return new ProjectMigrationSummaryViewModel(projectMigrationWizardData);
        }
    }
}
