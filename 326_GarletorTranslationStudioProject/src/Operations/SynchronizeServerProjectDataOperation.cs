using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Brings a published project up to its server's latest package at once (the file actions run it before they
    /// look at the files' check-outs), through the project's publish operation, as the commute server manager does
    /// once a minute. The user must be signed in to the project's server. The result tells whether a package came.
    /// </summary>
    internal class SynchronizeServerProjectDataOperation : AbstractProjectOperation
    {
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly ILogger _logger;
        // The package's project file is read by the publish operation, through the provider's own serializer.
        private readonly IProjectRepositorySerializer _projectRepositorySerializer;
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id => "SynchronizeServerProjectDataOperation";

        public SynchronizeServerProjectDataOperation(IProjectOperationSpecification projectOperationSpecification,
            IIdentityInfoCache identityInfoCache, ILoggerFactory loggerFactory,
            IProjectRepositorySerializer projectRepositorySerializer, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(projectOperationSpecification)
        {
            _identityInfoCache = identityInfoCache;
            _logger = loggerFactory.CreateLogger<SynchronizeServerProjectDataOperation>();
            _projectRepositorySerializer = projectRepositorySerializer;
            _commuteClientFactory = commuteClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            if (!project.IsPublished)
            {
                throw new InvalidOperationException(StringResources.ProjectUnpublishedInvalidOperationMessage);
            }

            var publication = project.PublishProjectOperation;
            var serverUri = publication.UnqualifiedServerUri;
            if (!_commuteClientFactory.SupportsServerUri(publication.ServerUri) || !_identityInfoCache.ContainsKey(serverUri.AbsoluteUri))
            {
                throw new InvalidOperationException(string.Format(StringResources.SynchronizeServerProjectDataOperation_NotSignedIn, serverUri));
            }

            var updated = ((PublishProjectOperation)publication).Synchronize();
            if (updated)
            {
                _logger.LogInformation("Project {0} brought up to the latest package of {1}", project.Name, serverUri);
            }
            return new SimpleBooleanProjectOperationResult { IsSuccesful = true, Result = updated };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override bool Equals(object obj)
        {
            return obj is SynchronizeServerProjectDataOperation;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
