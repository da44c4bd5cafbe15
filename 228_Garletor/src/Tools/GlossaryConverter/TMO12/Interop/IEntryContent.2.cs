/*
 * COM interface that holds an entry's content as one string, which can be both read and replaced.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("39F07694-F21C-4D77-9B05-07AC0F473D75")]
    [DefaultMemberAttribute("Content")]
    [TypeIdentifierAttribute()]
    public interface IEntryContent {
        
        /// <summary>
        /// DispId 0 is the COM default value, and DefaultMember names the same property, so
        /// late-bound callers reach it without naming it.
        /// </summary>
        [DispIdAttribute(0)]
        string Content {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
    }
}
