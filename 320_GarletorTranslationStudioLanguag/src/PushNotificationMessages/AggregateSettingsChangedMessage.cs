/*
 * Handles a push message saying that aggregate settings of a project changed, and refreshes those
 * settings on the matching local project. The payload is parsed into
 * AggregateSettingsChangedModel, and its ProjectId, turned into a Guid, picks the project.
 * ProcessAsync then builds a StudioBFF client for that project's account, a CloudExceptionParser
 * and a project integrator. It passes them, with the group ids, the optional configuration id and
 * the setting ids, to the project's "RefreshProjectSettingsOperation". CanProcessFor and
 * GetTargetId both work on the same project Guid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    public class AggregateSettingsChangedMessage : IMessage
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IApiClientBuilder _apiClientBuilder;
        /// <summary>
        /// Kept as a field because ProcessAsync creates a new CloudExceptionParser logger from it
        /// for each message.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<AggregateSettingsChangedMessage> _logger;
        private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;
        public AggregateSettingsChangedMessage(IProjectManagementService projectManagementService, IApiClientBuilder apiClientBuilder, ILoggerFactory loggerFactory, ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
        {
            _projectManagementService = projectManagementService;
            _apiClientBuilder = apiClientBuilder;
            _loggerFactory = loggerFactory;
            _logger = _loggerFactory.CreateLogger<AggregateSettingsChangedMessage>();
            _languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
        }

        public string Key => "AggregateSettingsChanged";

        /// <summary>
        /// True only when a loaded project has this Guid, which is the value GetTargetId reads from
        /// the payload's ProjectId.
        /// </summary>
        public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

        public Guid GetTargetId(string payload)
        {
            // Each call parses the payload on its own, and ProcessAsync parses it again, so no
            // parsed model is kept between calls.
            var aggregateSettingsChangedModel = JsonConvert.DeserializeObject<AggregateSettingsChangedModel>(payload);
            return aggregateSettingsChangedModel.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            var aggregateSettingsChangedModel = JsonConvert.DeserializeObject<AggregateSettingsChangedModel>(payload);
            var projectGuid = aggregateSettingsChangedModel.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");

            // The null-conditional leaves configurationId null when the payload has no
            // ConfigurationId, and the operation then receives a null Guid?.
            Guid? configurationId = aggregateSettingsChangedModel.ConfigurationId?.ToGuid();
            
            var settingIds = aggregateSettingsChangedModel.SettingIds.ToArray();
            var localLCProject = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == projectGuid);
            var groupsToUpdate = aggregateSettingsChangedModel.GroupIds.ToArray();
            // The client is built for the AccountId of the project that was found, so each message
            // addresses the tenant that owns that project.
            var studioBffService = _apiClientBuilder
                .BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(localLCProject.AccountId);
            var cloudExceptionParser = new CloudExceptionParser(_loggerFactory.CreateLogger<CloudExceptionParser>());
            var languageCloudProjectIntegrator = _languageCloudProjectIntegratorBuilder.Build(_projectManagementService);
            // After the operation name, the arguments go in this order: client, integrator,
            // exception parser, group ids, configuration id, setting ids.
            var refreshProjectSettingsOperationResult = await localLCProject
                .ExecuteOperationAsync("RefreshProjectSettingsOperation", studioBffService, languageCloudProjectIntegrator, cloudExceptionParser, groupsToUpdate, configurationId, settingIds);
        }
    }
}
