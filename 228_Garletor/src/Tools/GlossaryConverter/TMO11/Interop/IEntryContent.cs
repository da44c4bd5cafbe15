using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Garletor.Tools.GlossaryConverter.TMO11.Interop
{
    // Summary:
    //     Provides methods and properties to access the content of an TermbaseEntry object.
    [ComImport]
    [Guid("118C0AEE-9ABB-447C-A30A-FEF825B115F7")]
    [DefaultMember("Content")]
    [TypeIdentifier]
    public interface IEntryContent
    {
        // Summary:
        //     The termbase entry represented as a UTF-16 encoded XML.
        [DispId(0)]
        string Content { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
