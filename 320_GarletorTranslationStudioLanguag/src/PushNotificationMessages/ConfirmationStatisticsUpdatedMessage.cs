/*
 * Copies the confirmation statistics pushed for one target file into that file of the matching
 * local project. If the payload cannot be parsed, a warning is logged and the message is dropped.
 * If no loaded project has the payload's ProjectId, nothing happens. Otherwise UnifyDetails sums
 * details that share a confirmation level string, and GetConfirmationLevel maps each level name
 * onto the core ConfirmationLevel enum. Counts are assigned only where they differ from the file's
 * current ones, and only then are the statistics updated and a RefreshFilesViewServiceEvent
 * published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using MideLix.PushNotificationProvider.Messages;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    public class ConfirmationStatisticsUpdatedMessage : IMessage
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        
        public ConfirmationStatisticsUpdatedMessage(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, ILogger logger)
        {
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _logger = logger;
        }

        public string Key => "ConfrimationStatisticsUpdated";

        public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

        public Guid GetTargetId(string payload)
        {
            var confirmationStatisticsUpdatedModel = JsonConvert.DeserializeObject<ConfirmationStatisticsUpdatedModel>(payload);
            return confirmationStatisticsUpdatedModel.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            // Declared outside the try so the rest of the method can use the parsed model after
            // the catch has returned.
            ConfirmationStatisticsUpdatedModel response = null;
            try
            {
                response = JsonConvert.DeserializeObject<ConfirmationStatisticsUpdatedModel>(payload);
            }
            catch (Exception e)
            {
                _logger.LogWarning($"Error when deserializing confirmation statistics updated response model {payload};  {e}");
                return;
            }

            var projectGuid = response.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");
            
            var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
            if (localLCProject != null)
            {
                // First throws InvalidOperationException when no translatable file has the
                // payload's TargetFileId.
                var file = localLCProject.GetTranslatableFiles().First(f => f.Guid == response.TargetFileId.ToGuid());
                // Details are merged first so that each level is compared and assigned once, with
                // its total.
                var unifiedDetails = UnifyDetails(response.ConfirmationStatistics.Details);
                var statisticsChanged = false;
                foreach (var confirmationLevelProp in unifiedDetails)
                {
                    var confirmationLevel = GetConfirmationLevel(confirmationLevelProp.ConfirmationLevel);
                    var countData = GetCountData(confirmationLevelProp.Value);
                    // The comparison skips unchanged levels, so an identical push causes no Update
                    // call and no event.
                    if (!file.ConfirmationStatistics[confirmationLevel].Equals(countData))
                    {
                        file.ConfirmationStatistics[confirmationLevel].Assign(countData);
                        statisticsChanged = true;
                    }
                }

                // Update runs once, after all levels are assigned, and only when at least one
                // level changed.
                if (statisticsChanged)
                {
                    file.ConfirmationStatistics.Update();
                    _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
                }
            }
        }

        /// <summary>
        /// Level strings are compared with ==, which is ordinal and case-sensitive, so "draft" and
        /// "Draft" stay separate. The first item of each level is added to the result as the same
        /// object and later items are summed into it, which changes that input item too. Example:
        /// [draft words 3, draft words 2, translated words 5] gives [draft words 5, translated
        /// words 5]. An empty list gives an empty list.
        /// </summary>
        private List<ConfirmationDetailsModel> UnifyDetails(List<ConfirmationDetailsModel> details)
        {
            var unifiedDetails = new List<ConfirmationDetailsModel>();
            details.Aggregate(unifiedDetails, (current, item) =>
            {
                var existing = current.FirstOrDefault(l => l.ConfirmationLevel == item.ConfirmationLevel);
                if (existing != null)
                {
                    existing.Value.Characters += item.Value.Characters;
                    existing.Value.Words += item.Value.Words;
                    existing.Value.Segments += item.Value.Segments;
                }
                else
                {
                    current.Add(item);
                }

                return current;
            });

            return unifiedDetails;
        }

        /// <summary>
        /// Copies the push model's characters, words and segments into the ProjectApi CountData
        /// implementation that the file statistics take.
        /// </summary>
        private ICountData GetCountData(PushNotificationMessageModels.CountData countData)
        {
            return new Garletor.ProjectApi.Implementation.Statistics.CountData
            {
                Characters = countData.Characters,
                Words = countData.Words,
                Segments = countData.Segments
            };
        }

        private Core.Globalization.ConfirmationLevel GetConfirmationLevel(string confirmationLevel)
        {
            // Only the first character is uppercased, for example "approvedTranslation" becomes
            // "ApprovedTranslation" before the enum parse. An empty string makes the indexer throw
            // IndexOutOfRangeException.
            var confirmationLevelName = confirmationLevel[0].ToString().ToUpper() + confirmationLevel.Substring(1);
            var success = Enum.TryParse(confirmationLevelName, out ConfirmationLevel modelConfirmationLevel);
            if (success)
            {
                switch (modelConfirmationLevel)
                {
                    // Blank has no core value of the same name and maps to Unspecified. Every
                    // other listed name maps to the core value with the same name.
                    case ConfirmationLevel.Blank:
                        return Core.Globalization.ConfirmationLevel.Unspecified;
                    case ConfirmationLevel.Draft:
                        return Core.Globalization.ConfirmationLevel.Draft;
                    case ConfirmationLevel.Translated:
                        return Core.Globalization.ConfirmationLevel.Translated;
                    case ConfirmationLevel.RejectedTranslation:
                        return Core.Globalization.ConfirmationLevel.RejectedTranslation;
                    case ConfirmationLevel.ApprovedTranslation:
                        return Core.Globalization.ConfirmationLevel.ApprovedTranslation;
                    case ConfirmationLevel.RejectedSignOff:
                        return Core.Globalization.ConfirmationLevel.RejectedSignOff;
                    case ConfirmationLevel.ApprovedSignOff:
                        return Core.Globalization.ConfirmationLevel.ApprovedSignOff;
                    default:
                        return Core.Globalization.ConfirmationLevel.Unspecified;
                }
            }
            
            // Unparsable names also map to Unspecified. Several details can therefore write into
            // the Unspecified entry one after another in the caller's loop.
            _logger.LogWarning($"Error when deserializing confirmation level {confirmationLevel}");
            return Core.Globalization.ConfirmationLevel.Unspecified;
        }
    }
}
