/*
 * Read-only COM view of one termbase entry: its numeric ID and an EntryContent object holding its
 * text. It has the same shape as the TMO12 IEntry but its own GUID.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("CC775686-5D33-4901-B5B2-FF6F59E3BD49")]
    [TypeIdentifierAttribute()]
    public interface IEntry {
        
        [DispIdAttribute(1)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Returned as an interface pointer, not as a string.
        /// </summary>
        [DispIdAttribute(2)]
        EntryContent Content {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
    }
}
