/*
 * Turns the wizard's shared data into an ordered list of jobs, paired with a display title, that
 * runs the batch task. For a published project with a successful logon, selected files not yet
 * checked out to the user are checked out first, together with files and child files that have
 * updates pending, and native source files are downloaded when needed. The automatic task for the
 * selected files follows, and afterwards the files checked out here are checked in again. The
 * checked-out list is kept in a field between the before and after steps, so one instance should
 * not build two jobs at the same time.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	public class BatchTaskWizardJobRequestFactory : IJobRequestFactory<IBatchProcessingSharedData>
	{
        private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
        /// <summary>
        /// Written by the before-task step and read by the after-task step, so CreateJob must run
        /// them in that order. The value is reset at the start of each call.
        /// </summary>
        private IProjectFile[] _filesCheckedOut;

        public BatchTaskWizardJobRequestFactory(IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
        {
            _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
        }

        public (string, IJobRequest[]) CreateJob(IBatchProcessingSharedData model)
        {
            var jobRequests = new List<IJobRequest>();
            jobRequests.AddRange(GetExecuteBeforeTaskJobRequests(model));
            // The task job sits between the before jobs and the after jobs in the returned array.
            jobRequests.Add(new ExecuteTasksJobRequest(model.Project.CreateNewAutomaticTask(model.TaskTemplate, model.SelectedTranslatableFiles)));
            jobRequests.AddRange(GetExecuteAfterTaskJobRequests(model));

            return (StringResources.ScheduledTaskResults_RunTasks, jobRequests.ToArray());
        }

        private List<IJobRequest> GetExecuteBeforeTaskJobRequests(IBatchProcessingSharedData model)
        {
            var result = new List<IJobRequest>();

            // When not connected, _filesCheckedOut stays empty so nothing is checked in.
            _filesCheckedOut = null;
            if (model.Project.IsPublished && model.SuccessFullyConnectedAndLoggedOn)
            {
                // Get all translatable files that should be checked out, source + target + child...
                // First get the obvious source and target files
                _filesCheckedOut = model.SelectedTranslatableFiles.Where(f => !f.CheckedOutToMe && f.LocalFileState != LocalFileState.CheckedInChildFile).Cast<IProjectFile>().ToArray();

				// Then continue with source and target child items that might not have been selected
				IProjectFile[] localProjectFilesToCheckOut = model.SelectedTranslatableFiles
                    .Where(f => f.LocalFileState == LocalFileState.TargetUpdateAvailable || f.LocalFileState == LocalFileState.SourceUpdateAvailable)
                    .Union(model.SelectedTranslatableFiles.Where(f => f is IMergedTranslatableFile)
                        .SelectMany(f => ((IMergedTranslatableFile)f).ChildFiles)
                        .Where(f => f.LocalFileState == LocalFileState.TargetUpdateAvailable || f.LocalFileState == LocalFileState.SourceUpdateAvailable))
                    .ToArray();

                // Example: one selected target file that is not checked out, with no pending
                // updates, gives one file to check out plus the source files FileUtil returns, and
                // the later check-in covers only that one file.
                if (_filesCheckedOut.Length > 0 || localProjectFilesToCheckOut.Length > 0)
                {
                    // Source files needed by the files being checked out join the local list, and
                    // when there are any, a separate download job follows the checkout job.
                    var filesToDownload = FileUtil.GetSourceFilesForDownload(_filesCheckedOut);
                    localProjectFilesToCheckOut = localProjectFilesToCheckOut.Concat(filesToDownload).ToArray();

                    result.Add(new CheckOutJobRequest(model.Project, _filesCheckedOut, localProjectFilesToCheckOut));

                    if (filesToDownload.Any())
                    {
                        result.Add(new DownloadNativeJobRequest(model.Project, filesToDownload, _projectServerCommuteClientFactory));
                    }
                }
            }

            return result;
        }

        private List<IJobRequest> GetExecuteAfterTaskJobRequests(IBatchProcessingSharedData model)
        {
            var result = new List<IJobRequest>();

            // Nothing is checked in when the project is unpublished, the logon did not succeed, or
            // every selected file was already checked out to the user or was a checked-in child
            // file.
            if (_filesCheckedOut != null && _filesCheckedOut.Length != 0)
            {
                // TaskTemplate must be non-null here; it was also used to create the task, and its
                // name labels the check-in.
                var comment = "Created by '" + model.TaskTemplate.Name + "'";
                result.Add(new CheckInJobRequest(model.Project, _filesCheckedOut, comment));
            }

            return result;
        }
    }
}
