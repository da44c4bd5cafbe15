/*
 * One index of a termbase, read through two BSTR strings, Label and Locale. It has the same layout
 * as the TMO12 IIndex under a different GUID.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("A6EA9A45-47CC-4C5B-8EAC-8AB9B470DB8C")]
    [DefaultMemberAttribute("Label")]
    [TypeIdentifierAttribute()]
    public interface IIndex {
        
        [DispIdAttribute(0)]
        string Label {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Locale uses DispId 2, while Label takes 0, the default-member slot that DefaultMember
        /// also names.
        /// </summary>
        [DispIdAttribute(2)]
        string Locale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
    }
}
