/*
 * Reacts to a "FileTypeSettingsChanged" push message by running "RefreshProjectOperation" on the
 * local project whose Guid matches the payload's ProjectId. CanProcessFor and GetTargetId use that
 * same project Guid. The operation is invoked with only its name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    internal class FileTypeSettingsChangedMessage: IMessage
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly ILogger<FileTypeSettingsChangedMessage> _logger;
        
        public FileTypeSettingsChangedMessage(IProjectManagementService projectManagementService, ILogger<FileTypeSettingsChangedMessage> logger)
        {
            _projectManagementService = projectManagementService;
            _logger = logger;
        }

        public string Key => "FileTypeSettingsChanged";

        /// <summary>
        /// True only when a loaded project has this Guid, which matches what GetTargetId returns.
        /// </summary>
        public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

        public Guid GetTargetId(string payload)
        {
            var fileTypeSettingsChangedMode = JsonConvert.DeserializeObject<FileTypeSettingsChangedModel>(payload);
            return fileTypeSettingsChangedMode.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            var fileTypeSettingsChangedMode = JsonConvert.DeserializeObject<FileTypeSettingsChangedModel>(payload);
            var projectGuid = fileTypeSettingsChangedMode.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");
            
            var configurationId = fileTypeSettingsChangedMode.ConfigurationId;
            // The null-conditional leaves settingIds null instead of throwing when the payload has
            // no SettingIds list.
            var settingIds = fileTypeSettingsChangedMode.SettingIds?.ToArray();
            var localLCProject = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == projectGuid);
            // The project is chosen with FirstOrDefault on the Guid taken from the payload.
            var refreshProjectOperationResult = await localLCProject.ExecuteOperationAsync("RefreshProjectOperation");
        }
    }
}
