using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Deletes a published project from its server; the project stays on this computer as a local project.
    /// </summary>
    internal class DeleteServerProjectJob : AbstractJobRequest
    {
        private readonly IProject _project;

        public DeleteServerProjectJob(IProject project)
            : base(StringResources.DeleteServerProjectJob_Name, false)
        {
            _project = project ?? throw new ArgumentNullException(nameof(project));
        }

        public override void Execute(IJobExecutionContext context)
        {
            _project.ExecuteOperation("DeleteFromServerOperation", null);
        }
    }
}
