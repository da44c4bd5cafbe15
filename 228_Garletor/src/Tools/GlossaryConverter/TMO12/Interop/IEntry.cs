using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     A terminology entry in a termbase.
    [ComImport]
    [TypeIdentifier]
    [Guid("E5761449-B339-4A21-9D77-AA83D6E65578")]
    public interface IEntry
    {
        // Summary:
        //     The unique ID of the entry in the entire termbase.
        [DispId(1)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        // Summary:
        //     The content of the entry in XML format.
        [DispId(2)]
        EntryContent Content { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
