/*
 * Prepares server-hosted documents for opening by logging on, suspending and synchronizing the
 * project, then checking out or downloading whatever files are needed. CheckoutFiles returns null
 * when the user or a job cancels, or when files are missing and the server is unreachable.
 * Otherwise it returns the descriptors, trimmed to those with no Missing file when a checkout that
 * needed to download files fails. A dialog lets the user choose checkout and get-latest unless
 * every file is already checked out to the current user. Whatever the outcome, the files view is
 * told to refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Editor.Server;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class DocumentDescriptorOutChecker : IDocumentDescriptorOutChecker
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        private readonly IJobService _jobService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IMessageService _messageService;
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        private readonly IServerProjectService _serverProjectService;

        public DocumentDescriptorOutChecker(IStudioWindow studioWindow,
            IEventAggregator eventAggregator, IJobService jobService, IExceptionHandlingService exceptionHandlingService,
            IServerProjectService serverProjectService, IMessageService messageService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
        {
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _jobService = jobService;
            _exceptionHandlingService = exceptionHandlingService;
            _messageService = messageService;
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
            _serverProjectService = serverProjectService;
        }

        /// <summary>
        /// Reads the project from the first descriptor, so an empty array throws; the finally block
        /// still publishes the refresh event.
        /// </summary>
        public ITranslatableDocumentDescriptor[] CheckoutFiles(
            ITranslatableDocumentDescriptor[] serverDocumentDescriptors)
        {
            try
            {
                IProject project = serverDocumentDescriptors[0].Project;
                LogonStatus logonStatus = _serverProjectService.EnsureUserLoggedOn(project, false, null);
                // The request is built before the logon check so that its ServerConnectionError
                // flag can be read on both branches below, though it is only scheduled after a
                // successful logon.
                SuspendAndSynchronizeProjectJobRequest suspendProjectJobRequest =
                    new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService, false);
                
                if (logonStatus == LogonStatus.LogonSuccessful)
                {
                    IJob suspendJob = _jobService.ScheduleJob(suspendProjectJobRequest);

                    // A cancelled suspend aborts the whole open with null.
                    if (suspendJob.Status == JobStatus.Cancelled) return null;
                }

                // && binds tighter than ||, so each file passes when it is checked out to me and
                // not Missing, or when it is Nonexistent; a file checked out to me but Missing
                // fails both and skips this fast path.
                if (serverDocumentDescriptors.All(d =>
                    d.TranslatableFiles.All(f => f.CheckedOutToMe && f.LocalFileState != LocalFileState.Missing ||
                                                 f.LocalFileState == LocalFileState.Nonexistent))) 
                {
                    return serverDocumentDescriptors;
                }

                // Deferred query that counts descriptors with at least one Missing file, not
                // files; Count() and First() below each run it again.
                IEnumerable<ITranslatableDocumentDescriptor> definitelyMissing = serverDocumentDescriptors
                    .Where(d => d.TranslatableFiles.Any(f => f.LocalFileState == LocalFileState.Missing));

                int definitelyMissingFilesCount = definitelyMissing.Count();

                // When the server cannot be used but nothing is missing, execution falls through
                // and the files can still be opened from local copies.
                if (logonStatus != LogonStatus.LogonSuccessful || suspendProjectJobRequest.ServerConnectionError)
                {
                    if (definitelyMissingFilesCount > 0)
                    {
                        // The single-file message is used only when exactly one descriptor is
                        // affected and it holds exactly one file; one descriptor with two files,
                        // one of them missing, gets the generic message.
                        string message = definitelyMissingFilesCount == 1 &&
                                         definitelyMissing.First().TranslatableFiles.Length == 1
                            ? string.Format(StringResources.EditorService_FileXMissingAndServerNotAvailable,
                                // this is the definition for a filepath on a translatable file
                                definitelyMissing.First().TranslatableFiles[0].LocalFilePath)
                            : StringResources.EditorService_SomeFilesMissingAndServerNotAvailable;
                        _messageService.ShowError(message);
                        return null;
                    }
                }

                List<IProjectFile> projectFilesToCheckOut = new List<IProjectFile>();
                List<IProjectFile> projectFilesToDownload = new List<IProjectFile>();
                
                // if all the files are checked out to me, download files which are missing
                if (serverDocumentDescriptors.All(d => d.TranslatableFiles.All(f => f.CheckedOutToMe)))
                {
                    if (serverDocumentDescriptors.Any(d =>
                        d.TranslatableFiles.Any(f => f.LocalFileState == LocalFileState.Missing)))
                    {
                        projectFilesToDownload = new List<IProjectFile>();

                        // add missing files to the list of files to be downloaded
                        foreach (ITranslatableDocumentDescriptor descriptor in serverDocumentDescriptors)
                            projectFilesToDownload.AddRange(descriptor.TranslatableFiles.Where(f =>
                                f.LocalFileState == LocalFileState.Missing));
                    }
                }
                else
                {
                    // The dialog is disposed by the using block after its choices have been read.
                    using (CheckoutFilesDialog checkoutFilesDialog = new CheckoutFilesDialog())
                    {
                        List<ITranslatableFile> translatableFiles = new List<ITranslatableFile>();
                        
                        // Nonexistent files are left out of the dialog, matching the fast-path
                        // rule that treats them as needing no action.
                        foreach (ITranslatableDocumentDescriptor descriptor in serverDocumentDescriptors)
                            translatableFiles.AddRange(descriptor.TranslatableFiles.Where(f =>
                                f.LocalFileState != LocalFileState.Nonexistent));

                        // LogonDenied is treated like Offline here, so the dialog is told the
                        // server is unavailable.
                        bool serverOffline = logonStatus == LogonStatus.Offline ||
                                             suspendProjectJobRequest.ServerConnectionError ||
                                             logonStatus == LogonStatus.LogonDenied;

                        // Checking out is offered only after a successful logon and when the user
                        // has permission for every listed file.
                        bool checkmarkAllowed = logonStatus == LogonStatus.LogonSuccessful
                                                && ProjectServerHelpers.HasUserPermissionToCheckoutFiles(project,
                                                    translatableFiles.ToArray(), false);


                        checkoutFilesDialog.SetFiles(translatableFiles, logonStatus,
                            serverOffline, checkmarkAllowed);

                        DialogResult result = checkoutFilesDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);

                        // Any result other than Cancel continues, with the dialog's two flags
                        // deciding what gets queued.
                        if (result == DialogResult.Cancel) return null;

                        if (checkoutFilesDialog.ShouldCheckoutFiles)
                        {
                            // CheckedOut rather than CheckedOutToMe is tested, so files already
                            // checked out by anyone are not queued again.
                            foreach (ITranslatableDocumentDescriptor descriptor in serverDocumentDescriptors)
                                projectFilesToCheckOut.AddRange(descriptor.TranslatableFiles.Where(f =>
                                    !f.CheckedOut && f.LocalFileState != LocalFileState.Nonexistent));
                        }

                        // Getting the latest version also refreshes Synced files; without it only
                        // Missing files are downloaded.
                        if (checkoutFilesDialog.ShouldGetLatestVersion)
                        {
                            foreach (ITranslatableDocumentDescriptor descriptor in serverDocumentDescriptors)
                                projectFilesToDownload.AddRange(descriptor.TranslatableFiles.Where(f =>
                                    f.LocalFileState == LocalFileState.Missing ||
                                    f.LocalFileState == LocalFileState.Synced));
                        }
                        else
                        {
                            foreach (ITranslatableDocumentDescriptor descriptor in serverDocumentDescriptors)
                                projectFilesToDownload.AddRange(descriptor.TranslatableFiles.Where(f =>
                                    f.LocalFileState == LocalFileState.Missing));
                        }

                    }
                }

                if (projectFilesToCheckOut.Count == 0 && projectFilesToDownload.Count == 0) return serverDocumentDescriptors;

                // Source files for the files being checked out are added to the download list and
                // are also passed to the native download below.
                IProjectFile[] sourceFiles =
                    FileUtil.GetSourceFilesForDownload(projectFilesToCheckOut.ToArray());
                
                projectFilesToDownload = projectFilesToDownload.Concat(sourceFiles).ToList();

                CheckOutJobRequest checkOutJobRequest = new CheckOutJobRequest(project,
                    projectFilesToCheckOut.ToArray(), projectFilesToDownload.ToArray());
                
                IJob checkoutJob = _jobService.ScheduleJob(checkOutJobRequest);

                // A cancelled checkout aborts with null, like a cancelled suspend.
                if (checkoutJob.Status == JobStatus.Cancelled) return null;

                if (checkoutJob.Status == JobStatus.Failed)
                {
                    // LocalFileState is read after the job has run, so only files still Missing
                    // cause their descriptors to be dropped from the result.
                    if (projectFilesToDownload.Any(pf => pf.LocalFileState == LocalFileState.Missing))
                    {
                        _exceptionHandlingService.HandleException(checkoutJob.Exception,
                            StringResources.EditorService_SomeFilesCouldNotBeDownloaded_Missing);
                        return serverDocumentDescriptors
                            .Where(d => d.TranslatableFiles.All(f => f.LocalFileState != LocalFileState.Missing)).ToArray();
                    }

                    _exceptionHandlingService.HandleException(checkoutJob.Exception,
                        StringResources.EditorService_SomeFilesCouldNotBeDownloaded);
                    return serverDocumentDescriptors;
                }

                // Runs only after the checkout job has neither been cancelled nor failed; its
                // failure is reported but does not change what is returned.
                DownloadNativeJobRequest downloadNativeJobRequest = new DownloadNativeJobRequest(project, sourceFiles, _projectServerCommuteClientFactory);
                IJob downloadNativeJob = _jobService.ScheduleJob(downloadNativeJobRequest);
                if (downloadNativeJob.Status == JobStatus.Failed)
                {
                    _exceptionHandlingService.HandleException(downloadNativeJob.Exception,
                        Garletor.TranslationStudio.Common.StringResources.DownloadNativeAction_Failed);
                }
                
                return serverDocumentDescriptors;
            }
            finally
            {
                // Runs on every exit, including null returns and exceptions, so the files view
                // reflects any checkout state that changed.
                _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
            }
        }
    }
}
