using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard;

namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// Abstract class made to represent implementation for Job related Wizard functionality.
	/// </summary>
	/// <typeparam name="TWizardData">Data flowing through wizard</typeparam>
	public abstract class AbstractWizardPageJobViewModel<TWizardData> : AbstractWizardPageViewModel<TWizardData>, IWizardPageJobViewModel
	{
		protected readonly IDisplayService _displayService;
		protected readonly IJobService _jobService;

		/// <summary>
		/// A job exists only between StartJob and ClearJob. Every member that reads _job must allow
		/// for null.
		/// </summary>
		private readonly IJobRequestFactory<TWizardData> _jobRequestFactory;
		protected ICompoundJob _job;

		protected AbstractWizardPageJobViewModel(
			IJobService jobService,
			IJobRequestFactory<TWizardData> jobRequestFactory,
			IDisplayService displayService)
		{
			_jobService = jobService;
			_jobRequestFactory = jobRequestFactory;
			_displayService = displayService;

			WorkItems = new ObservableCollection<WorkItem>();

			// Error details can only run when the selected work item has failed. The command is
			// re-evaluated when selection, running state or job completion changes.
			CommandShowErrorDetails = new DelegateCommand(
				ExecuteShowErrorDetailsCommand,
				CanExecuteShowErrorDetailsCommand);

			ShowErrorDetailsText = StringResources.Wizard_JobPage_ShowErrorDetails;
			ShowJobDetailsColumn = false;
			CommandShowJobDetails = new DelegateCommand<WorkItem>(ExecuteShowJobDetailsCommand);
		}

		public DelegateCommand CommandShowErrorDetails { get; protected set; }
		public DelegateCommand<WorkItem> CommandShowJobDetails { get; protected set; }

		/// <summary>
		/// Get state for knowing if current job is finished and either failed or was cancelled
		/// </summary>
		public bool IsFailedOrCancelled =>
			_job != null &&
			_job.IsFinished &&
			(_job.Status == JobStatus.Failed || _job.Status == JobStatus.Cancelled);

		/// <summary>
		/// Get if current job is running
		/// </summary>
		public bool IsRunning
		{
			// The setter also refreshes the error-details command, because its availability is
			// checked on these transitions.
			get => Get<bool>();
			set
			{
				Set(value);
				CommandShowErrorDetails.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Get state for knowing if current job is finished and was successful
		/// </summary>
		public bool IsSuccessful => _job?.IsFinished == true && _job.Status == JobStatus.Succeeded;

		/// <summary>
		/// List of work items that current job has
		/// </summary>
		public ObservableCollection<WorkItem> WorkItems
		{
			get => Get<ObservableCollection<WorkItem>>();
			set => Set(value);
		}

		/// <summary>
		/// Get the selected Job UI item
		/// </summary>
		public WorkItem SelectedWorkItem
		{
			get => Get<WorkItem>();
			set
			{
				Set(value);
				CommandShowErrorDetails.RaiseCanExecuteChanged();
			}
		}

		public string ShowErrorDetailsText
		{
			get => Get<string>();
			set => Set(value);
		}

		public bool ShowJobDetailsColumn
		{
			get => Get<bool>();
			set => Set(value);
		}

		/// <summary>
		/// Cancel current job
		/// </summary>
		public bool CancelJob()
		{
			// The return value means "may close now". No job, or a finished job, allows it. A
			// running job blocks it. A waiting or scheduled job is cancelled, but the page still
			// reports false until it finishes.
			if (_job == null)
			{
				return true;
			}
			if (_job.Status == JobStatus.Running)
			{
				return false;
			}
			if (_job.Status == JobStatus.Waiting || _job.Status == JobStatus.Scheduled)
			{
				_job.Cancel();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Cancel current job and clear it
		/// </summary>
		public void ClearJob()
		{
			// ClearJob assumes StartJob has run, because _job is dereferenced without a null
			// check.
			if (_job.Status == JobStatus.Scheduled || _job.Status == JobStatus.Waiting)
			{
				_job.Cancel();
			}

			_job = null;
			ClearWorkItems();
		}

		public void StartJob()
		{
			// Finishing is blocked until HandleJobFinished sets CanFinish from the job state.
			CanFinish = false;
			var (jobName, jobRequests) = _jobRequestFactory.CreateJob(_model);

			// OnJobStarting runs before scheduling, so overrides see the requests while IsRunning
			// is already true.
			OnJobStarting(jobRequests);

			_job = _jobService.ScheduleCompoundJob(jobName, jobRequests);
			// Handlers are attached after scheduling, so a status change raised before this line
			// is not observed.
			_job.StatusChanged += HandleJobStatusChanged;
			_job.Finished += HandleJobFinished;

			// Work items are replaced by a new collection after the old items are disposed.
			InitWorkItems(_job);
		}

		private void HandleJobStatusChanged(ICompoundJob job, IJob childJob)
		{
			OnJobStatusChanged(job, childJob);
		}

		/// <summary>
		/// Event triggered after job status has changed
		/// </summary>
		/// <param name="job"></param>
		/// <param name="childJob"></param>
		protected virtual void OnJobStatusChanged(ICompoundJob job, IJob childJob)
		{
		}

		/// <summary>
		/// Event triggered after job is finished
		/// </summary>
		protected virtual void OnJobFinished(IJob job)
		{
			IsRunning = false;
		}

		/// <summary>
		/// Event triggered before job is started
		/// </summary>
		protected virtual void OnJobStarting(IJobRequest[] jobRequests)
		{
			IsRunning = true;
		}

		/// <summary>
		/// Event triggered when show job details button is pressed
		/// </summary>
		protected virtual void OnShowJobDetails(WorkItem workItem)
		{
		}

		public override void Cleanup()
		{
			base.Cleanup();

			ClearWorkItems();

			if (_job != null)
			{
				// Unsubscribing avoids callbacks into a cleaned-up page if the job finishes later.
				_job.Finished -= HandleJobFinished;
				_job.StatusChanged -= HandleJobStatusChanged;
			}
		}

		#region Command Methods

		private bool CanExecuteShowErrorDetailsCommand()
		{
			var jobItem = SelectedWorkItem;

			if (jobItem == null)
			{
				return false;
			}

			return jobItem.Status == JobStatus.Failed;
		}

		private void ClearWorkItems()
		{
			// Items are disposed before Clear because the collection holds the only shown
			// reference to them.
			foreach (var workItem in WorkItems)
			{
				if (workItem is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}

			WorkItems.Clear();
		}

		private void InitWorkItems(ICompoundJob compoundJob)
		{
			ClearWorkItems();

			WorkItems = CreateWorkItems(compoundJob);
		}

		/// <summary>
		/// By default only JobItems will be added to the list. If this behavior needs to be changed inherit this class and override this method.
		/// </summary>
		/// <param name="compoundJob"></param>
		/// <returns></returns>
		protected virtual ObservableCollection<WorkItem> CreateWorkItems(ICompoundJob compoundJob)
		{
			// One JobItem is created per child job, in the compound job's order.
			return new ObservableCollection<WorkItem>(compoundJob.Jobs.Select(j => new JobItem(j)));
		}

		private void ExecuteShowErrorDetailsCommand()
		{
			// Only JobItem entries carry a job, so other work item types are ignored.
			if (!(SelectedWorkItem is JobItem item))
			{
				return;
			}

			var data = new ExceptionDialogData
			{
				Message = item.Job.Exception.Message,
				Exception = item.Job.Exception,
				ShowErrorDetails = true
			};

			_displayService.ShowDialog<IWindow<ExceptionDialogData>, ExceptionDialogData>(data);
		}

		private void ExecuteShowJobDetailsCommand(WorkItem job)
		{
			OnShowJobDetails(job);
		}

		#endregion

		#region Event Handlers

		private void HandleJobFinished(IJob job)
		{
			// Handlers detach on completion so a reused job cannot call back twice.
			job.Finished -= HandleJobFinished;

			if (_job != null)
			{
				_job.StatusChanged -= HandleJobStatusChanged;
			}

			// CanFinish is set from the stored job, not the argument. If ClearJob already ran,
			// finishing stays blocked.
			CanFinish = _job?.IsFinished ?? false;
			CommandShowErrorDetails.RaiseCanExecuteChanged();

			OnJobFinished(job);
		}

		#endregion
	}
}
