/*
 * Top-level COM object of the TMO17 interop set. Its LocalRepository property hands back a
 * TermbaseRepository, the starting point for connecting and reaching termbases.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("B8ECB73F-E125-4E2C-9E4E-4749BECEDFE7")]
    [TypeIdentifierAttribute()]
    public interface IApplication {
        
        [DispIdAttribute(1)]
        TermbaseRepository LocalRepository {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
    }
}
