/*
 * Uploads and checks in a set of project files as a background job by running the project's named
 * upload-and-check-in operation, with a 0 and a 100 percent progress report around it.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Server
{
  public class CheckInJobRequest : AbstractJobRequest
  {
    public CheckInJobRequest(IProject project, IProjectFile[] files, string comment)
      : base(StringResources.CheckIn_UploadAndCheckIn, true)
    {
      // A null files array is rejected with ArgumentException. The comment may be null and is
      // passed on unchanged.
      _files = files ?? throw new ArgumentException("files");
      _project = project ?? throw new ArgumentNullException("project");
      _comment = comment;
    }

    public override void Execute(IJobExecutionContext context)
    {
      // An empty array does nothing, not even a progress report.
      if (_files.Length > 0)
      {
        context.ReportProgress(0, StringResources.CheckIn_UploadingAndCheckingIn);
        EventHandler<UploadAndCheckinEventArgs> progressEvent;
        // The operation calls the handler as it works. Setting e.Cancel there passes a cancel of
        // the job on to the upload.
        _project.ExecuteOperation("UploadAndCheckinFilesOperation", new object[] {
          _files,
          _comment,
          progressEvent = (_, e) =>
          {
            if (context.CancelRequested)
            {
              e.Cancel = true;
            }
          }
        });
        context.ReportProgress(100, StringResources.CheckIn_Completed);
      }
    }

    private readonly IProjectFile[] _files;
    private readonly IProject _project;
    private readonly String _comment;
  }
}
