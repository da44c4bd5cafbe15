using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     Information about a termbase.
    [ComImport]
    [Guid("9CAA0E28-6E7E-405D-A987-9684318C844A")]
    [DefaultMember("Name")]
    [TypeIdentifier]
    public interface ITermbaseInformation
    {
        // Summary:
        //     The name of the termbase.
        [DispId(0)]
        string Name { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        // Summary:
        //     The full path of the termbase file.
        [DispId(9)]
        string Path { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
