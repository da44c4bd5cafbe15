/*
 * Runs child jobs built from the request one after another, advancing from each child's Finished
 * handler rather than from a loop. Each next child is therefore started on whatever thread
 * finished the one before. Status is guarded by a lock on the instance. Cancel, a child failure
 * without continueOnError, and running out of children all lead to Finish. Finish cancels
 * still-queued children, settles the final status, removes the job from the JobService and
 * finalizes when Execute asked for it.
 */
using System;
using System.Drawing;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Runs the requests of a <see cref="CompoundJobRequest"/> as child jobs, one after another. It fails
	/// with the first child that fails, unless it continues on errors; cancelling it cancels the running
	/// child and the ones still queued.
	/// </summary>
	internal class CompoundJob : ICompoundJob, IExecutableJob
	{
		private readonly JobService _jobService;
		private readonly CompoundJobRequest _request;
		private readonly bool _continueOnError;
		private readonly Job[] _jobs;
		private JobStatus _status;
		/// <summary>
		/// Index of the running child: -1 before Execute, and equal to the child count once all
		/// have run, where CurrentJob gives null.
		/// </summary>
		private int _current = -1;
		private bool _autoFinalize;
		private Exception _exception;

		public CompoundJob(JobService jobService, CompoundJobRequest request, bool continueOnError)
		{
			_jobService = jobService;
			_request = request;
			_continueOnError = continueOnError;
			_jobs = request.Requests.Select(r => new Job(jobService, r)).ToArray();
		}

		public event JobEventHandler StatusChanged;

		public event JobEventHandler Finished;

		public IJob[] Jobs
		{
			get { return _jobs.Cast<IJob>().ToArray(); }
		}

		public bool ContinueOnError
		{
			get { return _continueOnError; }
		}

		public string Name
		{
			get { return _request.Name; }
		}

		public Icon Icon
		{
			get { return _request.Icon; }
		}

		public IAbstractJobRequest Request
		{
			get { return _request; }
		}

		public JobStatus Status
		{
			get
			{
				lock (this)
				{
					return _status;
				}
			}
		}

		public bool IsFinished
		{
			get
			{
				JobStatus status = Status;
				return status == JobStatus.Completed || status == JobStatus.Failed || status == JobStatus.Cancelled;
			}
		}

		/// <summary>
		/// The finished children count whole; the running one counts by its own progress.
		/// </summary>
		public int PercentComplete
		{
			get
			{
				if (_jobs.Length == 0)
				{
					return IsFinished ? 100 : 0;
				}

				// Example: with three children, one finished, one running at 40 and one queued,
				// the result is (100 + 40 + 0) / 3 = 46 by integer division.
				int total = _jobs.Sum(j => j.IsFinished ? 100 : j.Status == JobStatus.Running ? j.PercentComplete : 0);
				return total / _jobs.Length;
			}
		}

		public string StatusMessage
		{
			get
			{
				var job = CurrentJob;
				return job != null ? job.StatusMessage : null;
			}
		}

		public bool IsBackground
		{
			get { return _request.IsBackground; }
		}

		public bool ReportsProgress
		{
			get { return _request.ReportsProgress; }
		}

		public Exception Exception
		{
			get { return _exception; }
		}

		private Job CurrentJob
		{
			get { return _current >= 0 && _current < _jobs.Length ? _jobs[_current] : null; }
		}

		public void Execute(bool autoFinalize)
		{
			_autoFinalize = autoFinalize;
			lock (this)
			{
				// Only a queued job starts; a second Execute, or one after Cancel, returns without
				// running anything.
				if (_status != JobStatus.Queued)
				{
					return;
				}

				_status = JobStatus.Running;
			}

			OnStatusChanged();
			RunNext();
		}

		public void Cancel()
		{
			Job running = null;
			lock (this)
			{
				if (_status == JobStatus.Queued)
				{
					_status = JobStatus.Cancelled;
				}
				else if (_status == JobStatus.Running)
				{
					_status = JobStatus.Cancelling;
					running = CurrentJob;
				}
				else
				{
					throw new StudioException(StringResources.Job_JobCannotBeCancelled);
				}
			}

			OnStatusChanged();
			// A running child is asked to cancel, and this job ends when that child's Finished
			// arrives. With no current child, Finish runs here. If the child has already left
			// Running, RunNext later sees Cancelling and finishes.
			if (running != null && running.Status == JobStatus.Running)
			{
				running.Cancel();
			}
			else if (running == null)
			{
				Finish();
			}
		}

		public void FinalizeJob()
		{
			foreach (var request in _request.Requests)
			{
				request.AfterExecute(this);
			}

			Finished?.Invoke(this);
		}

		private void RunNext()
		{
			_current++;
			var job = CurrentJob;
			if (job == null || Status == JobStatus.Cancelling)
			{
				Finish();
				return;
			}

			job.StatusChanged += Child_StatusChanged;
			job.Finished += Child_Finished;
			job.Execute(true);
		}

		private void Child_StatusChanged(IJob job)
		{
			OnStatusChanged();
		}

		private void Child_Finished(IJob job)
		{
			job.StatusChanged -= Child_StatusChanged;
			job.Finished -= Child_Finished;

			// Only the first failure's exception is kept; with continueOnError later children
			// still run and the job still ends Failed.
			if (job.Status == JobStatus.Failed)
			{
				if (_exception == null)
				{
					_exception = job.Exception;
				}

				if (!_continueOnError)
				{
					Finish();
					return;
				}
			}

			// A cancelled child turns the whole job to Cancelling, so RunNext finishes instead of
			// starting the next child.
			if (job.Status == JobStatus.Cancelled)
			{
				lock (this)
				{
					_status = JobStatus.Cancelling;
				}
			}

			RunNext();
		}

		private void Finish()
		{
			foreach (var job in _jobs.Where(j => j.Status == JobStatus.Queued))
			{
				job.Cancel();
			}

			lock (this)
			{
				// Cancellation outranks failure, and failure outranks success: under
				// continueOnError, a run with one failed child and the rest completed ends Failed.
				_status = _status == JobStatus.Cancelling || _status == JobStatus.Cancelled ? JobStatus.Cancelled
					: _exception != null ? JobStatus.Failed
					: JobStatus.Completed;
			}

			_jobService.RemoveJob(this);
			OnStatusChanged();
			if (_autoFinalize)
			{
				FinalizeJob();
			}
		}

		private void OnStatusChanged()
		{
			StatusChanged?.Invoke(this);
		}
	}
}
