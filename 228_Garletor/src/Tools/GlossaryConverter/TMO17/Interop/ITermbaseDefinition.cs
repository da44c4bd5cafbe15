/*
 * Reaches a termbase's definition only through its Indexes collection, whose items give each
 * index's Label and Locale.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("9FF196D9-F382-40EE-98B3-BEF17DFA56A1")]
    [TypeIdentifierAttribute()]
    public interface ITermbaseDefinition {
        
        /// <summary>
        /// Comes back as an interface pointer to the collection.
        /// </summary>
        [DispIdAttribute(2)]
        Indexes Indexes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
    }
}
