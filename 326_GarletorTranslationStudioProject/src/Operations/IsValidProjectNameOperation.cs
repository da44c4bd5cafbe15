using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Asks the server whether a name is free for a published project in its organization (or in the organization
    /// given): the result's success and value say whether the name can be used.
    /// </summary>
    internal class IsValidProjectNameOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
        private readonly IUserManagerClientFactory _userManagerClientFactory;

        private static string Id => "IsValidProjectNameOperation";

        public IsValidProjectNameOperation(IProjectOperationSpecification projectOperationSpecification,
            IProjectServerCommuteClientFactory commuteClientFactory, IUserManagerClientFactory userManagerClientFactory)
            : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
            _userManagerClientFactory = userManagerClientFactory;
        }

        /// <summary>
        /// Takes the name, and optionally the organization path; without one the project's organization is asked.
        /// </summary>
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            ValidateArguments(args, out var name, out var organizationPath);
            var publishOperation = project.PublishProjectOperation;
            organizationPath = organizationPath ?? publishOperation.OrganizationPath;

            Guid organizationId;
            // The user manager is signed in with the credentials kept for the server.
            using (IUserManagerClient userManagerClient = _userManagerClientFactory.Create(publishOperation.UnqualifiedServerUri.AbsoluteUri))
            {
                organizationId = userManagerClient.GetResourceGroupId(organizationPath);
            }

            var commuteClient = _commuteClientFactory.CreateCommuteClient(publishOperation.ServerUri);
            bool isValid = commuteClient.IsValidProjectName(new[] { organizationId }, name);

            return new SimpleBooleanProjectOperationResult(isValid) { Result = isValid };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private static void ValidateArguments(object[] args, out string name, out string organizationPath)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            if (args.Length < 1 || args.Length > 2)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            name = args[0] as string;
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            organizationPath = args.Length == 2 ? args[1] as string : null;
        }

        public override bool Equals(object obj)
        {
            return obj is IsValidProjectNameOperation;
        }

        public override int GetHashCode()
        {
            return 50638219;
        }
    }
}
