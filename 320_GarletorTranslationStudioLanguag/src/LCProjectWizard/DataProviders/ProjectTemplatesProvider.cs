/*
 * Fetches project templates and template settings from a backend service for the project wizard,
 * and turns each template into a model the wizard can bind to. Both methods catch any exception
 * and pass it to the exception parser. They show a formatted error dialog only when the parser
 * returns a cloud error; otherwise the failure stays silent. Either way the caller gets what was
 * built so far.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchService.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public class ProjectTemplatesProvider : IProjectTemplatesProvider
    {
        /// <summary>
        /// The constructor stores the three dependencies as given and does not check them for null.
        /// </summary>
        private readonly IStudioBFFService _bffService;
        private readonly IMessageService _messageService;
        private readonly ICloudExceptionParser _cloudExceptionParser;

        public ProjectTemplatesProvider(IStudioBFFService bffService, ICloudExceptionParser cloudExceptionParser, IMessageService messageService)
        {
            _bffService = bffService;
            _messageService = messageService;
            _cloudExceptionParser = cloudExceptionParser;
        }

        /// <summary>
        /// The optional language filters default to null and are passed to the service unchanged.
        /// </summary>
        public async Task<ObservableCollection<ProjectTemplateModel>> GetProjectTemplates(string locationId, string sourceLanguage = null, List<string> targetLanguages = null)
        {
            // The collection is created before the call, so a failed request returns it empty, or
            // partly filled if the failure happens during the loop.
            var result = new ObservableCollection<ProjectTemplateModel>();
            try
            {

                var projectTemplates = await _bffService.GetProjectTemplatesAsync(locationId, sourceLanguage, targetLanguages);
                foreach (var projectTemplate in projectTemplates.Items)
                {
                    // LocationPath keeps only the part after the last backslash, so
                    // "Root\Team\Sales" becomes "Sales"; a path with no backslash is kept whole.
                    var projectTemplateModel = new ProjectTemplateModel
                    {
                        Id = projectTemplate.Id,
                        Description = projectTemplate.Description,
                        Name = projectTemplate.Name,
                        FileTypeConfigurationId = projectTemplate.FileProcessingConfigurationId,
                        TranslationEngineId = projectTemplate.TranslationProfileId,
                        LocationPath = projectTemplate.LocationPath.Split('\\').LastOrDefault(),
                        LocationId = projectTemplate.Location,
                        WorkflowId = projectTemplate.WorkflowId,
                        PricingModelId = projectTemplate.PricingModelId
                    };
                    // The source language comes from the first direction only, and every direction
                    // adds its target, so directions en→de and en→fr give source en and targets
                    // de, fr. A template with no directions leaves both properties unset.
                    if (projectTemplate.LanguageDirections.Any())
                    {
                        projectTemplateModel.SourceLanguage = new Language(projectTemplate.LanguageDirections[0].SourceLanguage);
                        projectTemplateModel.TargetLanguages =
                            new List<Language>(projectTemplate.LanguageDirections.Length);
                        foreach (var languageDirection in projectTemplate.LanguageDirections)
                        {
                            projectTemplateModel.TargetLanguages.Add(new Language(languageDirection.TargetLanguage));
                        }
                    }
                    result.Add(projectTemplateModel);
                }
            }
            catch (Exception ex)
            {
                var cloudError = _cloudExceptionParser.GetError(ex);
                // If the error is not recognised as a cloud error, no dialog is shown.
                if (cloudError is null)
                {
                    return result;
                }

                // The formatter pairs the cloud error with a templates-specific context string to
                // build the dialog's title and message.
                var exceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProjectsTemplates_CloudExceptionMessageContext);
                _messageService.ShowError(exceptionMessage.Message, exceptionMessage.Title);
            }

            return result;


        }

        public async Task<ProjectTemplateSettings> GetProjectTemplateSettings(string projectTemplateId)
        {
            // The result stays null on any failure, so callers must handle a null result.
            ProjectTemplateSettings projectTemplateSettings = null;
            try
            {
                projectTemplateSettings = await _bffService.GetProjectTemplateSettings(projectTemplateId);                
            }
            catch (Exception ex)
            {
                var cloudError = _cloudExceptionParser.GetError(ex);
                if (cloudError is null)
                {
                    return projectTemplateSettings;
                }

                var exceptionMessage = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProjectsTemplateSettings_CloudExceptionMessageContext);
                _messageService.ShowError(exceptionMessage.Message, exceptionMessage.Title);
            }

            return projectTemplateSettings;
        }
    }
}
