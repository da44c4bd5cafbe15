/*
 * Describes one index of a termbase through two read-only strings, Label and Locale, both
 * marshaled from COM BSTRs.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("25D84BF1-DAB5-4DA4-BD64-42E658A5A3BA")]
    [DefaultMemberAttribute("Label")]
    [TypeIdentifierAttribute()]
    public interface IIndex {
        
        /// <summary>
        /// This is the default member (DispId 0), so it is what a late-bound caller gets when it
        /// reads the index object itself.
        /// </summary>
        [DispIdAttribute(0)]
        string Label {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
        
        [DispIdAttribute(2)]
        string Locale {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }
    }
}
