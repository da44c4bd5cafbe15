/*
 * Gives access to a termbase's definition only through its Indexes collection, whose items carry
 * each index's Label and Locale.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("EFB26EFD-E350-4B4F-A95A-5DE0887E726C")]
    [TypeIdentifierAttribute()]
    public interface ITermbaseDefinition {
        
        [DispIdAttribute(2)]
        Indexes Indexes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
    }
}
