/*
 * Wraps a pointer to COM task memory so the runtime frees it with FreeCoTaskMem when the handle is
 * disposed or finalized. Zero and minus one count as invalid, and no release happens for them.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace OpenAI.Provider.WindowsCredentialStore
{
    public sealed class SafeCoTaskMemHandle: SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeCoTaskMemHandle(IntPtr handle)
            : base(true)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeCoTaskMem(handle);
            return true;
        }
    }


}
