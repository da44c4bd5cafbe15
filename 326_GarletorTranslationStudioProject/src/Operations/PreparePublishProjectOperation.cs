using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Prepares the publication of a local project on a project server: names the server (a commute client address,
    /// "ps.https://...") and the organization the project goes to, with the user signed in to the server, and hands
    /// out the project's publish operation, which the upload and publish jobs then run.
    /// </summary>
    public class PreparePublishProjectOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
        private readonly IIdentityInfoCache _identityInfoCache;

        private static string Id => "PreparePublishProjectOperation";

        public PreparePublishProjectOperation(IProjectOperationSpecification projectOperationSpecification, IProjectPathUtil projectPathUtil,
            IProjectServerCommuteClientFactory commuteClientFactory, IIdentityInfoCache identityInfoCache, IUserManagerClientFactory userManagerClientFactory)
            : base(projectOperationSpecification)
        {
            // The project keeps its own folder and the user is the one signed in to the server, so the path util
            // and the user manager the factory hands every operation are not needed here.
            _commuteClientFactory = commuteClientFactory;
            _identityInfoCache = identityInfoCache;
        }

        /// <summary>
        /// Expects the server address and the organization path, in that order.
        /// </summary>
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            if (args.Length != 2 || !(args[0] is Uri) || !(args[1] is string))
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            var serverUri = (Uri)args[0];
            var credentials = _identityInfoCache.GetUserCredentials(_commuteClientFactory.GetUnqualifiedServerUri(serverUri));
            var serverUserName = credentials.GetUserName();
            var publishProjectOperation = (PublishProjectOperation)project.PublishProjectOperation;
            publishProjectOperation.Prepare(_commuteClientFactory, serverUri, (string)args[1], serverUserName,
                credentials.UserName, credentials.UserType.ToString());

            return new SimpleBooleanProjectOperationResult { IsSuccesful = true, Result = publishProjectOperation };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override bool Equals(object obj)
        {
            return obj is PreparePublishProjectOperation;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
