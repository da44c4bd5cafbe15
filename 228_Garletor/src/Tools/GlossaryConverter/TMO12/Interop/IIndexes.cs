using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     A collection of Index objects.
    [ComImport]
    [Guid("F2882E46-42F1-4960-AAD4-B32CB965FE7B")]
    [TypeIdentifier]
    public interface IIndexes : IEnumerable
    {
        // Summary:
        //     Gets an Index using its index number or its locale ID.
        [DispId(0)]
        Index this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        // Summary:
        //     The number of indexes in this collection. 
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
