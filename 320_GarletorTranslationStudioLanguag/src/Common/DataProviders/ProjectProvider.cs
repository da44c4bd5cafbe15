/*
 * Creates a project in the cloud from the data collected by the wizard. SaveProjectAsync maps the
 * wizard data into a request model, describes each file in ProjectFiles and opens a read stream
 * for each one. It then sends both in one create-project call and returns the new project's id.
 * Both helpers walk the same list in the same order, and FileId links each description to its
 * stream.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class ProjectProvider : IProjectProvider
    {
        private readonly IStudioBFFService _studioBFFService;

        public ProjectProvider( IStudioBFFService studioBFFService)
        {
            
            _studioBFFService = studioBFFService;
        }

        // this variant creates the project in LC
        public async Task<string> SaveProjectAsync(LanguageCloud.Interfaces.ILanguageCloudProjectWizardData languageCloudProjectWizardData)
        {
            var projectDataRequestModel = new ProjectDataRequestModel
            {
                SourceLanguage = languageCloudProjectWizardData.SourceLanguage.ToString(),
                TargetLanguages = languageCloudProjectWizardData.TargetLanguages.Select(l => l.ToString()).ToList(),
                AllowWorkflowManagement = languageCloudProjectWizardData.Entitlements.AllowWorkflowManagement,
                WorkflowId = languageCloudProjectWizardData.WorkflowId,
                ProjectTemplateId = languageCloudProjectWizardData.ProjectTemplate?.Id,
                ProjectName = languageCloudProjectWizardData.ProjectName,
                DueDate = languageCloudProjectWizardData.DueDate,
                LocationName = languageCloudProjectWizardData.Location.Name,
                LocationId = languageCloudProjectWizardData.Location.Id,
                Description = languageCloudProjectWizardData.Description,
                PricingModelId = languageCloudProjectWizardData.PricingModelId,
                ConfigurationId = languageCloudProjectWizardData.FileTypeSettings.ConfigurationId,
                TranslationProfileId = languageCloudProjectWizardData.TranslationProfileId,
                AllowSourceEditing = languageCloudProjectWizardData.AllowSourceEditing,
                ProjectFiles = GetProjectFiles(languageCloudProjectWizardData.ProjectFiles)
            };

            // Streams are opened only after the request model is built, so a missing or unreadable
            // file makes FileStream throw here, before any call to the service.
            var multipartRequestFiles = GetFileStreams(languageCloudProjectWizardData.ProjectFiles);

            var result = new CreateProjectResponse();
            result = await _studioBFFService.CreateProjectAsync(projectDataRequestModel, multipartRequestFiles);

            // The id is taken from the service's response as it is.
            return result.ProjectId;
        }

        
        /// <summary>
        /// Opens each file at FilePath for reading with FileMode.Open, so the file must already
        /// exist. The streams are returned to the caller still open.
        /// </summary>
        private static List<MultipartRequestReaderFile> GetFileStreams(List<LCProjectWizard.General.Model.File> projectFiles)
        {
            var result = new List<MultipartRequestReaderFile>();

            foreach (var file in projectFiles)
            {
                result.Add(new MultipartRequestReaderFile
                {
                    FileName = file.FileName,
                    FileId = file.Id,
                    Body = new FileStream(file.FilePath, FileMode.Open, System.IO.FileAccess.Read)
                });
            }
            return result;
        }

        /// <summary>
        /// Produces metadata only, namely the extension, usage, name and id of each file, without
        /// its content.
        /// </summary>
        private static List<ProjectFileModel> GetProjectFiles(List<LCProjectWizard.General.Model.File> files)
        {
            var result = new List<ProjectFileModel>();
            foreach(var file in files)
            {
                result.Add(new ProjectFileModel
                {
                    Extension = file.FileExtension,
                    Usage = file.Usage,
                    Name = file.FileName,
                    FileId = file.Id
                });
            }
            return result;
        }

        
    }
}
