/*
 * Downloads the native (non-bilingual) revision of each given file from the project server to its
 * local path, as a cancellable job. Execute walks the files in order, picks a revision for each
 * and hands it to DownloadServerVersion. DownloadServerVersion opens a server client and fetches
 * the file while forwarding transfer progress back. Execute turns those byte counts into a
 * percentage of the combined size of all files.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Server
{
  public class DownloadNativeJobRequest : AbstractJobRequest
  {
    public DownloadNativeJobRequest(IProject project, IProjectFile[] filesToDownload, IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
      : base(StringResources.DownloadNativeJobRequest_Name, true)
    {
      _filesToDownload = filesToDownload;
      _project = project ?? throw new ArgumentNullException("project");
      _projectServerComuuteClientFactory = projectServerCommuteClientFactory;
    }

    public override void Execute(IJobExecutionContext context)
    {
      // Sizes of all files are summed first, so progress spans the whole batch rather than
      // restarting for each file.
      long totalBytes = _filesToDownload.Select(f => f.Size).Sum();
      var bytesSoFar = 0L;
      bool cancelRequested = false;

      foreach (ITranslatableFile tf in _filesToDownload)
      {
        // make sure the directory exists
        string dir = Path.GetDirectoryName(tf.LocalFilePath);
        if (!Directory.Exists(dir))
        {
          Directory.CreateDirectory(dir);
        }

        // report the download starting
        context.ReportProgress(0, GetCurrentFilename(tf));

        // Get FileRevision
        IFileRevision fr = tf.Revisions
          .Where(f => !f.IsBilingual)
          .OrderBy(f => f.RevisionNumber).FirstOrDefault();
        // The lowest-numbered non-bilingual revision is used. A file without one is not
        // downloaded, but its size is still added to bytesSoFar below.
        if (fr != null)
        {
          // These copies fix this file's starting offset and the file itself for the callback,
          // since bytesSoFar changes after the download returns.
          long myBytesSoFar = bytesSoFar;
          var tf1 = tf;
          DownloadServerVersion((_, e) =>
          {
            if (ReportsProgress)
            {
              // Multiplying by 100 before dividing keeps integer precision: with 1000 bytes in
              // total, 400 done in earlier files and 150 of this one, it gives 100 * 550 / 1000 =
              // 55.
              long bytesDownloadedSoFar = 100L * (myBytesSoFar + e.BytesTransferred) / totalBytes;
              context.ReportProgress((int)bytesDownloadedSoFar, GetCurrentFilename(tf1));

              // Cancellation is checked only inside this branch, so it is seen only when
              // ReportsProgress is true. The flag then ends the loop once this file's size has
              // been counted.
              if (context.CancelRequested)
              {
                e.Cancel = true;
                cancelRequested = true;
              }
            }
          }, fr);
        }

        bytesSoFar += tf.Size;

        if (cancelRequested)
        {
          break;
        }
      }

      context.ReportProgress(100, StringResources.DownloadNativeAction_Completed);
    }

    private void DownloadServerVersion(EventHandler<DataTransferEventArgs> progressEventHandler, IFileRevision fileRevision)
    {
      // A new client is made for each file, aimed at the server URI of the project's publish
      // operation.
      var pfsClient = _projectServerComuuteClientFactory.CreateCommuteClient(_project.PublishProjectOperation.ServerUri);
      FileInfo fi = new FileInfo(fileRevision.LocalFilePath);
      if (!fi.Directory.Exists)
      {
        fi.Directory.Create();
      }
      // Server progress args are converted and raised again with this job as the sender.
      pfsClient.GetFileVersion(_project.Guid, fileRevision.LocalFilePath, fileRevision.CurrentFile.Guid, fileRevision.RevisionNumber, (_, args) =>
      {
        if (progressEventHandler != null)
        {
          DataTransferEventArgs dete = args.ToDataTransferEventArgs();
          progressEventHandler(this, dete);
        }
      });
    }

    private static string GetCurrentFilename(IProjectFile pf)
    {
      return (pf is not ITranslatableFile tf) ? (pf.Filename) : tf.CurrentFilename;
    }

    private readonly IProjectFile[] _filesToDownload;
    private readonly IProject _project;
    private readonly IProjectServerCommuteClientFactory _projectServerComuuteClientFactory;
  }
}
