/*
 * Termbase store reached from IApplication.LocalRepository. It offers Connect with a user ID and
 * password, Disconnect, and the Termbases collection.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("75BE3A02-2617-4F88-B666-897AEE35A3DE")]
    [TypeIdentifierAttribute()]
    public interface ITermbaseRepository {
        
        [DispIdAttribute(3)]
        Termbases Termbases {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The credentials go in as BSTRs and the result is an MtUserType, so a caller can compare
        /// it with mtNotAuthorized (0) before using Termbases.
        /// </summary>
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MtUserType Connect([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string UserId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Password) ;
        
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Disconnect() ;
    }
}
