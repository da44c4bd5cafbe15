/*
 * Three integer usability states for an object, tagged with a type identifier so it can be matched
 * as an embedded interop type.
 */
namespace Garletor.MultiTerm.TMO.Interop
{
    [System.Runtime.InteropServices.TypeIdentifierAttribute("5DDE2347-E6C0-4B6C-9780-DE9943C9351A", "Garletor.MultiTerm.TMO.Interop.mtObjectUsability")]
    public enum mtObjectUsability : int
    {
        mtObjectUnusable = -1,
        mtObjectEditable = 0,
        mtObjectUsable = 1,
    }
}
