/*
 * Refreshes every translatable target-language file of a project by running a named project
 * operation on each file in turn, reporting progress and collecting the names of files whose
 * refresh did not succeed. Execute hands off to RefreshProjectFiles, which selects files through
 * IsTargetTranslatableFile and then calls ShowFailedToSyncFilesNotification once, only if any file
 * failed. Cancelling stops the loop and discards the collected failures, so no notification is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Core.Globalization;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    public class SyncLCProjectFilesJob : AbstractJobRequest
    {

        private readonly IStudioBFFService _studioBFFService;
        private readonly IProject _project;
        private readonly IFilesMetadataSettingsManager _filesMetadataSettingsManager;
        private readonly INotificationShower _notificationShower;
        private readonly Guid _notificationId;

        public SyncLCProjectFilesJob(IStudioBFFService studioBFFService,
                                     IProject project,
                                     IFilesMetadataSettingsManager filesMetadataSettingsManager,
                                     INotificationShower notificationShower)
            : base(StringResources.ReturnPackageCreation_SyncLCProjectFiles, true)
        {
            _studioBFFService = studioBFFService;
            _project = project;
            _filesMetadataSettingsManager = filesMetadataSettingsManager;
            _notificationShower = notificationShower;

            // A new id per job instance, passed to the notification created for failed files.
            _notificationId = Guid.NewGuid();
        }

        public override void Execute(IJobExecutionContext context)
        {
            RefreshProjectFiles(context);
        }

        private void RefreshProjectFiles(IJobExecutionContext context)
        {
            List<string> filesNotSynchronized = new List<string>();

            // Materialized to a list so the count and indexed access in the loop see the same
            // snapshot of files.
            var targetTranslatableFiles = _project.GetAllProjectFiles()
                                                      .Where(projectsFile => IsTargetTranslatableFile(projectsFile)).ToList();
            var totalFiles = targetTranslatableFiles.Count;

            for (var i = 0; i < totalFiles; i++)
            {
                var projectFile = targetTranslatableFiles[i];
                var fileName = ((ILanguageFile)projectFile).CurrentFilename;
                // Percent uses integer division after the file's one-based position, e.g. with 3
                // files the steps are 33, 66, 100; an empty list never enters the loop, so there
                // is no division by zero.
                context.ReportProgress((i + 1) * 100 / totalFiles, string.Format(StringResources.ReturnPackageCreation_SynchronizingFile, fileName));

                var parameters = new object[] { _studioBFFService, projectFile, _filesMetadataSettingsManager };
                // Blocks until the asynchronous operation finishes, so files are refreshed one
                // after another; the operation receives the service, the file and the settings
                // manager in that order.
                var result = _project.ExecuteOperationAsync("ProjectFileRefreshOperation", parameters).ConfigureAwait(false).GetAwaiter().GetResult();
                if (!result.IsSuccesful)
                {
                    filesNotSynchronized.Add(fileName);
                }

                // Checked only after the current file's refresh, so a cancel request lets that
                // file finish; clearing the list means no failure notification follows a cancel.
                if (context.CancelRequested)
                {
                    filesNotSynchronized.Clear();
                    break;
                }
            }

            if (filesNotSynchronized.Any())
            {
                ShowFailedToSyncFilesNotification(filesNotSynchronized);
            }
        }

        private void ShowFailedToSyncFilesNotification(List<string> filesNotSynchronized)
        {
            // The description comes first, then one line per failed file, each prefixed with "- ".
            var details = new List<string> { StringResources.ReturnPackageCreation_FailedToSyncFilesNotificationDescription };
            foreach (var fileNotSynchronized in filesNotSynchronized)
            {
                details.Add("- " + fileNotSynchronized);
            }

            _notificationShower.Create(StringResources.ReturnPackageCreation_FailedToSyncFilesNotificationTitle, _notificationId)
                                  .WithOwner(_project.Guid)
                                  .WithAlwaysVisibleDetails(details)
                                  .WithClearAction(_project.Name)
                                  .Show(_project.Name, StringResources.CreateProjectPackageWizard_Title);
        }

        private bool IsTargetTranslatableFile(IProjectFile projectFile)
        {
            // True only for language files with the Translatable role that are not source files; a
            // translatable source-language file returns false.
            if (projectFile.FileRole == FileRole.Translatable && projectFile is ILanguageFile languageFile)
            {
                return !languageFile.IsSource;
            }

            return false;
        }
    }
}
