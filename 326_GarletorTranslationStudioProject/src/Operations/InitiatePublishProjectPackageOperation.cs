/*
 * Starts publishing a project package to a server chosen by the caller, with an upload progress
 * handler. Execute validates three arguments, builds a client for the supplied URI rather than the
 * project's stored server address, and wraps the outcome in an
 * InitiatePublishProjectPackageOperationResult.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class InitiatePublishProjectPackageOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "InitiatePublishProjectPackageOperation"; } }

        public InitiatePublishProjectPackageOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory) : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            ValidateArguments(args);
            var operationResult = new InitiatePublishProjectPackageOperationResult();
            // These casts hold only because ValidateArguments has already checked each slot's
            // type.
            var projectServerClient = _commuteClientFactory.CreateCommuteClient((Uri)args[0]);
            var initiated = projectServerClient.InitiatePublishProjectPackage(project.Guid, (string)args[1], (EventHandler<ProgressEventArgs>)args[2]);
            // Status becomes PackageUploaded only when the server reports the package initiated;
            // otherwise it keeps the enum's default value while the operation still reports
            // success, so callers must read Status.
            if (initiated)
            {
                operationResult.Status = PublicationStatus.PackageUploaded;
            }
            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true,
                Result = operationResult
            };
        }

        /// <summary>
        /// Expects { Uri server, string packageFilePath, EventHandler&lt;ProgressEventArgs&gt;
        /// handler }; a null entry fails its type check, so all three are required.
        /// </summary>
        private void ValidateArguments(object[] args)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);

            if (args.Length != 3)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            if (!(args[0] is Uri))
                throw new ArgumentException(StringResources.InitiatePublishProjectPackageOperation_MissingUriArgument);

            if (!(args[1] is string))
                throw new ArgumentException(StringResources.InitiatePublishProjectPackageOperation_MissingPackageFilePathArgument);

            if (!(args[2] is EventHandler<ProgressEventArgs>))
                throw new ArgumentException(StringResources.InitiatePublishProjectPackageOperation_MissingProgresEventHandler);
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }
    }
}
