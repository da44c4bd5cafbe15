using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     Provides methods and properties to access the information contained in the termbase.
    [ComImport]
    [TypeIdentifier]
    [Guid("C7B723EE-0599-4DCC-98C8-13F87D8BD01A")]
    public interface ITermbase
    {
        // Summary:
        //     Returns the entries object, which lets you create new entries, and search
        //     for or delete existing entries.
        [DispId(1)]
        Entries Entries { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     Returns the indexes used to define the termbase.
        [DispId(2)]
        TermbaseDefinition Definition { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     Returns information about the termbase.
        [DispId(5)]
        TermbaseInformation Information { [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     Releases the termbase.
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }
}
