/*
 * Uploads a set of project files to the server in one UploadFilesOperation, reporting the
 * operation's progress to the job and passing cancellation back to the operation.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    internal class UploadJob : AbstractJobRequest
    {
        private readonly IProjectFile[] _files;
        private readonly IProject _project;

        public UploadJob(IProjectFile[] files)
            : base(
                files.Length == 1
                    ? StringResources.UploadJob_OneFile
                    : StringResources.UploadJob_MultipleFiles
                , true)
        {
            _files = files;
            // The project comes from the first file, so the array must not be empty. An empty
            // array passes the title choice above, where Length 0 selects the multiple-files
            // title, and then fails here with an index exception.
            _project = _files[0].Project;
            IsBackground = true;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _project.ExecuteOperation("UploadFilesOperation", new object[]
            {
                _files,
                null,
                new EventHandler<UploadAndCheckinEventArgs>((sender, e) =>
                {
                    context.ReportProgress(e.PercentComplete, e.Message);
                    // Cancellation reaches the upload only by setting e.Cancel inside this
                    // progress callback.
                    if (context.CancelRequested)
                    {
                        e.Cancel = true;
                    }
                }),
                true
            });
        }
    }
}
