/*
 * Retrieves the version list of one language file from the project's server. Execute validates a
 * two-item argument array, unpacks a file Guid and a flag telling the server whether to check that
 * the project exists, and returns whatever the server client yields as a successful result.
 */
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    internal class GetLangugeFileVersionsOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
        private readonly ILogger<GetLangugeFileVersionsOperation> _logger;

        private static string Id { get { return "GetLangugeFileVersionsOperation"; } }

        public GetLangugeFileVersionsOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory, ILoggerFactory loggerFactory)
            : base(specification)
        {
            _commuteClientFactory = commuteClientFactory;
            _logger = loggerFactory.CreateLogger<GetLangugeFileVersionsOperation>();
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            ValidateArguments(args);
            // GetArguments casts without checks, so it depends on ValidateArguments having run
            // first.
            var (fileId, checkIfProjectExists) = GetArguments(args);
            var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
            // Any exception from the client propagates to the caller; success is reported only
            // once versions come back.
            var versions = client.GetLanguageFileVersions(fileId, checkIfProjectExists);

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = true,
                Result = versions
            };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        private (Guid, bool) GetArguments(object[] args)
        {
            return ((Guid)args[0], (bool)args[1]);
        }

        /// <summary>
        /// Expects { Guid fileId, bool checkIfProjectExists }; a null array throws
        /// ArgumentNullException, and a wrong count or type throws ArgumentException naming the
        /// expected type and its 1-based position.
        /// </summary>
        private void ValidateArguments(object[] args)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);

            if (args.Length != 2)
                throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

            if (!(args[0] is Guid))
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(Guid), 1));

            if (!(args[1] is bool))
                throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(bool), 2));
        }
    }
}
