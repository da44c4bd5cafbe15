/*
 * Read-only Name and Path of a termbase, each fetched as a BSTR and reached through
 * ITermbase.Information.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("7333B6E8-7ECC-4568-A9E0-CE96F7D571EC")]
    [DefaultMemberAttribute("Name")]
    [TypeIdentifierAttribute()]
    public interface ITermbaseInformation {
        
        /// <summary>
        /// Name is DispId 0 and the DefaultMember, so a late-bound read of the information object
        /// itself returns the name.
        /// </summary>
        [DispIdAttribute(0)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
        
        [DispIdAttribute(9)]
        string Path {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
    }
}
