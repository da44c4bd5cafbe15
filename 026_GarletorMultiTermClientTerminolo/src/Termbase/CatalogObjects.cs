/*
 * Catalog ID constants. Several names share a value (-2 twice, -1 twice), so ToString or a switch
 * cannot tell those names apart.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    internal enum CatalogObjects
    {
        TERMBASE_DEFINITION_OBJECT_ID = -2,
        ROLES_SCOPE_DEFAULT_USER_ID = -2,
        DEFAULT_USER_ID = -1,
        DEFAULT_ROLE_ID = -1,
        TERMBASE_DEFINITION_FILTER_ID = 1,
        TERMBASE_STYLESHEET_DEFINITION = 2,
        TERMBASE_INPUTMODEL_DEFINITION = 3,
        TERMBASE_EXPORT_DEFINITION = 4,
        TERMBASE_IMPORT_DEFINITION = 5
    }
}
