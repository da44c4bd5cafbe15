/*
 * Runs queued preview tasks one at a time, each asynchronously through a delegate's BeginInvoke.
 * AppendUnique and PrependUnique first drop every queued task that matches a predicate, then add
 * the new task and start processing. When a task finishes, BackgroundTaskCompleted clears the
 * running state and raises the failed or complete event. It then starts the next task unless a
 * stop was requested. The list and the running-task fields are only changed under _lockObject.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Garletor.TranslationStudio.Editor.Previews
{
	public class PreviewUpdateQueue
	{
		private readonly List<IPreviewTask> _queue = new List<IPreviewTask>();
		private readonly object _lockObject = new object();

		/// <summary>
		/// Non-null exactly while a task runs; StartBackgroundProcessing checks it so a second task
		/// never starts alongside.
		/// </summary>
		private IAsyncResult _executingBackgroundTaskResult;
		private IPreviewTask _executingBackgroundTask;
		private volatile bool _stopBackgroundProcessing;

		public void Flush(bool waitForCurrentBackgroundTaskToFinish)
		{
			if (waitForCurrentBackgroundTaskToFinish)
			{
				// Blocks until the running task ends; the queue is cleared only afterwards.
				StopBackgroundProcessing(true);
			}

			lock (_lockObject)
			{
				_queue.Clear();
			}
		}

		public void AppendUnique(IPreviewTask task, Predicate<IPreviewTask> equalTest)
		{
			lock (_lockObject)
			{

				int index = _queue.FindIndex(equalTest);
				// Removes every match, e.g. [A, B, A2] with A and A2 matching becomes [B], then
				// [B, task].
				while (index >= 0)
				{
					_queue.RemoveAt(index);
					index = _queue.FindIndex(equalTest);
				}

				_queue.Add(task);
			}

			StartBackgroundProcessing();
		}

		public void PrependUnique(IPreviewTask task, Predicate<IPreviewTask> equalTest)
		{
			lock (_lockObject)
			{

				int index = _queue.FindIndex(equalTest);
				while (index >= 0)
				{
					_queue.RemoveAt(index);
					index = _queue.FindIndex(equalTest);
				}

				// Index 0 makes the task run next, but a task already running is not interrupted.
				_queue.Insert(0, task);
			}

			StartBackgroundProcessing();
		}

		public void StartBackgroundProcessing()
		{
			lock (_lockObject)
			{
				// Any append clears an earlier stop request, so adding work resumes processing.
				_stopBackgroundProcessing = false;

				if (_executingBackgroundTaskResult != null || _queue.Count == 0)
				{
					return;
				}

				IPreviewTask task = _queue[0];
				_queue.RemoveAt(0);

				_executingBackgroundTask = task;
				// BackgroundTaskCompleted runs on another thread when Execute returns and waits
				// for this lock before touching state.
				_executingBackgroundTaskResult = (new Action(task.Execute)).BeginInvoke(BackgroundTaskCompleted, null);
			}
		}

		public void StopBackgroundProcessing(bool waitForCurrentTaskToComplete)
		{
			WaitHandle waitHandle = null;
			lock (_lockObject)
			{
				_stopBackgroundProcessing = true;
				// Read under the lock but waited on outside it, so the completion callback can
				// still take the lock.
				waitHandle = _executingBackgroundTaskResult?.AsyncWaitHandle;
			}

			if (waitForCurrentTaskToComplete && waitHandle != null)
			{
				waitHandle.WaitOne();
			}
		}

		public event EventHandler SegmentUpdateComplete;
		public event EventHandler SegmentUpdateFailed;

		private void BackgroundTaskCompleted(IAsyncResult result)
		{
			bool fireSegmentUpdateFailedEvent = false;
			lock (_lockObject)
			{
				// Failure comes from the task's Exception property, not from anything thrown by
				// Execute.
				if (_executingBackgroundTask.Exception != null)
				{
					fireSegmentUpdateFailedEvent = true;
				}

				_executingBackgroundTask = null;
				_executingBackgroundTaskResult = null;
			}

			// Events fire outside the lock, so handlers may call back into the queue.
			if (fireSegmentUpdateFailedEvent)
			{
				SegmentUpdateFailed?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				SegmentUpdateComplete?.Invoke(this, EventArgs.Empty);
			}

			if (!_stopBackgroundProcessing)
			{
				StartBackgroundProcessing();
			}
		}
	}
}
