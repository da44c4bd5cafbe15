/*
 * Project operation that, for the id OpenProjectInSecureMode, restarts the studio with a /secure
 * switch plus arguments that reopen the given project.
 */
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class OpenProjectInSecureModeOperation : AbstractProjectOperation
    {
        private const string OperationId = "OpenProjectInSecureMode";

        public OpenProjectInSecureModeOperation(IProjectOperationSpecification projectOperationSpecification)
            : base(projectOperationSpecification)
        {
        }

        #region IProjectOperation Members

        /// <summary>
        /// The id must match exactly, case-sensitively, before the base check is consulted.
        /// </summary>
        public override bool IsAllowed(IProject project, string operationId)
        {
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Quoting keeps a path with spaces as one argument: D:\A B.proj becomes /openproject
            // "D:\A B.proj".
            string argsFormat = "/openproject \"" + project.ProjectFilePath + "\"";
            // /secure is passed as its own argument ahead of the open-project string.
            StudioPlatform.Studio.Restart("/secure", argsFormat);
            // Success is reported once Restart returns.
            return new SimpleBooleanProjectOperationResult(true);
        }

        #endregion

        #region AbstractProjectOperation Members

        /// <summary>
        /// Every instance equals every other, and the constant hash matches that.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is OpenProjectInSecureModeOperation;
        }

        public override int GetHashCode()
        {
            return 74056109;
        }

        #endregion
    }
}
