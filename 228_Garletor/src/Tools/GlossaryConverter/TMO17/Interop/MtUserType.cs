/*
 * Access levels returned by the TMO17 ITermbaseRepository.Connect; the values 0, 1 and 2 must
 * match those of the COM enum.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("0B37630C-1D59-4251-B763-240F85048A5C")]
    [TypeIdentifierAttribute("B03EA0D6-7A9B-4899-9E2A-70B5CE4D9D17", "Garletor.Tools.GlossaryConverter.TMO17.Interop.MtUserType")]
    public enum MtUserType {
        
        mtNotAuthorized = 0,
        
        mtUser = 1,
        
        mtSuper = 2,
    }
}
