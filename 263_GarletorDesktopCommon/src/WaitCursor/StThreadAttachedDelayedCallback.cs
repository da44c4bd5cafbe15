using System;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common.WaitCursor
{
    /// <summary>
    /// Delayed callback that is attached to the main thread via <see cref="AttachThreadInput"/>.
    /// </summary>
    public class StThreadAttachedDelayedCallback : StDelayedCallback, IDelayedCallbackHandler
    {
        /// <summary>
        /// Captured in the constructor, so this is the thread that created the instance; the
        /// callback thread attaches its input state to it.
        /// </summary>
        private readonly uint _mainThreadId;
        private uint _callbackThreadId;

        //BOOL WINAPI AttachThreadInput(DWORD idAttach, DWORD idAttachTo, BOOL fAttach);
        [DllImport("USER32.DLL")]
        static extern uint AttachThreadInput(uint attachTo, uint attachFrom, bool attach);

        //DWORD WINAPI GetCurrentThreadId(void);
        [DllImport("KERNEL32.DLL")]
        static extern uint GetCurrentThreadId();

        //enhances the StDelayedCallback with thread attaching
        public StThreadAttachedDelayedCallback(TimeSpan delay, bool enabled)
        {
            // Must run on the main UI thread: whichever thread constructs this object becomes the
            // attach target.
            _mainThreadId = GetCurrentThreadId();
            Init(this, delay, enabled);
        }

        /// <summary>
        /// Called when the timer callback is starting.
        /// Attaches the callback thread to the main thread to share keyboard/mouse device state.
        /// </summary>
        public virtual void Start()
        {
            // Recorded per start so that Finish detaches the same thread that attached, provided
            // both run on one callback thread.
            _callbackThreadId = GetCurrentThreadId();
            AttachThreadInput(_callbackThreadId, _mainThreadId, true);
        }

        /// <summary>
        /// Called when the timer callback finished.
        /// Detaches the callback thread from the main thread.
        /// <remarks>
        /// It is very important to detach from the main process
        /// thus attach - detach must be called after each other.
        /// There can happen problems with the gui thread.
        /// </remarks>
        /// </summary>
        public virtual void Finish()
        {
            // Pairs with Start; leaving the threads attached keeps them sharing input state after
            // the callback ends.
            AttachThreadInput(_callbackThreadId, _mainThreadId, false);
        }
    }
}
