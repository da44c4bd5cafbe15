/*
 * Lets a project expose a studio publish operation that forwards to its prepare-publish operation
 * with the same arguments.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class StudioPublishProjectOperation : AbstractProjectOperation
	{
		private readonly string Id = "StudioPublishProjectOperation";

		public StudioPublishProjectOperation(IProjectOperationSpecification specification)
		  : base(specification)
		{
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// The id match uses ==, so it is case-sensitive, unlike the other operations here; the
			// project must also allow prepare-publish and satisfy the base specification.
			return Id == operationId && project.AllowsOperation("PreparePublishProjectOperation") && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			return project.ExecuteOperation("PreparePublishProjectOperation", args);
		}

		public override bool Equals(object obj)
		{
			return obj is StudioPublishProjectOperation;
		}

		public override int GetHashCode()
		{
			return 13170367;
		}
	}
}
