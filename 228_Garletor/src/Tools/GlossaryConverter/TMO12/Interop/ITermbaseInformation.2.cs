/*
 * Read-only descriptive data of a termbase, its Name and its Path, each fetched from COM as a
 * BSTR.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [DefaultMemberAttribute("Name")]
    [GuidAttribute("2A129A43-2D6E-445E-AC79-6A8698E0390A")]
    [TypeIdentifierAttribute()]
    public interface ITermbaseInformation {
        
        /// <summary>
        /// Name is both DispId 0 and the DefaultMember, so late binding on the information object
        /// itself yields the name.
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
