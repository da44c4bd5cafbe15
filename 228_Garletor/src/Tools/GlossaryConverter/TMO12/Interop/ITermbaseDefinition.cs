using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     A definition of the termbase structure.
    [ComImport]
    [TypeIdentifier]
    [Guid("9D42F017-D7E6-40AF-986C-F9C15B748652")]
    public interface ITermbaseDefinition
    {
        // Summary:
        //     A collection of indexes in the termbase definition.
        [DispId(2)]
        Indexes Indexes { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
