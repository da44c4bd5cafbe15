using System;
using System.Threading;

namespace Garletor.Desktop.Common.WaitCursor
{
	/// <summary>
	/// Runs a handler on a thread of its own once a delay has passed, unless it is disposed first:
	/// the handler's Start is called after the delay, and its Finish on the same thread when the
	/// callback is disposed. Used to show a wait indication only for work that takes long.
	/// </summary>
	public abstract class StDelayedCallback : IDisposable
	{
		private IDelayedCallbackHandler _handler;
		private TimeSpan _delay;
		private readonly ManualResetEvent _stop = new ManualResetEvent(false);
		private Thread _thread;

		/// <summary>
		/// While false, the delay passes without the handler being called.
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// True once the handler's Start has been called.
		/// </summary>
		public bool Started { get; private set; }

		/// <summary>
		/// Starts counting the delay for <paramref name="handler"/>.
		/// </summary>
		protected void Init(IDelayedCallbackHandler handler, TimeSpan delay, bool enabled)
		{
			_handler = handler;
			_delay = delay;
			Enabled = enabled;
			_thread = new Thread(Run) { IsBackground = true, Name = GetType().Name };
			_thread.Start();
		}

		private void Run()
		{
			if (_stop.WaitOne(_delay) || !Enabled)
			{
				return;
			}
			_handler.Start();
			Started = true;
			_stop.WaitOne();
			_handler.Finish();
		}

		/// <summary>
		/// Stops the callback; if the handler was started, waits for its Finish.
		/// </summary>
		public void Dispose()
		{
			_stop.Set();
			if (_thread != null && _thread != Thread.CurrentThread)
			{
				_thread.Join();
			}
			_stop.Close();
		}
	}
}
