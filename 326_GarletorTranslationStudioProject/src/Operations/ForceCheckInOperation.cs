/*
 * Forces a check-in of one project file on the server and then clears the file's locally stored
 * check-out owner and time. Execute validates a two-item argument array and calls the server
 * through a client built for the project's server URI; only after that call returns does it update
 * the file's server-state settings, so an exception from the server leaves the local settings
 * untouched.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using System;
using System.Net.Http;
using System.Runtime.Remoting.Messaging;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    internal class ForceCheckInOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "ForceCheckInOperation"; } }

        public ForceCheckInOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory) : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            var file = ValidateArguments(args, out var progressEventHandler);
            var projectServerClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
            projectServerClient.ForceCheckIn(project.Guid, file.Guid);
            // An empty owner and a reset time mark the file as no longer checked out in this local
            // settings group.
            var state = file.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
            state.CheckedOutTo.Value = "";
            state.CheckedOutAt.Reset();

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true
            };

        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        /// <summary>
        /// Expects { IProjectFile file, EventHandler&lt;ForceCheckInEventArgs&gt; handler }; the
        /// handler must be non-null and of that exact delegate type, or an ArgumentException is
        /// thrown.
        /// </summary>
        private static IProjectFile ValidateArguments(object[] args, out EventHandler<ForceCheckInEventArgs> progressEventHandler)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);

            if (args.Length != 2)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            var file = args[0] as IProjectFile;

            if (file == null)
                throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);

            if (args[1] == null || !(args[1] is EventHandler<ForceCheckInEventArgs>))
                throw new ArgumentException(StringResources.UploadFilesOperationInvalidEventHandlerMessage);

            progressEventHandler = args[1] as EventHandler<ForceCheckInEventArgs>;

            return file;
        }

        /// <summary>
        /// All instances are equal and share a fixed hash code.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ForceCheckInOperation;
        }

        public override int GetHashCode()
        {
            return 82865690;
        }
    }
}
