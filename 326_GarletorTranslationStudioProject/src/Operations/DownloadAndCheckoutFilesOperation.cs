/*
 * Checks out a batch of project files on the server, then downloads the latest server copies of
 * those that are missing or stale locally, reporting progress through an optional handler that can
 * also cancel. Execute splits the validated files into a download list and a conflict list, runs
 * the check-out operation on all of them, and marks conflicts it will not overwrite as keeping
 * their local changes before downloading. If a download is cancelled, the check-out of every file
 * in the batch is undone.
 */
using System;
using System.Linq;
using System.IO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class DownloadAndCheckoutFilesOperation : AbstractProjectOperation
    {
        private static string Id { get { return "DownloadAndCheckoutFilesOperation"; } }

        public DownloadAndCheckoutFilesOperation(IProjectOperationSpecification specification)
            : base(specification)
        {
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            bool overrideOnConflict;
            EventHandler<ProgressEventArgs> progressEventHandler;
            // Expects args as { IProjectFile[] files, bool overrideOnConflict, progress handler or
            // null } and throws before any server work if they are malformed.
            var filesToCheckoutOrForce = ValidateArguments(args, out overrideOnConflict, out progressEventHandler);

            // Files absent from disk or older than the server copy are always downloaded; conflict
            // files (checked out and stale locally) join them only when overrideOnConflict is
            // true, so their local edits get overwritten.
            var filesForceDownloadRequested = filesToCheckoutOrForce.Where(f => f.LocalFileState == LocalFileState.MissingOnDisk || f.LocalFileState == LocalFileState.OutOfDateLocally).ToArray();
            var filesWithConflict = filesToCheckoutOrForce.Where(f => f.LocalFileState == LocalFileState.CheckedOutOnDiskAndOnServerAndOutOfDateLocally).ToArray();
            if (filesWithConflict.Length != 0 && overrideOnConflict)
            {
                filesForceDownloadRequested = filesForceDownloadRequested.Concat(filesWithConflict).ToArray();
            }

            if (filesToCheckoutOrForce.Length != 0)
            {
                if (progressEventHandler != null)
                {
                    progressEventHandler(this,
                        new ProgressEventArgs()
                        {
                            CurrentOperationDescription = StringResources.DownloadAndCheckoutFiles_CheckOut_CheckingOut,
                            PercentComplete = 0
                        }
                    );
                }

                // Every file is checked out first, including those that are only being downloaded.
                // A failed check-out stops the run only when its Result holds an exception, which
                // is rethrown; a failure without one lets the downloads go ahead.
                var checkStatusResult = project.ExecuteOperation("CheckOutFilesOperation", new object[] { filesToCheckoutOrForce });
                if (!checkStatusResult.IsSuccesful)
                {
                    var exception = checkStatusResult.Result as Exception;

                    if (exception != null)
                    {
                        throw exception;
                    }
                }
            }

            // States are read again after check-out. Conflict files left out of the download list,
            // which happens when overrideOnConflict is false, are told to keep their local
            // changes; Except matches through the id comparer and also drops duplicates.
            var filesForceDownloaded = filesToCheckoutOrForce.Where(f => f.LocalFileState == LocalFileState.CheckedOutOnDiskAndOnServerAndOutOfDateLocally).Except(filesForceDownloadRequested, new ProjectFileIdComparer());

            foreach (var file in filesForceDownloaded)
            {
                file.ForceKeepLocalChanges();
            }

            bool cancelRequested = false;
            // True comes back when the handler asked to cancel; files after the one in transfer
            // are then skipped.
            cancelRequested = DownloadFiles(progressEventHandler, filesForceDownloadRequested, cancelRequested);

            if (cancelRequested)
            {
                if (progressEventHandler != null)
                {
                    progressEventHandler(this,
                        new ProgressEventArgs()
                        {
                            CurrentOperationDescription = StringResources.DownloadAndCheckoutFiles_CheckOut_Cancelling,
                            PercentComplete = 100
                        }
                    );
                }
                if (filesToCheckoutOrForce.Length != 0)
                {
                    // Undoes the check-out of the whole batch, including files already downloaded
                    // before the cancel; this operation is given a list rather than an array.
                    project.ExecuteOperation("CancelCheckOutLanguageFilesOperation", new object[] { filesToCheckoutOrForce.ToList() });
                }
            }

            if (progressEventHandler != null)
            {
                progressEventHandler(this,
                    new ProgressEventArgs()
                    {
                        CurrentOperationDescription = StringResources.DownloadAndCheckoutFiles_CheckOut_Completed,
                        PercentComplete = 100
                    }
                );
            }

            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = false, // always set this operation as unsuccessfull so that we don't have to do a project sync, after update the changed files will have their status updated.
                Result = filesToCheckoutOrForce
            };
        }

        /// <summary>
        /// Files must be a non-empty IProjectFile[] and the flag a bool, or an ArgumentException is
        /// thrown; a third value that is not an EventHandler&lt;ProgressEventArgs&gt;, null
        /// included, yields a null handler and no progress reports.
        /// </summary>
        private static IProjectFile[] ValidateArguments(object[] args, out bool overrideOnConflict, out EventHandler<ProgressEventArgs> progressEventHandler)
        {
            if (args == null)
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);

            if (args.Length != 3)
                throw new ArgumentException(StringResources.DownloadAndCheckoutOperationIncorrectArgumentNumberMessage);

            var files = args[0] as IProjectFile[];

            if (files == null)
                throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);

            if (files.Length == 0)
                throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);

            if (!(args[1] is bool))
                throw new ArgumentException(StringResources.DownloadAndCheckoutOperationInvalidBoolMessage);

            overrideOnConflict = (bool)args[1];

            progressEventHandler = args[2] as EventHandler<ProgressEventArgs>;

            return files;
        }

        private bool DownloadFiles(EventHandler<ProgressEventArgs> progressEventHandler, IProjectFile[] filesToDownload, bool cancelRequested)
        {
            // Progress is a share of the combined size of all files, so it climbs across the whole
            // batch instead of restarting for each file.
            long totalBytes = filesToDownload.Select(f => f.Size).Sum();

            long bytesSoFar = 0;

            foreach (var file in filesToDownload)
            {
                var folder = Path.GetDirectoryName(file.LocalFilePath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // Copies the running offset so the callback adds to the bytes counted before this
                // file began. With sizes 200 and 300 (total 500), 150 bytes into the second file
                // gives 100 * (200 + 150) / 500 = 70 percent.
                long soFar = bytesSoFar;
                file.DownloadLatestServerVersion((sender, e) =>
                {
                    if (progressEventHandler != null)
                    {
                        var evt = new ProgressEventArgs()
                        {
                            CurrentOperationDescription = string.Format(StringResources.DownloadAndCheckoutFiles_CheckOut_Downloading, e.Filename),
                            PercentComplete = (int)(100 * (soFar + e.BytesTransferred) / totalBytes)
                        };

                        progressEventHandler(this, evt);

                        // A cancel from the handler reaches the transfer through e.Cancel and is
                        // recorded in the captured flag, which the loop checks once this file's
                        // download call returns.
                        if (evt.Cancel)
                        {
                            e.Cancel = true;
                            cancelRequested = true;
                        }
                    }
                }, true);

                bytesSoFar += file.Size;

                if (cancelRequested)
                {
                    break;
                }
            }

            return cancelRequested;
        }

        /// <summary>
        /// Any two instances are equal and share one fixed hash code, so they are interchangeable
        /// wherever operations are compared or hashed.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DownloadAndCheckoutFilesOperation;
        }

        public override int GetHashCode()
        {
            return 61412094;
        }
    }
}
