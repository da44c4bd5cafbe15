/*
 * Read-only view of a process: name, memory figures, thread and handle counts, handle and total
 * processor time.
 */
using System;

namespace Garletor.Desktop.Platform.OS
{
	public interface IProcessAdapter
	{
		string ProcessName { get; }
		long WorkingSet64 { get; }
		long PrivateMemorySize64 { get; }
		int ThreadsCount { get; }
		int HandleCount { get; }
		IntPtr Handle { get; }
		TimeSpan TotalProcessorTime { get; }
	}
}
