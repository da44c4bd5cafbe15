using System.Threading;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
	/// <summary>
	/// A counter that hands out increasing values so a holder can tell whether anyone has signalled
	/// since.
	/// </summary>
	public class SynchronizationFence
	{
		private long _currentFenceValue;
		public SynchronizationFence()
		{
			_currentFenceValue = 0;
		}

		public long Signal()
		{
			return Interlocked.Increment(ref _currentFenceValue);
		}

		/// <summary>
		/// Check if the fence has been updated since the last value was provided.
		/// </summary>
		/// <param name="fenceValue">A fence value that was given by a call to Signal.</param>
		/// <returns>True if the fence has been updated.</returns>
		public bool IsWaiting(long fenceValue)
		{
			// CompareExchange only swaps in the value it already has, so it acts as an atomic read
			// compared with fenceValue; e.g. holding 3 while the counter is at 5 returns true.
			return Interlocked.CompareExchange(ref _currentFenceValue, _currentFenceValue, fenceValue) != fenceValue;
		}

		public override string ToString() { return Interlocked.Read(ref _currentFenceValue).ToString(); }
	}
}
