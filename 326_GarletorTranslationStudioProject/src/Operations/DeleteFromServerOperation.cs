/*
 * Deletes a published project from the server, then marks the local project unpublished and
 * refreshes its Guids. Execute requires the project to be published and accepts no arguments. The
 * returned result carries the project's publish operation.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	internal class DeleteFromServerOperation : AbstractProjectOperation, IProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

		private static string Id => "DeleteFromServerOperation";

		public DeleteFromServerOperation(IProjectOperationSpecification projectOperationSpecification, IProjectServerCommuteClientFactory commuteClientFactory)
			: base(projectOperationSpecification)
		{
			_commuteClientFactory = commuteClientFactory;
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (!project.IsPublished)
				throw new InvalidOperationException(StringResources.ProjectUnpublishedInvalidOperationMessage);

			ValidateArguments(project, args);

			var client = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
			client.DeleteProject(project.Guid);
			// Local state changes only after DeleteProject returns, so an exception from the
			// server leaves the project marked as published.
			project.PublishProjectOperation.MarkAsUnpublished();
			project.RefreshGuids();

			return new SimpleBooleanProjectOperationResult { IsSuccesful = true, Result = project.PublishProjectOperation };
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// For this operation id, an unpublished project raises an exception instead of
			// returning false. Any other id simply yields false.
			if(Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && !project.IsPublished)
				throw new InvalidOperationException(StringResources.ProjectUnpublishedInvalidOperationMessage);
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		private static void ValidateArguments(IProject project, object[] args)
		{
			// Any non-null args, even an empty array, is rejected, so callers must pass null.
			if (args != null)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
		}

		public override bool Equals(object obj)
		{
			return obj is DeleteFromServerOperation;
		}

		public override int GetHashCode()
		{
			return 27572872;
		}
	}
}
