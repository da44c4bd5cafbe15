using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO11.Interop
{
    // Summary:
    //     Provides methods and properties to access the information contained in
    //     the termbase.
    [ComImport]
    [Guid("C7B723EE-0599-4DCC-98C8-13F87D8BD01A")]
    [TypeIdentifier]
    public interface ITermbase
    {
        // Summary:
        //     Returns the entries object, which lets you create new entries, and
        //     search for or delete existing entries.
        [DispId(1)]
        Entries Entries { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        // Summary:
        //     Returns the indexes used to define the termbase.
        [DispId(2)]
        TermbaseDefinition Definition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        // Summary:
        //     Returns information about the termbase.
        [DispId(5)]
        TermbaseInformation Information { [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     Releases the termbase.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void Close();
    }
}
