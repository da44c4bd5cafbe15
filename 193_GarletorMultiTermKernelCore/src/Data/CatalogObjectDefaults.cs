/*
 * Sentinel ids for catalog objects and owners. TERMBASE_DEFINITION_OBJECT_ID has the same value,
 * -2, as CatalogObjectType.TermbaseDefinition.
 */
namespace Garletor.MultiTerm.Kernel.Core.Data
{
    public static class CatalogObjectDefaults
    {
        public const int TERMBASE_DEFINITION_OBJECT_ID = -2;
        public const int DEFAULT_USER_ID               = -1;
        public const int DEFAULT_ROLE_ID               = -1;
        public const int ROLES_SCOPE_DEFAULT_USER_ID   = -2;
    }
}
