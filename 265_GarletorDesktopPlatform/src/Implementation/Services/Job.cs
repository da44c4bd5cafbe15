using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Threading;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Logger;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Implements a job.
	/// </summary>
	internal class Job : IJob, IExecutableJob
	{
		private readonly JobService _jobService;
		private readonly IJobRequest _jobRequest;

		private JobStatus _status;
		private JobExecutionContext _jobExecutionContext;
		private string _statusMessage;
		private int _percentComplete;
		private Exception _exception;

		/// <summary>
		/// Principal and UI culture are captured on the thread that calls Execute and applied on
		/// the worker thread, which does not inherit them.
		/// </summary>
		private IPrincipal _mainThreadPrincipal;
		private System.Globalization.CultureInfo _mainThreadUiCulture;
		private BackgroundWorker _worker;
		private Stopwatch _stopWatch;
		private bool _autoFinalize;
		private readonly ILog _log = GlobalServices.LoggingService.GetLogger(typeof(Job).Name);

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Job"/> class.
		/// </summary>
		/// <param name="jobService">The job service this job belongs to.</param>
		/// <param name="jobRequest">The job request that represents this job.</param>
		public Job( JobService jobService, IJobRequest jobRequest )
		{
			_jobService = jobService;
			_jobRequest = jobRequest;
		}
		#endregion

		#region IJob Members

		/// <summary>
		/// Occurs when the job status changes.
		/// </summary>
		public event JobEventHandler StatusChanged;

		/// <summary>
		/// Occurs when the job finishes.
		/// </summary>
		public event JobEventHandler Finished;

		/// <summary>
		/// Gets the name of the job.
		/// </summary>
		public string Name
		{
			get { return _jobRequest.Name; }
		}

		/// <summary>
		/// Gets the icon to show with the job.
		/// </summary>
		public Icon Icon
		{
			get { return _jobRequest.Icon; }
		}

		/// <summary>
		/// Gets the job request that represents this job.
		/// </summary>
		public IAbstractJobRequest Request
		{
			get { return _jobRequest; }
		}

		/// <summary>
		/// Gets the job service the reported this job.
		/// </summary>
		public IJobService JobService
		{
			get { return _jobService; }
		}

		/// <summary>
		/// Gets the status of the job.
		/// </summary>
		public JobStatus Status
		{
			get
			{
				// Read under the same lock that Cancel and Execute take.
				lock( this )
				{
					return _status;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the job is finished (completed, failed or cancelled).
		/// </summary>
		public bool IsFinished
		{
			get
			{
				JobStatus status = Status;
				return status == JobStatus.Completed || status == JobStatus.Failed || status == JobStatus.Cancelled;
			}
		}

		/// <summary>
		/// Gets the percentage completion of the job.
		/// </summary>
		public int PercentComplete
		{
			get { return _percentComplete; }
		}

		/// <summary>
		/// Gets a value indicating whether this job reports progress.
		/// </summary>
		public bool ReportsProgress
		{
			get { return _jobRequest.ReportsProgress; }
		}

		/// <summary>
		/// Gets the status message for the operation currently being executed.
		/// </summary>
		public string StatusMessage
		{
			get { return _statusMessage; }
		}

		/// <summary>
		/// Gets a value indicating whether this job is a background job.
		/// </summary>
		public bool IsBackground
		{
			get { return _jobRequest.IsBackground; }
		}

		/// <summary>
		/// Gets the execution time of the job in milliseconds;
		/// </summary>
		public long ExecutionTime
		{
			get
			{
				// 0 before Execute; afterwards it stops growing, because DoWork stops the
				// stopwatch in its finally block.
				return _stopWatch == null ? 0L : _stopWatch.ElapsedMilliseconds;
			}
		}

		/// <summary>
		/// Gets the exception that was thrown while executing the job.
		/// </summary>
		public Exception Exception
		{
			get { return _exception; }
		}

		/// <summary>
		/// Cancels the current job.
		/// </summary>
		public void Cancel()
		{
			// Only a queued or running job can be cancelled; any other state, including
			// Cancelling, throws, so a second Cancel while cancelling fails.
			lock( this )
			{
				// if the job is queued, mark it as cancelled
				if( _status == JobStatus.Queued )
				{
					// A queued job has no worker yet, so it goes straight to Cancelled and Execute
					// will not start it.
					SetStatus( JobStatus.Cancelled );
				}
				else if( _status ==  JobStatus.Running )
				{
					SetStatus( JobStatus.Cancelling );
					// Cancellation is cooperative: the request has to poll CancelRequested or
					// throw OperationCanceledException.
					_worker.CancelAsync();
				}
				else
				{
					throw new StudioException( StringResources.Job_JobCannotBeCancelled );
				}
			}
		}

		/// <summary>
		/// Executes the job.
		/// </summary>
		/// <param name="autoFinalize">True if the job should be finalized automatically on completion.</param>
		public void Execute( bool autoFinalize )
		{
			// Set even when the job is not queued and the call returns early.
			_autoFinalize = autoFinalize;
			lock( this )
			{
				// Only a queued job starts, so a repeated Execute, or one after Cancel, does
				// nothing.
				if( Status != JobStatus.Queued )
					return;

				SetStatus( JobStatus.Running );
				_stopWatch = new Stopwatch();
				_stopWatch.Start();
			}

			_mainThreadPrincipal = Thread.CurrentPrincipal;
			_mainThreadUiCulture = Thread.CurrentThread.CurrentUICulture;

			// we're going to use the BackgroundWorker to execute our worker thread
			_worker = new BackgroundWorker();
			// BackgroundWorker throws on ReportProgress when this is false, so requests that do
			// not report progress must not call the ReportProgress methods.
			_worker.WorkerReportsProgress = _jobRequest.ReportsProgress;
            // CancelAsync in Cancel throws unless this is true.
            _worker.WorkerSupportsCancellation = true;
            
			_worker.DoWork += _worker_DoWork;
			_worker.ProgressChanged += _worker_ProgressChanged;
			_worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
			// ProgressChanged and RunWorkerCompleted are raised through the synchronization
			// context of the thread calling this, i.e. the UI thread when started from there.
			_worker.RunWorkerAsync();
		}
		#endregion

		/// <summary>
		/// Called by the BackgroudnWorker to start executing the job.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void _worker_DoWork( object sender, DoWorkEventArgs e )
		{
			// this event is executed on the worker thread; first of all, create a job execution context, set the logging context
			// and other thread specific data (principal etc.)
			Thread.CurrentPrincipal = _mainThreadPrincipal;
			Thread.CurrentThread.CurrentUICulture = _mainThreadUiCulture;			
			try
			{
				// NB: Will throw an exception if the job request throws one
				_log.Info( "Running job: Name=" + _jobRequest.Name );
				// The execution context is created on the worker thread, right before the
				// request runs.
				_jobExecutionContext = new JobExecutionContext( this );
				_jobRequest.Execute( _jobExecutionContext );
			}
			catch( OperationCanceledException )
			{
				// A request can throw OperationCanceledException to end as cancelled rather than
				// failed; any other exception reaches RunWorkerCompleted as e.Error.
				e.Cancel = true;
			}
			finally
			{
				// If Cancel was called but the request returned normally, the run still counts as
				// cancelled.
				if( Status == JobStatus.Cancelling )
					e.Cancel = true;

				_stopWatch.Stop();
			}
		}

		/// <summary>
		/// Called by the BackgroundWorker .
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void _worker_ProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			// Percentage and message are read from the fields by the handlers; the event arguments
			// are not used.
			if( StatusChanged != null )
				StatusChanged( this );
		}

		/// <summary>
		/// Called by the BackgroundWorker when the job is completed or cancelled.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void _worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			try
			{
				// An error takes precedence: a job that throws ends Failed even after Cancel was
				// called.
				_exception = e.Error;

				// update the status
				if( Status != JobStatus.Cancelled )
				{
					if( _exception != null )
					{
						SetStatus( JobStatus.Failed );
					}
					else if( e.Cancelled )
					{
						SetStatus( JobStatus.Cancelled );
					}
					else
					{
						SetStatus( JobStatus.Completed );
					}
				}

				// Without auto-finalize the owner has to call FinalizeJob, or AfterExecute and
				// Finished never happen.
				if( _autoFinalize )
				{
					FinalizeJob();
				}
			}
			finally
			{
				// In finally so the job leaves the service even if a status handler or
				// finalization throws.
				_jobService.RemoveJob( this );
			}
		}

		/// <summary>
		/// Finalizes the job by raising the AfterExecute event in the job request and the Finished event.
		/// </summary>
		public void FinalizeJob()
		{
			// AfterExecute runs on the calling thread before Finished, which is raised on the UI
			// thread.
			_jobRequest.AfterExecute( this );
			OnFinished();
		}

		/// <summary>
		/// Reports job execution progress.
		/// </summary>
		/// <param name="percentComplete">Percent complete.</param>
		internal void ReportProgress( int percentComplete )
		{
			// Progress never goes down and is capped at 100: reporting 40 then 30 keeps 40, and
			// 150 becomes 100; negative values are ignored.
			if( percentComplete > _percentComplete )
				_percentComplete = Math.Min( percentComplete, 100 );
			_worker.ReportProgress( _percentComplete, _statusMessage );
		}

		/// <summary>
		/// Reports job execution progress.
		/// </summary>
		/// <param name="percentComplete">Percent complete.</param>
		/// <param name="statusMessage">Status message.</param>
		internal void ReportProgress( int percentComplete, string statusMessage )
		{
			if( percentComplete > _percentComplete )
				_percentComplete = Math.Min( percentComplete, 100 );
			_statusMessage = statusMessage;
			_worker.ReportProgress( _percentComplete );
		}

		/// <summary>
		/// Reports job progress status.
		/// </summary>
		/// <param name="statusMessage">Status message.</param>
		internal void ReportProgress( string statusMessage )
		{
			_statusMessage = statusMessage;
			_worker.ReportProgress( _percentComplete, _statusMessage );
		}

		/// <summary>
		/// Gets a value indicating whether the job request should be cancelled as soon as possible.
		/// </summary>
        internal bool CancelRequested
        {
            // False before Execute has created the worker.
            get { return _worker != null && _worker.CancellationPending; }
        }

        internal void CancelOnWorkerThread()
        {
            // Called from the worker thread; a Cancelled status here is kept by
            // RunWorkerCompleted.
            SetStatus(JobStatus.Cancelled);
        }

		/// <summary>
		/// Sets the job status and raises the <see cref="StatusChanged"/> event.
		/// </summary>
		/// <param name="status">Job status.</param>
		private void SetStatus( JobStatus status )
		{
			// No lock is taken here; Cancel and Execute call this while holding the lock.
			_status = status;

			// update UI on UI thread
			if( StudioPlatform.Studio.InvokeRequired )
			{
				// BeginInvoke does not wait, so by the time handlers run they may read a later
				// status through Status.
				StudioPlatform.Studio.BeginInvoke( new ThreadStart( OnStatusChanged ) );
			}
			else
			{
				OnStatusChanged();
			}
		}

		/// <summary>
		/// Raises the <see cref="StatusChanged"/> event.
		/// </summary>
		private void OnStatusChanged()
		{
			if( StatusChanged != null )
				StatusChanged( this );
		}

		/// <summary>
		/// Raises the <see cref="Finished"/> event.
		/// </summary>
		private void OnFinished()
		{
			if( StudioPlatform.Studio.InvokeRequired )
			{
				StudioPlatform.Studio.BeginInvoke( new ThreadStart( OnFinishedImpl ) );
			}
			else
			{
				OnFinishedImpl();
			}
		}

		private void OnFinishedImpl()
		{
			if( Finished != null )
				Finished( this );
		}
	}		
}
