/*
 * Polls the cloud for the migration started by MigrateProjectToCloudHandler, using the operation
 * id that handler stored on the request. Each status response with a project id publishes a
 * subscription event for that project. Once polling ends, the message is copied onto the request.
 * An Error status becomes an exception. Otherwise the cloud project id and external id are stored
 * before the request moves on.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.Package;
using Garletor.ApiClientSdk.Package.Models;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common.PollingMechanism;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class MigrateToCloudStatusHandler : Handler<MigrateToCloudRequestData>
    {
        private readonly IPackageService _packageService;
        private readonly ILogger _logger;
        private readonly IEventAggregator _eventAggregator;

        public MigrateToCloudStatusHandler(IPackageService packageService, ILogger logger, IEventAggregator eventAggregator)
        {
            _packageService = packageService;
            _logger = logger;
            _eventAggregator = eventAggregator;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            try
            {
                // The returned response is not used here. Its effect is the fields HandleAsync
                // sets on the request, and an exception from it is logged and rethrown so later
                // handlers do not run.
                var migrateResponse = HandleAsync(migrateToCloudRequestData).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                throw;
            }

            base.Handle(migrateToCloudRequestData);
        }

        private async Task<PackageMigrateResponse> HandleAsync(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            // Each poll asks for the status of the stored operation id. ContinuationCondition
            // inspects every response, and the settings request a growing interval with timeouts
            // turned off.
            var response = await PollingAgent.PollResponseAsync(() =>
            {
                return _packageService.GetMigrateProjectStatusAsync(migrateToCloudRequestData.MigrateToCloudOperationId);
            }, ContinuationCondition, new PollingSettings
            {
                IncreasePollingInterval = true,
                Rate = 2,
                ShortDuration = 1000,
                Threshold = 40000, //40 seconds
                Timeout = false,
                Logger = _logger
            }).ConfigureAwait(false);

            // The last polled response is read as a PackageMigrateResponse. Its message is copied
            // even when the status is Error.
            var projectCreationResponse = response as PackageMigrateResponse;

            migrateToCloudRequestData.Message = projectCreationResponse.Message;
            if (projectCreationResponse.Status == PackageOperationResponseStatus.Error)
            {
                throw new Exception(projectCreationResponse.Message);
            }

            // The cloud project id and the external id are stored only when the status is not
            // Error.
            migrateToCloudRequestData.LCProjectId = projectCreationResponse.ProjectId;
            _logger.LogInformation("Final id " + projectCreationResponse.ProjectId);
            migrateToCloudRequestData.StudioProjectId = projectCreationResponse.ExternalId;

            return projectCreationResponse;
        }

        private bool ContinuationCondition(object response, object args)
        {
            bool cancel = false;
            if (response is PackageMigrateResponse projectCreationResponse)
            {
                _logger.LogInformation("Received id " + projectCreationResponse.ProjectId);
                _logger.LogInformation($"Received status {projectCreationResponse.Status}");

                if(!String.IsNullOrEmpty(projectCreationResponse.ProjectId))
                {
                    // The event is published on every polled response that carries a project id,
                    // so the same project can be announced more than once.
                    _eventAggregator.Publish(new SubscribeCloudProjectEvent(projectCreationResponse.ProjectId.ToGuid()));
                }

                // The flag is true for a null status or for Error, Completed or Done. A response
                // of any other type leaves it false.
                cancel = projectCreationResponse.Status == null
                    || projectCreationResponse.Status == PackageOperationResponseStatus.Error
                    || projectCreationResponse.Status == PackageOperationResponseStatus.Completed
                    || projectCreationResponse.Status == PackageOperationResponseStatus.Done;
            }

            return cancel;
        }
    }
}
