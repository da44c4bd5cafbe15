/*
 * Groups a connection step, Connect with a user ID and password, its counterpart Disconnect, and
 * the Termbases collection of the repository.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("2694197D-52A0-45DF-B382-440AEFFC2F62")]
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
        /// Both credentials go in as BSTRs and the result is an MtUserType value, so a caller can
        /// compare it with mtNotAuthorized (0) before using Termbases.
        /// </summary>
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        MtUserType Connect([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string UserId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Password) ;
        
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Disconnect() ;
    }
}
