/*
 * Declares the operations a client uses against a terminology server without touching the
 * connector itself: user and organization management, login and logout, listing and connecting to
 * termbases, reading termbase properties and definitions, and paged searching. Termbases are
 * passed around as TermbaseEntity values. MultiTermServer2010Adapter, which
 * TerminologyConnectorAdapterFactory builds, resolves most calls through each entity's physical
 * name. Logging in sets Location, and the other calls do not take the server address as an
 * argument.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Core.Entities;
using System.Drawing;
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;

namespace Garletor.MultiTerm.Client.Adapters
{
    public interface ITerminologyConnectorAdapter
    {
        ResourceGroup AddOrganization(ResourceGroup parentOrganization, ResourceGroup newOrganization);
        User GetUser(string userName);
        User[] GetAllUsers();
        ResourceGroup GetOrganizationFromId(string organizationId);
        OrganizationHierarchy[] GetOrganizations();
        /// <summary>
        /// MultiTermServer2010Adapter maps the server's privilege to a RepositoryPrivilege and
        /// turns rejected credentials into this assembly's InvalidCredentialsException.
        /// </summary>
        RepositoryPrivilege LogIn(string serverAddress, string userID, string password, bool fromOnline,
                                  bool windowsUser);
        RepositoryPrivilege LogIn(string serverAddress, UserCredentials userCredentials, bool fromOnline);
        /// <summary>
        /// Holds the server address of the last login that produced a mapped privilege, and null
        /// after a failed one.
        /// </summary>
        string Location { get; }
        bool LogOut();

        List<TermbaseEntity> Termbases { get;}

        TermbaseEntity AddLocalTermbase(string filePath);

        int GetUserIdForTermbase(TermbaseEntity termbase);
        bool ConnectToTermbase(TermbaseEntity termbase);
        bool IsTermbaseConnectionAlive(TermbaseEntity termbase);

        EntryEntity GetEntry(TermbaseEntity termbase, int entryId);

        string GetTermbaseName(TermbaseEntity termbase);
        Bitmap GetTermbaseIcon(TermbaseEntity termbase);
        Bitmap GetTermbaseSplashScreen(TermbaseEntity termbase);
        string GetTermbaseCopyright(TermbaseEntity termbase);
        string GetTermbaseProperty(TermbaseEntity termbase, int id);

        byte[] GetTermbasePropertyData(TermbaseEntity termbase, int id);

        bool DisconnectFromTermbase(TermbaseEntity termbase);

        /// <summary>
        /// The overload with out flags also reports whether the file can be updated and whether
        /// there is a newer version.
        /// </summary>
        bool IsTermbaseFileUpToDate(string filePath, out bool updateable, out bool newerVersion);
        bool IsTermbaseFileUpToDate(string filePath);

        /// <summary>
        /// The permission picks which language list is read; MultiTermServer2010Adapter returns an
        /// empty list when the termbase has no languages and null for permissions it does not
        /// handle.
        /// </summary>
        List<DefinitionIndexEntity> GetIndices(TermbaseEntity termbase, IndexAccessPermission indexAccessPermission);
        TermbaseDefinitionEntity GetTermbaseDefinition(TermbaseEntity termbase);

        List<string> GetLockedEntries(TermbaseEntity termbase);

        SearchResultsEntity Search(TermbaseEntity termbase, DefinitionIndexEntity index, string query, int startingID, int maxHits,
            DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool isFromOnline, bool targetRequired, out int searchSpace, out string lastTerm, out int lastEntryID);

        SearchResultsEntity SearchNext(TermbaseEntity termbase, string searchExpression, string lastTerm, int lastEntryID, DefinitionIndexEntity index,
            int maxHits, DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool targetRequired, out string newlastTerm, out int newlastEntryID);

        SearchResultsEntity SearchPrevious(TermbaseEntity termbase, string searchExpression, string lastTerm, int lastEntryID, DefinitionIndexEntity index,
            int maxHits, DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool targetRequired, out string newlastTerm, out int newlastEntryID);

        string GetTermbaseDescription(TermbaseEntity entity);
    }
}
