using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO12.Interop
{
    // Summary:
    //     An index in a termbase definition.
    [ComImport]
    [DefaultMember("Label")]
    [TypeIdentifier]
    [Guid("AA516013-B77E-4D4E-BC0C-B0CB803A601C")]
    public interface IIndex
    {
        // Summary:
        //     The label of the index as it is displayed in the end-user interface.
        [DispId(0)]
        string Label { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        // Summary:
        //     The ISO 639 language code that identifies the language that is used for
        //     all elements within a single termbase index. The regional code is based on ISO 3166.
        [DispId(2)]
        string Locale { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
