/*
 * Reverts the given translatable files of a project by running one
 * RevertFilesToGarletorXliffProjectOperation with the whole file array as its single argument. No
 * exceptions are caught here, so an error from the operation propagates out of Execute.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    public class RevertServerFilesJobRequest : AbstractJobRequest
    {
        private readonly IProject _project;
        private readonly ITranslatableFile[] _files;

        public RevertServerFilesJobRequest(IProject project, ITranslatableFile[] files)
            : base(StringResources.RevertServerFilesJobRequest_RevertToSDLXLIFF, false)
        {
            this._project = project;
            this._files = files;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _project.ExecuteOperation("RevertFilesToGarletorXliffProjectOperation", new object[] { _files });
        }
    }
}
