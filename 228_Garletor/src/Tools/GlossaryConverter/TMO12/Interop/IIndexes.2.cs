/*
 * Collection of Index objects taken from a termbase definition. It inherits IEnumerable so foreach
 * can walk it, and it also offers keyed lookup and a Count.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("F4FB9C53-EFCE-4ED7-9DF6-C5EE6EA049CC")]
    [TypeIdentifierAttribute()]
    public interface IIndexes : IEnumerable {
        
        /// <summary>
        /// The key crosses to COM as a VARIANT, so a boxed number or string can be passed; the
        /// server decides which kinds it accepts.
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
