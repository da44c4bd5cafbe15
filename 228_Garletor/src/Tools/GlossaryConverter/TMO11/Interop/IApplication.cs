using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO11.Interop
{
    // Summary:
    //     Provides methods and properties to access MultiTerm.
    [ComImport]
    [Guid("41D951C6-8811-4FB0-81D2-4DE0FCCE7922")]
    [TypeIdentifier]
    public interface IApplication
    {
        // Summary:
        //     Returns the client local terminology repository.
        [DispId(1)]
        TermbaseRepository LocalRepository { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
