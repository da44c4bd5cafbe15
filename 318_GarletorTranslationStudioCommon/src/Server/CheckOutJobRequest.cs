using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Server
{
  /// <summary>
  /// Job that checks files out on the server and downloads the latest server version of others, through the
  /// project's check-out operation, which reports its progress and hears a cancel through the job's context.
  /// </summary>
  public class CheckOutJobRequest : AbstractJobRequest
  {
    public CheckOutJobRequest(IProject project, IProjectFile[] filesToCheckOut, IProjectFile[] filesToDownload)
      : base(StringResources.CheckOut_CheckOut, true)
    {
      _project = project ?? throw new ArgumentNullException(nameof(project));
      _filesToCheckOut = filesToCheckOut ?? throw new ArgumentNullException(nameof(filesToCheckOut));
      _filesToDownload = filesToDownload ?? Array.Empty<IProjectFile>();
    }

    public override void Execute(IJobExecutionContext context)
    {
      var result = _project.ExecuteOperation("CheckOutOperation", new object[] { _filesToCheckOut.ToList(), _filesToDownload.ToList(), context });
      // A check-out the server refused fails the job with the operation's exception.
      if (result != null && !result.IsSuccesful && result.Result is Exception exception)
      {
        throw exception;
      }
    }

    private readonly IProject _project;
    private readonly IProjectFile[] _filesToCheckOut;
    private readonly IProjectFile[] _filesToDownload;
  }
}
