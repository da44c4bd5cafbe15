using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Uploads the files of a published project and checks them in on the server with a comment, through the
    /// project's upload and check-in operation; the job can be cancelled while the files upload.
    /// </summary>
    public class CheckInJob : AbstractJobRequest
    {
        private readonly IProjectFile[] _files;
        private readonly string _comment;

        /// <summary>
        /// The files must be non-empty, since the first one supplies the project. Failures go to the job service,
        /// which reports them, so the message service the workers hand on is not needed here.
        /// </summary>
        public CheckInJob(IProjectFile[] files, string comment, string name, IMessageService messageService)
            : base(name, true)
        {
            _files = files;
            _comment = comment;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _files[0].Project.ExecuteOperation("UploadAndCheckinFilesOperation", new object[]
            {
                _files,
                _comment,
                new System.EventHandler<UploadAndCheckinEventArgs>((sender, e) =>
                {
                    context.ReportProgress(e.PercentComplete, e.Message);
                    if (context.CancelRequested)
                    {
                        e.Cancel = true;
                    }
                })
            });
        }
    }
}
