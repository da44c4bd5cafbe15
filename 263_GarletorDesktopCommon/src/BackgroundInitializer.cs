/*
 * Runs queued initialization work on a single lowest-priority background thread, one item at a
 * time, in the order the items were enqueued. Enqueue adds an item to a shared list and then
 * either starts the thread or pulses it awake. The worker takes the head of the list, marks it as
 * current, runs it, then clears current and wakes any waiters. EnsureInitialized lets a caller
 * that needs an item now either wait for the worker to finish it or pull it out of the queue and
 * run it on the calling thread.
 */
using System;
using System.Threading;

namespace Garletor.Desktop.Common
{
	public class BackgroundInitializer
	{
		private class BackgroundInitializableWrapper : BackgroundInitializable
		{
			private ThreadStart _worker;
			public BackgroundInitializableWrapper(ThreadStart worker)
			{
				_worker = worker;
			}

			#region BackgroundInitializable Members

			public void BackgroundInit()
			{
				_worker();
			}

			#endregion
		}

		/// <summary>
		/// Pending items in FIFO order, shared by Enqueue, EnsureInitialized and the worker; the
		/// latter two also lock it so that finding an item and removing it happen as one step.
		/// </summary>
		private static System.Collections.ArrayList _queue = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
		private static object _monitor = new object();
		/// <summary>
		/// Guards _current; threads waiting on it are woken by PulseAll once the worker finishes an
		/// item.
		/// </summary>
		private static object _currentMonitor = new object();
		private static Thread _backgroundThread;
		private static BackgroundInitializable _current;

		public static void Enqueue(BackgroundInitializable o)
		{
			_queue.Add(o);
			if (_backgroundThread == null)
				Start();
			else
			{
				lock (_monitor)
					Monitor.Pulse(_monitor);
			}
		}

		public static BackgroundInitializable Enqueue(ThreadStart worker)
		{
			BackgroundInitializableWrapper o = new BackgroundInitializableWrapper(worker);
			Enqueue(o);
			return o;
		}

		/// <summary>
		/// If the worker is running o, this blocks until it is done; if o is still queued, it is
		/// removed and run on this thread; if o is not queued and not running, this returns at
		/// once.
		/// </summary>
		public static void EnsureInitialized(BackgroundInitializable o)
		{
			int i;
			lock (_currentMonitor)
			{
				if (o == _current)
				{
					while (o == _current)
						Monitor.Wait(_currentMonitor);
					return;
				}
				lock (_queue)
				{
					i = _queue.IndexOf(o);
					if (i == -1)
						return;
					_queue.Remove(o);
				}
			}
			o.BackgroundInit();
		}

		private static void Start()
		{
			_backgroundThread = new Thread(new ThreadStart(BackgroundWorker));
			_backgroundThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			_backgroundThread.Name = "BackgroundInitializer";
			_backgroundThread.IsBackground = true;
			_backgroundThread.Priority = ThreadPriority.Lowest;
			_backgroundThread.Start();
		}

		private static void BackgroundWorker()
		{
			Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;
			while (true)
			{

				// Sleeps only when the queue is empty; a Pulse from Enqueue ends the wait.
				lock (_monitor)
				{
					if (_queue.Count == 0)
						Monitor.Wait(_monitor);
				}

				lock (_currentMonitor)
				lock (_queue)
				{
					if (_queue.Count > 0)
					{
						_current = (BackgroundInitializable) _queue[0];
						_queue.RemoveAt(0);
					}
				}

				if (_current != null)
				{
					// An exception thrown here is written to the trace log so the worker keeps running.
					try
					{
						_current.BackgroundInit();
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine(ex);
					}
					// Clearing _current and pulsing releases every EnsureInitialized caller
					// waiting on this item.
					lock (_currentMonitor)
					{
						_current = null;
						Monitor.PulseAll(_currentMonitor);
					}
				}	
			}			
		}


	}
}
