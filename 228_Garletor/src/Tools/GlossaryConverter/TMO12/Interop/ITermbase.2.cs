/*
 * COM interface for an open termbase, from which a caller reaches its Entries collection, its
 * Definition (and through that the Indexes) and its Information. The getters return further COM
 * interfaces rather than plain data, and Close is the only method.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("5396C387-3589-4EA6-9F34-750A270D42BA")]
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
        /// PreserveSig is not set, so a failing HRESULT from Close is thrown as a .NET exception
        /// rather than returned.
        /// </summary>
        [DispIdAttribute(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Close() ;
    }
}
