/*
 * Open termbase as COM sees it: Entries leads to the entries, Definition to the Indexes, and
 * Information to the Name and Path. Each getter returns another COM interface, and Close is the
 * only method.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("EBE98762-9620-46B0-8305-A20CDB0BB433")]
    [TypeIdentifierAttribute()]
    public interface ITermbase {
        
        [DispIdAttribute(1)]
        Entries Entries {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(2)]
        TermbaseDefinition Definition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(5)]
        TermbaseInformation Information {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from Close is raised as a .NET exception rather
        /// than returned.
        /// </summary>
        [DispIdAttribute(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Close() ;
    }
}
