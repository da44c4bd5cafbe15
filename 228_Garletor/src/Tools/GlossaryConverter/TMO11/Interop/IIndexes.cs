using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO11.Interop
{
    // Summary:
    //     A collection of Index objects.
    [ComImport]
    [TypeIdentifier]
    [Guid("F2882E46-42F1-4960-AAD4-B32CB965FE7B")]
    public interface IIndexes : IEnumerable
    {
        // Summary:
        //     Gets an Index using its index number or its locale ID.
        [DispId(0)]
        Index this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        // Summary:
        //     The number of indexes in this collection. 
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
    }
}
