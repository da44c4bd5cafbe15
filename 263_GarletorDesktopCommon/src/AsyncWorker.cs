/*
 * Runs a worker delegate on a background thread and, when it finishes, runs an optional follow-up
 * delegate and any queued delegates. When a control is supplied, that later work is marshalled
 * onto the control's UI thread. Start launches the worker through the delegate's BeginInvoke, with
 * End as the completion callback. End is guarded so the follow-up and the queue run only once per
 * Start, whether End is reached from that callback or from a blocking InvokeWhenCompleted. Cancel
 * does not stop the worker; it only marks the current run so End skips its follow-up work.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

namespace Garletor.Desktop.Common
{
	public delegate void AsyncWorkerStart();

	public class AsyncWorker
	{
		/// <summary>
		/// Optional. When null, follow-up and queued delegates run on whichever thread calls End,
		/// and errors are shown without an owner form.
		/// </summary>
		Control _control;

		ThreadStart _ts;
		AsyncWorkerStart _worker;
		AsyncWorkerStart _afterWorker;
		IAsyncResult _asyncResult;

		/// <summary>
		/// Queued delegates and their argument arrays are kept in two parallel lists matched by
		/// index, and OnCompleted removes both at index 0 together.
		/// </summary>
		ArrayList _invokeWhenCompletedDelegates = new ArrayList();
		ArrayList _invokeWhenCompletedDelegateParameters = new ArrayList();

		bool _showWaitCursor;
		bool _waitUntilStart;
		bool _endInvokeCalled;
		readonly object _endLock = new object();
		/// <summary>
		/// The run marked by Cancel. End compares its callback result with this to skip the
		/// follow-up work, then clears it.
		/// </summary>
		IAsyncResult _canceledAsyncResult;
		
		bool _sta;

		public AsyncWorker 
			(Control control, AsyncWorkerStart worker, AsyncWorkerStart afterWorker, bool showWaitCursor)
		{
			_control = control;
			_worker = worker;
			_afterWorker = afterWorker;
			_showWaitCursor = showWaitCursor;
		}

		public AsyncWorker
			(Control control, AsyncWorkerStart worker, AsyncWorkerStart afterWorker) : this(control, worker, afterWorker, false)
		{ }

		public AsyncWorker(Control control, AsyncWorkerStart worker) : this (control, worker, null)
		{ }

		public AsyncWorker(AsyncWorkerStart worker) : this (null, worker, null)
		{ }

		public AsyncWorker(AsyncWorkerStart worker, AsyncWorkerStart afterWorker)
			: this(null, worker, afterWorker)
		{ }

		public bool WaitUntilStart
		{
			get { return _waitUntilStart; }
			set { _waitUntilStart = value; }
		}

		public bool StaThread
		{
			get 
			{
				return _sta; 
			}
			set
			{
				_sta = value; 
			}
		}

		/// <summary>
		/// Start the worker thread. Calling Start in quick succession may trigger a race condition. In that case,
		/// wait until the worker has completed with the <see cref="AsyncWorker.Wait"/> method before
		/// calling <see cref="AsyncWorker.Start"/> again.
		/// </summary>
		public AsyncWorker Start()
		{
			// A new run starts only if none has run yet, the last one finished, or it was
			// canceled. Otherwise the call does nothing and returns the same instance. A canceled
			// run may still be executing when the next one starts.
			if (_asyncResult == null || IsCompleted || _asyncResult == _canceledAsyncResult)
			{
				// Cleared so that InvokeWhenCompleted(..., true) on this run blocks instead of
				// queueing, unless WaitUntilStart is set again after Start.
				_waitUntilStart = false;
				SetCursor();
				_endInvokeCalled = false;
				_ts = new ThreadStart(StartWorker);
				_asyncResult = _ts.BeginInvoke(new AsyncCallback(End), null);
			}
			return this;
		}

		public void Wait()
		{
			if (_asyncResult != null && !_asyncResult.IsCompleted)
				_asyncResult.AsyncWaitHandle.WaitOne();
		}

		public void Cancel()
		{
			if (_asyncResult != null && !_asyncResult.IsCompleted)
				_canceledAsyncResult = _asyncResult;
		}

		public object InvokeWhenCompleted(Delegate method, bool wait)
		{
			return InvokeWhenCompleted(method, new object[0], wait);
		}

		public object InvokeWhenCompleted(Delegate method, object[] parameters, bool wait)
		{
			object result = null;
			// With wait, this blocks until the worker finishes and forces End to run the follow-up
			// and the queue. It then calls the method synchronously and returns its result.
			// Otherwise the method is queued for OnCompleted and null is returned.
			if (wait && !_waitUntilStart)
			{
				Wait();
				//End the current thread to avoid any other thread doing InvokeWhenCompleted and start
				//a new thread.
				End(null);
				if (_control != null)
				{
					if (!_control.Disposing && !_control.IsDisposed)
					{
						result = _control.Invoke(method, parameters);
					}
				}
				else
				{
					result = method.DynamicInvoke(parameters);
				}
			}
			else
			{
				_invokeWhenCompletedDelegates.Add(method);
				_invokeWhenCompletedDelegateParameters.Add(parameters);
			}
			return result;
		}

		public bool IsCompleted
		{
			get { return _asyncResult != null && _asyncResult.IsCompleted; }
		}

		void StartWorker()
		{
			if (StaThread)
			{
				Thread.CurrentThread.TrySetApartmentState(ApartmentState.STA);
			}
			Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;
			try
			{
				_worker();
			}
			catch (Exception x)
			{
				ResetCursor();
				// Worker exceptions are shown here and not rethrown, so End still runs the
				// follow-up work as for a normal finish.
				MessageHelper.ShowError(_control == null || _control.Disposing || _control.IsDisposed? null: _control.FindForm(), x);
			}
		}

		/// <summary>
		/// Called when the worker has completed, and also from
		/// InvokeWhenCompleted(...,true).
		/// </summary>
		void End(IAsyncResult result)
		{
			// result is null only when End is called from InvokeWhenCompleted, which always takes
			// this branch. A callback for the canceled run takes the else branch, clears the mark
			// and returns without EndInvoke.
			if (result == null || _canceledAsyncResult != result)
			{
				bool firstEnd;
				lock (_endLock)
				{
					firstEnd = !_endInvokeCalled;
					_endInvokeCalled = true;
				}
				if (firstEnd)
				{
					lock (this)
					{
						Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;
						ResetCursor();
						// The follow-up is marshalled only when the caller is off the control's
						// thread. On the UI thread, or with no control, it is called directly.
						if (_control != null && _afterWorker != null && _control.InvokeRequired)
						{
                            if (!_control.Disposing && !_control.IsDisposed)
                            {
                                _control.Invoke(_afterWorker);
                            }
						}
						else if (_afterWorker != null)
							_afterWorker();
						OnCompleted();
					}
				}
			}
			else if (result != null)
			{
				_canceledAsyncResult = null;
				return;
			}
			if (result != null)
				_ts.EndInvoke(result);
		}

		void SetCursor()
		{
			if (_control != null && !_control.Disposing && !_control.IsDisposed && _showWaitCursor)
				_control.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Invoke moves the cursor change onto the control's thread. An ObjectDisposedException
		/// from a control disposed in the meantime is ignored.
		/// </summary>
		void ResetCursor()
		{
			if (_control != null && !_control.Disposing && !_control.IsDisposed && _showWaitCursor)
				try
				{
                    _control.Invoke(new ThreadStart(SetDefaultCursorImpl));
				}
				catch (ObjectDisposedException)
				{}
		}

		void SetDefaultCursorImpl()
		{
			_control.Cursor = Cursors.Default;
		}

		void OnCompleted()
		{
			// Runs queued delegates in registration order, and each entry is removed only after
			// its call returns. Delegates whose control is disposed are dropped without being
			// called.
			while (_invokeWhenCompletedDelegates.Count > 0)
			{
				Delegate method = (Delegate)_invokeWhenCompletedDelegates[0];
				object[] parameters = (object[])_invokeWhenCompletedDelegateParameters[0];
				if (_control != null)
				{
					if (!_control.Disposing && !_control.IsDisposed)
					{
						_control.Invoke(method, parameters);
					}
				}
				else
				{
					method.DynamicInvoke(parameters);
				}
				_invokeWhenCompletedDelegates.RemoveAt(0);
				_invokeWhenCompletedDelegateParameters.RemoveAt(0);
			}
		}
	}
}
