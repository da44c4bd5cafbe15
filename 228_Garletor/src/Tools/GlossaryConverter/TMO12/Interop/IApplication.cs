using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     Provides methods and properties to access MultiTerm.
    [ComImport]
    [Guid("1B6AD00F-31D7-45BB-88E9-EE596BC81A9A")]
    [TypeIdentifier]
    public interface IApplication
    {
        // Summary:
        //     Returns the client local terminology repository.
        [DispId(1)]
        TermbaseRepository LocalRepository { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
