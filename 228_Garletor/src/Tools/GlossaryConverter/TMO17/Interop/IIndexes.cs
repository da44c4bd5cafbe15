/*
 * Enumerable COM collection of Index objects with keyed access and a Count, reached from
 * ITermbaseDefinition.Indexes.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("AE6EECB9-5BB5-44C9-ABAD-C00A54D3470D")]
    [TypeIdentifierAttribute()]
    public interface IIndexes : IEnumerable {
        
        /// <summary>
        /// The key crosses to COM as a VARIANT, so a boxed number or string can be passed; which
        /// kinds work depends on the server.
        /// </summary>
        [DispIdAttribute(0)]
        Index this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(1)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }
    }
}
