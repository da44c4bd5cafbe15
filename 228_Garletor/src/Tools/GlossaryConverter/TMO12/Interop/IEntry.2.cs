/*
 * Read-only COM view of one termbase entry: its numeric ID and the EntryContent object that holds
 * its text. The GUID and DispIds bind it to the COM server's own interface.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("24AB1C45-CEB4-4160-87B0-AB84C8B571B1")]
    [TypeIdentifierAttribute()]
    public interface IEntry {
        
        [DispIdAttribute(1)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Returned as a COM interface pointer, not as a string.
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
