/*
 * Wraps System.Diagnostics.Process objects as IProcessAdapter, with each property forwarding to
 * the wrapped Process when read; ProcessProvider hands out one adapter per running process, or one
 * for the current process.
 */
using System;
using System.Diagnostics;

namespace Garletor.Desktop.Platform.OS
{
	/// <summary>
	/// IProcessAdapter over a System.Diagnostics.Process; the values are read when asked.
	/// </summary>
	public class ProcessAdapter : IProcessAdapter
	{
		private readonly Process _process;

		public ProcessAdapter(Process process)
		{
			_process = process;
		}

		public string ProcessName => _process.ProcessName;

		public long WorkingSet64 => _process.WorkingSet64;

		public long PrivateMemorySize64 => _process.PrivateMemorySize64;

		public int ThreadsCount => _process.Threads.Count;

		public int HandleCount => _process.HandleCount;

		public IntPtr Handle => _process.Handle;

		public TimeSpan TotalProcessorTime => _process.TotalProcessorTime;
	}

	/// <summary>
	/// The processes of the machine.
	/// </summary>
	public class ProcessProvider : IProcessProvider
	{
		/// <summary>
		/// Because this is an iterator, Process.GetProcesses runs only when enumeration starts, and
		/// again on every new enumeration of the result.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IProcessAdapter> GetAllProcesses()
		{
			foreach (var process in Process.GetProcesses())
			{
				yield return new ProcessAdapter(process);
			}
		}

		public IProcessAdapter GetCurrentProcess()
		{
			return new ProcessAdapter(Process.GetCurrentProcess());
		}
	}
}
