/*
 * Returns the phases defined for the project on its server, through a client built from the
 * project's server URI.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class GetProjectPhasesOperation : AbstractProjectOperation, IProjectOperation
    {
        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        private static string Id { get { return "GetProjectPhasesOperation"; } }

        public GetProjectPhasesOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory) : base(projectOperationSpecification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        /// <summary>
        /// The args array is neither checked nor read, so any value, null included, is accepted;
        /// the server's phase list is returned unchanged, and IsSuccesful is true whenever no
        /// exception occurs.
        /// </summary>
        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            var projectServerClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
            var projectPhases = projectServerClient.GetProjectPhases(project.Guid);

            return new SimpleBooleanProjectOperationResult()
            {
                IsSuccesful = true,
                Result = projectPhases
            };
        }
    }
}
