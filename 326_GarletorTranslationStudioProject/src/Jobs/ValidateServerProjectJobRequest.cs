/*
 * Asks the server whether the project exists by running ServerProjectExistsOperation and keeps the
 * answer for the caller to read after the job has run.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    internal class ValidateServerProjectJobRequest : AbstractJobRequest
    {

        private readonly IProject _project;

        public ValidateServerProjectJobRequest(IProject project)
            : base(
                string.Format(StringResources.ValidateServerProjectJobRequest_Name, project.Name)
                , false
            )
        {
            this._project = project;
        }

        /// <summary>
        /// False until Execute runs; afterwards true only if the operation result was successful.
        /// </summary>
        public bool ProjectExists { get; private set; }

        public override void Execute(IJobExecutionContext context)
        {
            IProjectOperationResult executionResult = _project.ExecuteOperation("ServerProjectExistsOperation", null);
            ProjectExists = executionResult.IsSuccesful;
        }
    }
}
