// Stand-in for the terminology engine's catalog interop (a native host that isn't here): EnumOwnerType, who owns a
// catalog object.
namespace Garletor.MultiTerm.Catalog.Interop
{
    public enum EnumOwnerType
    {
        enSystem = 0,
        enRole = 1,
        enUser = 2,

        // The same owners under the names callers use.
        eotPublic = enSystem,
        EnumOwnerType_User = enUser
    }
}
