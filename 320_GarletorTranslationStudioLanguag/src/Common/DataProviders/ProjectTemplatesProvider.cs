/*
 * Reads project templates and their settings from the Studio BFF service for the project wizard.
 * GetProjectTemplates maps each template into a ProjectTemplateModel and derives its languages
 * from the template's language directions. GetProjectTemplateSettings fetches one template's
 * settings. Both catch every exception, show an error dialog when the parser recognises a cloud
 * error, and return what they have instead of throwing.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class ProjectTemplatesProvider : IProjectTemplatesProvider
    {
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
        /// sourceLanguage and targetLanguages default to null and are passed to the service
        /// unchanged, together with locationId.
        /// </summary>
        public async Task<ObservableCollection<ProjectTemplateModel>> GetProjectTemplates(string locationId, string sourceLanguage = null, List<string> targetLanguages = null)
        {
            var result = new ObservableCollection<ProjectTemplateModel>();
            try
            {
                var projectTemplateResponse =
                    await _bffService.GetProjectTemplatesAsync(locationId, sourceLanguage, targetLanguages);

                foreach (var projectTemplate in projectTemplateResponse.Items)
                {
                    var model = new ProjectTemplateModel()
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

                    // Templates with no language directions are still added, with SourceLanguage
                    // and TargetLanguages left unset.
                    if (projectTemplate.LanguageDirections.Any())
                    {
                        // The first direction decides the source language. Directions are then
                        // filtered by comparing their SourceLanguage string to the IsoAbbreviation
                        // of the Language built here.
                        model.SourceLanguage = new Language(projectTemplate.LanguageDirections[0].SourceLanguage);

                        // Directions whose source differs from the first one are skipped, so a
                        // template mixing two sources gets targets for the first source only.
                        var targetLanguagesLanguageDirections = projectTemplate.LanguageDirections
                            .Where(ld => ld.SourceLanguage.Equals(model.SourceLanguage.IsoAbbreviation));
                        model.TargetLanguages = new List<Language>();
                        foreach (var modelTargetLanguage in targetLanguagesLanguageDirections)
                        {
                            model.TargetLanguages.Add(new Language(modelTargetLanguage.TargetLanguage));
                        }
                    }
                    result.Add(model);
                }
            }
            catch (Exception e)
            {
                // Any exception lands here, including one thrown part way through the loop, and
                // templates mapped before it stay in the result.
                var cloudError = _cloudExceptionParser.GetError(e);
                if (cloudError != null)
                {
                    var message = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProjectsTemplates_CloudExceptionMessageContext);
                    _messageService.ShowError(message.Message, message.Title);
                }
            }           

            return result;
        }

        public async Task<ProjectTemplateSettings> GetProjectTemplateSettings(string projectTemplateId)
        {
            // This starts as null, so a failed call returns null and callers must check for it.
            ProjectTemplateSettings projectTemplateSettings = null;
            try
            {
                projectTemplateSettings = await _bffService.GetProjectTemplateSettingsAsync(projectTemplateId);
            }
            catch (Exception e)
            {
                var cloudError = _cloudExceptionParser.GetError(e);
                if (cloudError != null)
                {
                    var message = LanguageCloudExceptionMessageFormatter.GetMessage(cloudError, StringResources.LCProjectsTemplateSettings_CloudExceptionMessageContext);
                    _messageService.ShowError(message.Message, message.Title);
                }
            }               
            
            return projectTemplateSettings;
        }
    }
}
