/*
 * Project operation that, for the id OpenProjectInNormalMode, restarts the studio with arguments
 * that reopen the given project.
 */
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class OpenProjectInNormalModeOperation : AbstractProjectOperation
    {
        private const string OperationId = "OpenProjectInNormalMode";

        public OpenProjectInNormalModeOperation(IProjectOperationSpecification projectOperationSpecification) : base(projectOperationSpecification)
        {
        }

        #region IProjectOperation Members

        /// <summary>
        /// Requires an exact, case-sensitive id match, and the base check runs only when the id
        /// matches.
        /// </summary>
        public override bool IsAllowed(IProject project, string operationId)
        {
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // The path is quoted so spaces stay in one argument: D:\Work\My Project.proj gives
            // /openproject "D:\Work\My Project.proj".
            string argsFormat = "/openproject \"" + project.ProjectFilePath + "\"";
            StudioPlatform.Studio.Restart(argsFormat);
            // Returns success once Restart returns; args are not read.
            return new SimpleBooleanProjectOperationResult(true);
        }

        #endregion

        #region AbstractProjectOperation Members

        /// <summary>
        /// All instances compare equal whatever specification they hold, and the fixed hash keeps
        /// this consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is OpenProjectInNormalModeOperation);
        }

        public override int GetHashCode()
        {
            return 30351885;
        }

        #endregion
    }
}
