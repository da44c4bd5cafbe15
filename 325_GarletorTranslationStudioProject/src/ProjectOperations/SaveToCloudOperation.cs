/*
 * Defines a project operation that is allowed only for the id "SaveToCloudOperation" and only
 * where the base class also allows it. Execute does no work and always reports true.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Implementation.ProjectOperationResults;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	class SaveToCloudOperation : AbstractProjectOperation
	{
		private const string OperationId = "SaveToCloudOperation";

		public SaveToCloudOperation(IProjectOperationSpecification projectOperationSpecification) : base(projectOperationSpecification)
		{
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			return new SimpleBooleanProjectOperationResult(true);
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// The id must match exactly, and SaveToCloudAction asks projects about this same
			// string.
			return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
		}
	}
}
