/*
 * Entry collection of a termbase: an entry is reached by its ID with Item, or a new one is added
 * with New from an entry XML string.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("E854A911-7369-496C-8AA6-B80B5BCFF8F4")]
    [DefaultMemberAttribute("Item")]
    [TypeIdentifierAttribute()]
    public interface IEntries {
        
        /// <summary>
        /// Item is a method, so C# callers write Item(id), even though DefaultMember and DispId 0
        /// make it the default member for late binding.
        /// </summary>
        [DispIdAttribute(0)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Entry Item([InAttribute()] int EntryID) ;
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Entry New([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string EntryXML, [InAttribute()] bool Incomplete) ;
    }
}
