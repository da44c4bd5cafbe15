/*
 * Builds the project wizard data from a caller's ProjectWizardData request. It starts from a fresh
 * object made by the project management service and copies across only values that are non-blank
 * or that exist on disk. Each content path is sorted into files or folders, and a template or
 * reference project is set only when its file exists, with the template taking precedence.
 */
using System.IO;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    internal class ProjectWizardDataBuilder
    {
        private readonly IProjectManagementService _projectManagementService;

        public ProjectWizardDataBuilder(IProjectManagementService projectManagementService)
        {
            _projectManagementService = projectManagementService;
        }

        public IProjectWizardData Build(ProjectWizardData projectWizardData)
        {
            var projectWizard = _projectManagementService.CreateNewProjectWizardData();
            
            // Null or empty content leaves the file and folder lists as the service created them.
            if (projectWizardData.Content != null && projectWizardData.Content.Count > 0)
            {
                foreach (var data in projectWizardData.Content)
                {
                    // A path is tested as a file first, and one that is neither an existing file
                    // nor an existing directory is dropped without error.
                    if (File.Exists(data))
                    {
                        projectWizard.AddFiles.Add(data);
                    }
                    else if(Directory.Exists(data)) 
                    {
                        projectWizard.AddFolders.Add(data);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(projectWizardData.ProjectName))
            {
                projectWizard.ProjectName = projectWizardData.ProjectName;
            }

            // File.Exists returns false for null, so a missing template or reference path is
            // skipped.
            if (File.Exists(projectWizardData.ProjectTemplate))
            {
                projectWizard.SelectedProjectTemplate = projectWizardData.ProjectTemplate;
            }

            // The reference project is used only if SelectedProjectTemplate is still null after
            // the template step, so when both files exist only the template is set.
            if (File.Exists(projectWizardData.ProjectReference) && 
                projectWizard.SelectedProjectTemplate == null )
            {
                projectWizard.SelectedReferenceProject = projectWizardData.ProjectReference;
            }

            return projectWizard;
        }
    }
}
