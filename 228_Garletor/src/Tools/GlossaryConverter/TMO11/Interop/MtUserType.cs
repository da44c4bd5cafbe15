/*
 * Results of the repository's Connect call. Without explicit values, the members are 0, 1 and 2 in
 * the order listed.
 */
using System.Runtime.InteropServices;

namespace Garletor.Tools.GlossaryConverter.TMO11.Interop
{
	[Guid("5B31125D-8E1B-4670-BD3A-9E3E8FD16399")]
	[TypeIdentifier("7B06127D-6D41-4E20-8AB5-229BFD0E0EB6", "Garletor.Tools.GlossaryConverter.TMO11.Interop.MtUserType")]
    public enum MtUserType
    {
        mtNotAuthorized,
        mtUser,
        mtSuper
    }
}
