/*
 * Enumerations shared by the catalog and termbase code: object scopes, catalog object kinds,
 * usability levels, database versions, blob ids and error codes. DatabaseVersion values grow with
 * newer versions, and CatalogObjectVersionMatrix depends on that order when it compares them with
 * < and <=.
 */
namespace Garletor.MultiTerm.Kernel.Core
{
    public enum CatalogObjectScope
    {
        Unknown,
        Global,
        Role,
        User
    }

    public enum CatalogObjectType
    {
        None = -1,
        TermbaseDefinition = -2,
        Filter = 1,
        StyleSheet = 2,
        InputModel = 3,
        Export = 4,
        Import = 5,
        DuplicateFilter = 6
    }

    public enum CatalogObjectUsability
    {
        Unusable = -1,
        Editable = 0,
        Usable = 1
    }

    public enum DatabaseVersion
    {
        DatabaseUnknown = 1,
        Database85 = 850,
        Database81 = 810,
        Database80 = 800,
        Database75 = 750,
        Database71 = 710,
        Database62 = 620,

        /// <summary>
        /// Alias for the newest known version. GetUsability rejects any version numerically above
        /// it, so raising it widens the range of versions that are accepted.
        /// </summary>
        CurrentMtDatabaseVersion = Database85
    }

    public enum TermbaseBlobIds
    {
        CopyrightIco = -1,
        CopyrightSplash = -2,
        CopyrightPdf = -3,
        CopyrightText = -4,
        FriendlyName = -5,
        Description = -6
    }

    public enum TermbaseErrorCode
    {
        DefinitionIsMissing,
        NotSuperUser,
        ObjectDoesNotExist,
        TermbaseRO,
        TermbaseNameInUse,
        AccessDenied
    }
}
