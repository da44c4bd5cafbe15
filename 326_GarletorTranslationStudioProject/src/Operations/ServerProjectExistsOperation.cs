/*
 * Answers one question for a published project: does its server still hold it undeleted. Execute
 * asks the commute client at the publish operation's server address and turns any failure into a
 * false, unsuccessful result; IsAllowed answers only to this operation's id.
 */
using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    /// <summary>
    /// Asks the server whether a published project is still there (not deleted). A server that can't be reached gives
    /// an unsuccessful result.
    /// </summary>
    internal class ServerProjectExistsOperation : AbstractProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id => "ServerProjectExistsOperation";

        public ServerProjectExistsOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory)
            : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            bool exists;
            try
            {
                var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
                // Only an entry whose id matches the project counts, and a Deleted validity counts
                // as absent; an empty answer gives false.
                exists = client.GetServerProjectInformation(new[] { project.Guid })
                    .Any(info => info.ProjectId == project.Guid && info.Validity != ServerProjectValidity.Deleted);
            }
            catch (Exception)
            {
                // Any exception, whether from creating the client or from the call, reads as not
                // existing instead of propagating.
                exists = false;
            }
            // Success and result are the same flag, so a caller can't tell an unreachable server
            // from a missing project.
            return new SimpleBooleanProjectOperationResult { IsSuccesful = exists, Result = exists };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override bool Equals(object obj)
        {
            return obj is ServerProjectExistsOperation;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
