/*
 * Thread-safe counter shared by concurrent requests: Signal atomically advances it and returns the
 * new value, and IsWaiting tells whether it has moved past a given value.
 */
namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    using System.Threading;

    public class SynchronizationFence
    {
        private long _currentFenceValue;

        public SynchronizationFence()
        {
            this._currentFenceValue = 0;
        }

        public long Signal()
        {
            return Interlocked.Increment(ref this._currentFenceValue);
        }

        public bool IsWaiting(long fenceValue)
        {
            // Replacing the value with itself leaves the counter unchanged, making this an atomic
            // read: registered value 3 with the counter now at 4 gives true.
            return Interlocked.CompareExchange(ref this._currentFenceValue, this._currentFenceValue, fenceValue) != fenceValue;
        }

        public override string ToString()
        {
            return Interlocked.Read(ref this._currentFenceValue).ToString();
        }
    }
}
