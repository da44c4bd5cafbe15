/*
 * Turns a "BatchTranslateCompleted" push payload into a BatchTranslateFinishedEvent published on
 * the event aggregator. The message is not tied to a project: CanProcessFor accepts every Guid and
 * GetTargetId returns Guid.Empty.
 */
using System;
using System.Threading.Tasks;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.Desktop.Platform.Services;
using MideLix.PushNotificationProvider.Messages;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    public class BatchTranslateMessage : IMessage
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;

        public BatchTranslateMessage(IEventAggregator eventAggregator, ILogger logger)
        {
            _eventAggregator = eventAggregator;
            _logger = logger;
        }

        public string Key => "BatchTranslateCompleted";

        public bool CanProcessFor(Guid guid) => true;

        public Guid GetTargetId(string payload) => Guid.Empty;

        /// <summary>
        /// Runs synchronously and always returns a completed task. An exception from either
        /// deserializing or publishing is logged as a warning and not rethrown, so the returned
        /// task never faults.
        /// </summary>
        public Task ProcessAsync(string payload)
        {
            try
            {
                _logger.LogInformation($"Processing {Key} message");
                var response = JsonConvert.DeserializeObject<BatchTranslateResponseModel>(payload);
                _eventAggregator.Publish(new BatchTranslateFinishedEvent(response));
            }
            catch (Exception e)
            {
                _logger.LogWarning($"Error when deserializing batch translate response model;  {e}");
                return Task.CompletedTask;
            }

            return Task.CompletedTask;
        }
    }
}
