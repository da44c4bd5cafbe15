/*
 * COM enum returned by ITermbaseRepository.Connect; its values must stay 0, 1 and 2 to match the
 * server's.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("61CE6D88-3098-4130-83BF-4BF20FB34B64")]
    [TypeIdentifierAttribute("89D889AB-A8E7-439B-95FF-0ED27FCA166D", "Garletor.Tools.GlossaryConverter.TMO12.Interop.MtUserType")]
    public enum MtUserType {
        
        mtNotAuthorized = 0,
        
        mtUser = 1,
        
        mtSuper = 2,
    }
}
