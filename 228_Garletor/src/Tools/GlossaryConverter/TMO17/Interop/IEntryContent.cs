/*
 * Holds an entry's content as one readable and writable string; its GUID sets it apart from the
 * TMO12 interface of the same name.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [DefaultMemberAttribute("Content")]
    [GuidAttribute("4A616EE9-228A-4566-A647-4F0AD7934835")]
    [TypeIdentifierAttribute()]
    public interface IEntryContent {
        
        [DispIdAttribute(0)]
        string Content {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            // The new value is passed in as a BSTR; without PreserveSig, a failing HRESULT from
            // the server is thrown as an exception.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
    }
}
