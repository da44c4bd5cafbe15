/*
 * Pushes a project's local status to the project server. Execute builds a commute client for the
 * server address held by the project's publish operation, maps the local status onto the server's
 * status values, and sends that value under the project's Guid. IsAllowed accepts only this
 * operation's exact Id. All instances compare equal and share one hash.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using ProjectStatus = Garletor.ProjectApi.Server.Model.ProjectStatus;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class UpdateServerProjectStatusOperation : AbstractProjectOperation
    {
        public const string Id = "UpdateServerProjectStatusOperation"; // don't change

        private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

        public UpdateServerProjectStatusOperation(IProjectOperationSpecification specification,
            IProjectServerCommuteClientFactory commuteClientFactory)
            : base(specification)
        {
            _commuteClientFactory = commuteClientFactory;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // String == is an ordinal, case-sensitive match, so any other casing of the Id is
            // refused before the base check runs.
            return Id == operationId && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // If PublishProjectOperation is null, this line throws a NullReferenceException before
            // any status is mapped.
            var commute = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);

            // Any local status not matched below is sent to the server as not started.
            ProjectStatus projectStatus = ProjectStatus.NotStarted;

            switch (project.Status)
            {
                case Garletor.ProjectApi.ProjectStatus.InProgress:
                    projectStatus = ProjectStatus.InProgress;
                    break;
                case Garletor.ProjectApi.ProjectStatus.Completed:
                    projectStatus = ProjectStatus.Completed;
                    break;
                case Garletor.ProjectApi.ProjectStatus.Archived:
                    // Archived is reported to the server as Cancelled.
                    projectStatus = ProjectStatus.Cancelled;
                    break;
                case Garletor.ProjectApi.ProjectStatus.Pending:
                    // Pending gives the same value as the default but is listed explicitly.
                    projectStatus = ProjectStatus.NotStarted;
                    break;
            }

            commute.UpdateProjectStatus(project.Guid, projectStatus);
            // Success is returned whenever UpdateProjectStatus returns; an exception from it
            // propagates instead of becoming a false result.
            return new SimpleBooleanProjectOperationResult(true);
        }

        public override bool Equals(object obj)
        {
            return obj is UpdateServerProjectStatusOperation;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode consistent with Equals, which treats every
            // instance as equal.
            return 1780695;
        }
    }
}
