/*
 * Defines a save-to-cloud operation whose execution does no work and always reports success;
 * whether it applies is decided only by IsAllowed.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class SaveToCloudOperation : AbstractProjectOperation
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
            // The id comparison here is ordinal and case-sensitive, and the base class check must
            // also pass.
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }
    }
}
