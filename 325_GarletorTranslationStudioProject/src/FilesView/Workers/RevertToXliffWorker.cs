/*
 * Reverts the given translatable files to their XLIFF state and publishes the events that refresh
 * the views. An unpublished project runs a named operation on the project itself. A published
 * project goes through a chain that stops at the first step returning false: log on, a
 * suspend-and-synchronize job, checkout of the affected files, then the revert job. The
 * synchronization thread is resumed in a finally block whenever the sync step reported suspending
 * it. Language Cloud project types also get a sync event, and ProjectFilesUpdatedEvent is
 * published even when a server step stops early; exceptions are shown to the user as error
 * messages.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Workers
{
	public class RevertToXliffWorker : IRevertToXliffWorker
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;
		private readonly IServerProjectService _serverProjectService;
		private readonly IJobService _jobService;
		private readonly IExceptionHandlingService _exceptionHandlingService;

		public RevertToXliffWorker(IEventAggregator eventAggregator,
			IMessageService messageService,
			IServerProjectService serverProjectService,
			IJobService jobService,
			IExceptionHandlingService exceptionHandlingService)
		{
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_serverProjectService = serverProjectService;
			_jobService = jobService;
			_exceptionHandlingService = exceptionHandlingService;
		}

		public void Revert(IProject project, IProjectFile[] projectfiles)
		{
			try
			{
				// Cast throws if any element is not an ITranslatableFile, and the catch below
				// shows that exception's message.
				var files = projectfiles.Cast<ITranslatableFile>().ToArray();
				// The unpublished path needs no logon, lock or job; only the project operation
				// runs.
				if (!project.IsPublished)
				{
					project.ExecuteOperation("RevertFilesToGarletorXliffProjectOperation", new object[] { files });

					_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
				}
				else if (ExecuteServerProject(project, files))
				{
					_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
				}

				if (project.ProjectType == ProjectType.LanguageCloudWorkflow ||
					project.ProjectType == ProjectType.LanguageCloudUploadFiles ||
					project.ProjectType == ProjectType.LanguageCloudDownloadFiles)
				{
					_eventAggregator.Publish(new SyncCloudProjectEvent(project));
				}

				_eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));
			}
			catch (Exception e)
			{
				_messageService.ShowError(e.Message);
			}
		}

		private bool ExecuteServerProject(IProject project, ITranslatableFile[] files)
		{
			// Stays false unless Synchronize returns normally having reported a suspension, so the
			// finally block resumes the thread only in that case.
			var suspendedSyncThread = false;

			try
			{
				if (!EnsureLoggedOn(project))
				{
					return false;
				}

				if (!Synchronize(project, files, out suspendedSyncThread))
				{
					return false;
				}

				if (!CheckoutFiles(project, files))
				{
					return false;
				}

				if (!RevertFiles(project, files))
				{
					return false;
				}
			}
			finally
			{
				if (suspendedSyncThread)
				{
					_serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
				}
			}

			return true;
		}

		private bool EnsureLoggedOn(IProject project)
		{
			// If we're not already logged on to the server, we ask the user to log on explicitly.
			var logonStatus = _serverProjectService.EnsureUserLoggedOn(project);
			if (logonStatus != LogonStatus.LoggedOn)
			{
				// Any status other than LoggedOn stops the revert with this notice, not only an
				// explicit logon failure.
				_messageService.ShowInformation(StringResources.RevertToXliffAction_MustBeLoggedOn);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reports suspendedSyncThread as true for every job outcome except Cancelled, so the
		/// caller resumes the thread even after a permission or connection failure.
		/// </summary>
		private bool Synchronize(IProject project, IProjectFile[] files, out bool suspendedSyncThread)
		{
			suspendedSyncThread = false;

			var syncJobRequest = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);
			var job = _jobService.ScheduleJob(syncJobRequest);
			if (job.Status == JobStatus.Cancelled)
			{
				return false;
			}
			else if (job.Status == JobStatus.Completed && !ProjectServerHelpers.HasUserPermissionToCheckoutFiles(project, files))
			{
				suspendedSyncThread = true;
				_messageService.ShowError(StringResources.RevertToXliffAction_NoCheckoutPermission);
				return false;
			}

			suspendedSyncThread = true;

			// The connection error is read from the request rather than from the job status, while
			// the exception passed on comes from the job.
			if (syncJobRequest.ServerConnectionError)
			{
				_exceptionHandlingService.HandleException(job.Exception, StringResources.RevertToXliffAction_SyncFailedMessage);
				return false;
			}

			return true;
		}

		private bool CheckoutFiles(IProject project, ITranslatableFile[] files)
		{
			// Checkout all files which must not be checked out ourselves to check-in.
			// This can be more files than those selected by the user, because in GARLETOR file history mode
			// one file will be revert to a state that doesn't have the same GUID as the current file, e.g.
			// in this case we will checkout both the latest file and the file which is reverted to.
			var filesWhichMustBeCheckedOut = GetFilesWhichMustBeCheckedOut(files);
			// One file locked by another user blocks the whole revert before anything is checked
			// out.
			if (filesWhichMustBeCheckedOut.Any(p => p.CheckedOut && !p.CheckedOutToMe))
			{
				_messageService.ShowError(StringResources.RevertToXliffAction_FilesCheckedOutToOther);
				return false;
			}

			// Files already checked out to the current user are skipped, so only unlocked files go
			// into the checkout job.
			var filesToCheckout = filesWhichMustBeCheckedOut.Where(f => !f.CheckedOut).ToArray();
			if (filesToCheckout.Length > 0)
			{
				var checkoutJobRequest = new CheckOutJobRequest(project, filesToCheckout, Array.Empty<IProjectFile>());
				var job = _jobService.ScheduleJob(checkoutJobRequest);
				if (job.Status == JobStatus.Cancelled)
				{
					return false;
				}
				else if (job.Status == JobStatus.Error)
				{
					_exceptionHandlingService.HandleException(job.Exception, StringResources.RevertToXliffAction_CheckoutFailedMessage);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// A file with a bilingual revision is taken as is. A file without one is replaced by the
		/// newest entry in its merged-file history plus that entry's child files, added once per
		/// parent Guid. Example: two files without revisions that share one merged parent add that
		/// parent and its children a single time.
		/// </summary>
		private ITranslatableFile[] GetFilesWhichMustBeCheckedOut(ITranslatableFile[] files)
		{
			var result = new List<ITranslatableFile>();
			foreach (var file in files)
			{
				var latestBilingualRevision = file.GetMostRecentBilingualRevision();
				if (latestBilingualRevision != null)
				{
					result.Add(file);
				}
				else
				{
					var parents = file.MergedFileHistory;
					// A file with neither a bilingual revision nor a merged history adds nothing
					// and is never checked out.
					if (parents.Any())
					{
						// MergedFileHistory returns the files ordered from oldest to newest.
						var lastParentFile = parents.Last();
						if (result.All(p => p.Guid != lastParentFile.Guid))
						{
							result.Add(lastParentFile);
							result.AddRange(lastParentFile.ChildFiles);
						}
					}
				}
			}

			return result.ToArray();
		}

		private bool RevertFiles(IProject project, ITranslatableFile[] files)
		{
			var revertJobRequest = new RevertServerFilesJobRequest(project, files);
			var job = _jobService.ScheduleJob(revertJobRequest);
			// Any status other than Cancelled or Error, including statuses not listed here, counts
			// as success.
			switch (job.Status)
			{
				case JobStatus.Cancelled:
					return false;
				case JobStatus.Error:
					_exceptionHandlingService.HandleException(job.Exception, StringResources.RevertToXliffAction_RevertFailedMessage);
					return false;
			}

			return true;
		}
	}
}
