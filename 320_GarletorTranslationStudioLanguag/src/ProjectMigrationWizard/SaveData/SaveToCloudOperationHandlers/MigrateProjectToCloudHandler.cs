/*
 * Sends the save-to-cloud migration request for the project. It assembles one language direction
 * per target language, the selected location, translation engine, optional pricing model, workflow
 * and template, the due date, and the project's file type settings as JSON. The request references
 * the package by FmsPackageId, which must already be set on the request data. The returned
 * operation id is stored for MigrateToCloudStatusHandler to poll. Errors are logged and rethrown,
 * which stops the chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Garletor.ApiClientSdk.Package;
using Garletor.ApiClientSdk.Package.Models;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Platform.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class MigrateProjectToCloudHandler : Handler<MigrateToCloudRequestData>
    {
        private readonly IProjectMigrationWizardData _migrationWizardData;
        private readonly IPackageService _packageService;
        private readonly ILogger _logger;

        public MigrateProjectToCloudHandler(IProjectMigrationWizardData migrationWizardData, IPackageService packageService, ILogger logger)
        {
            _migrationWizardData = migrationWizardData;
            _packageService = packageService;
            _logger = logger;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            try
            {
                // Blocks on the async call. ConfigureAwait(false) inside MigrateProject keeps its
                // continuations off the captured context, which a thread blocking here would
                // otherwise deadlock.
                var response = MigrateProject(migrateToCloudRequestData.FmsPackageId).ConfigureAwait(false).GetAwaiter().GetResult();
                migrateToCloudRequestData.MigrateToCloudOperationId = response.Id;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                throw;
            }

            base.Handle(migrateToCloudRequestData);
        }

        private async Task<PreparePackageMigrateResponse> MigrateProject(string fmsPackageId)
        {
            var projectLanguages = new List<LanguageDirection>();
            // For a source language and two target languages this yields two directions, each
            // pairing the project source language with one target, using ToString on both.
            _migrationWizardData.Project.TargetLanguages.ToList()
                .ForEach(l => projectLanguages.Add(new LanguageDirection
                {
                    SourceLanguage = _migrationWizardData.Project.SourceLanguage.ToString(),
                    TargetLanguage = l.ToString()
                }));


            // Serialize File Type Settings to a JSON string
            ISettingsBundle projectSettingsBundle = _migrationWizardData.Project.Settings;
            IFileTypeManagerConfiguration fileTypeManagerConfig = _migrationWizardData.Project.FileTypeConfiguration.FileTypeManagerConfiguration;
            FileTypeSupport.Framework.IntegrationApi.IFileTypeDefinition[] fileTypeDefs = _migrationWizardData.Project.FileTypeConfiguration.FilterManager.FileTypeDefinitions;
            // The serializer combines the project settings bundle, the file type manager
            // configuration and the filter manager's file type definitions into a single JSON
            // string.
            var fileTypeSettingsJsonSerializer = new FileTypeSettingsJsonSerializer(projectSettingsBundle, fileTypeManagerConfig, fileTypeDefs, _logger);

            var saveProjectRequest = new SaveProjectToCloudRequest
            {
                Name = _migrationWizardData.ProjectName,
                DueBy = string.Format("{0:yyyy-MM-ddTHH:mm:ss.fffZ}", _migrationWizardData.DueDateTime?.ToUniversalTime()),
                Location = _migrationWizardData.SelectedLocation.Id,
                Configuration = new ProjectConfigurationDetails
                {
                    TranslationProfile = new ConfigurationItem {Id = _migrationWizardData.SelectedTranslationEngine.Id, Strategy = "COPY"},
                    PricingModel = _migrationWizardData.SelectedPricingModel != null ? new ConfigurationItem
                    {
                        Id = _migrationWizardData.SelectedPricingModel.Id,
                        Strategy = "COPY"
                    } : null,
                    Workflow = _migrationWizardData.SelectedWorkflow != null ? new ConfigurationItem
                    {
                        Id = _migrationWizardData.SelectedWorkflow.Id,
                        Strategy = "COPY"
                    } : null
                },
                LanguageDirections = projectLanguages,
                StoredFileId = fmsPackageId,
                JsonFileTypeSettings = fileTypeSettingsJsonSerializer.GenerateJsonFileTypeSettings(),
                Template = _migrationWizardData.SelectedProjectTemplate?.Id,
            };

            return await _packageService.MigrateProjectsAsync(saveProjectRequest).ConfigureAwait(false);
        }
    }
}
