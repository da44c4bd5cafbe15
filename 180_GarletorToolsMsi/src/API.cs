using System;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// The Windows installer's functions (msi.dll), with its states and contexts.
    /// </summary>
    public static class API
    {
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_INVALID_PARAMETER = 87;
        private const int ERROR_MORE_DATA = 234;

        /// <summary>
        /// The installation state of a product, feature or component (INSTALLSTATE).
        /// </summary>
        public enum ComponentState
        {
            NotUsed = -7,
            BadConfig = -6,
            Incomplete = -5,
            SourceAbsent = -4,
            MoreData = -3,
            InvalidArg = -2,
            Unknown = -1,
            Broken = 0,
            Advertised = 1,
            Absent = 2,
            Local = 3,
            Source = 4,
            Default = 5
        }

        /// <summary>
        /// The context a product is installed in (MSIINSTALLCONTEXT).
        /// </summary>
        [Flags]
        public enum InstallContext
        {
            None = 0,
            UserManaged = 1,
            UserUnmanaged = 2,
            Machine = 4,
            All = UserManaged | UserUnmanaged | Machine
        }

        /// <summary>
        /// An installer handle (MSIHANDLE), closed when disposed.
        /// </summary>
        public sealed class Handle : SafeHandleZeroOrMinusOneIsInvalid
        {
            internal Handle(IntPtr handle)
                : base(true)
            {
                this.SetHandle(handle);
            }

            protected override bool ReleaseHandle()
            {
                return msi.MsiCloseHandle(this.handle) == ERROR_SUCCESS;
            }
        }

        /// <summary>
        /// Finds the state and the path of an installed component; returns a Win32 status (0 on success).
        /// </summary>
        public static int LocateComponent(Guid component, out ComponentState state, out string path)
        {
            var code = component.ToString("B").ToUpperInvariant();
            var buffer = new StringBuilder(260);
            var size = (uint)buffer.Capacity;
            state = (ComponentState)msi.MsiLocateComponent(code, buffer, ref size);
            if (state == ComponentState.MoreData)
            {
                buffer.Capacity = (int)++size;
                state = (ComponentState)msi.MsiLocateComponent(code, buffer, ref size);
            }
            path = buffer.ToString();
            return state == ComponentState.InvalidArg ? ERROR_INVALID_PARAMETER : ERROR_SUCCESS;
        }

        /// <summary>
        /// The product code of the index-th installed product of an upgrade code; returns a Win32 status (0 on
        /// success, ERROR_NO_MORE_ITEMS past the last one).
        /// </summary>
        public static int EnumRelatedProducts(Guid upgradeCode, int index, out Guid productCode)
        {
            var buffer = new StringBuilder(39);
            var result = (int)msi.MsiEnumRelatedProducts(upgradeCode.ToString("B").ToUpperInvariant(), 0, (uint)index, buffer);
            productCode = result == ERROR_SUCCESS ? new Guid(buffer.ToString()) : Guid.Empty;
            return result;
        }

        /// <summary>
        /// The record of the installer's last error on this thread, or null when there is none.
        /// </summary>
        public static Handle GetLastErrorRecord()
        {
            var record = msi.MsiGetLastErrorRecord();
            return record == IntPtr.Zero ? null : new Handle(record);
        }

        /// <summary>
        /// Formats a record into its text; returns a Win32 status (0 on success).
        /// </summary>
        public static int FormatRecord(Handle record, out string text)
        {
            var buffer = new StringBuilder(256);
            var size = (uint)buffer.Capacity;
            var result = msi.MsiFormatRecord(IntPtr.Zero, record.DangerousGetHandle(), buffer, ref size);
            if (result == ERROR_MORE_DATA)
            {
                buffer.Capacity = (int)++size;
                result = msi.MsiFormatRecord(IntPtr.Zero, record.DangerousGetHandle(), buffer, ref size);
            }
            text = result == ERROR_SUCCESS ? buffer.ToString() : null;
            return (int)result;
        }
    }
}
