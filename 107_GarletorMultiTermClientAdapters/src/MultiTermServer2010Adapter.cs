using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.Connectors;
using System.Xml;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using System.Drawing;

using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using System.IO;

namespace Garletor.MultiTerm.Client.Adapters 
{
    public class MultiTermServer2010Adapter : ITerminologyConnectorAdapter
    {
        private const int IconPropertyId = -1;
        private const int SplashScreenPropertyId = -2;
        private const int CopyrightPropertyId = -4;
        /// <summary>
        /// Catalog object id handed to GetObjectXMLRepresentation to fetch the termbase definition
        /// XML.
        /// </summary>
        private const short DefinitionObjectId = -2;

        /// <summary>
        /// Shared by every method; replacing it through the TerminologyConnector property redirects
        /// all later calls but leaves _Location as it was.
        /// </summary>
        private ITerminologyConnector _TerminologyConnector;
        /// <summary>
        /// Server address of the current login. It is kept only when LogIn maps the result to a
        /// privilege, is null after a failed or rejected login, and is left untouched by LogOut.
        /// </summary>
        private string _Location;

        /// <summary>
        /// Creates its own connector; the factory uses this when no existing connector is handed
        /// in.
        /// </summary>
        public MultiTermServer2010Adapter()
        {
            _TerminologyConnector = new TerminologyConnector();
        }

        /// <summary>
        /// Wraps an existing connector; a null one is stored as is, and the first call through it
        /// throws.
        /// </summary>
        public MultiTermServer2010Adapter(ITerminologyConnector terminologyConnector)
        {
            _TerminologyConnector = terminologyConnector;
        }

        public ITerminologyConnector TerminologyConnector
        {
            get
            {
                return _TerminologyConnector;
            }
            set
            {
                _TerminologyConnector = value;
            }
        }
        public string GetTermbaseCookie(string physicalDBName)
        {
            return _TerminologyConnector.GetTermbaseCookie(physicalDBName);
        }

        public ResourceGroup AddOrganization(ResourceGroup parentOrganization, ResourceGroup newOrganization)
        {
            return _TerminologyConnector.UserManagement.AddOrganization(parentOrganization, newOrganization);
        }

        public User GetUser(string usrName)
        {
            return _TerminologyConnector.UserManagement.GetUser(usrName);
        }

        public User[] GetAllUsers()
        {
            return _TerminologyConnector.UserManagement.GetAllUsers();
        }
        
        public ResourceGroup GetOrganizationFromId(string organizationId)
        {
            return _TerminologyConnector.UserManagement.GetOrganizationFromId(organizationId);
        }

        public OrganizationHierarchy[] GetOrganizations()
        {
            return _TerminologyConnector.UserManagement.GetOrganizations();
        }
        
        /// <summary>
        /// Logs in with PersistOption.NONE and maps the server privilege. NONE gives
        /// AccessDingSuccess, READONLY gives AccessDingReadonly and ADMIN gives
        /// AccessDingReadWrite. Any other result leaves the switch, clears _Location and returns
        /// AccessDingFailure. _Location is assigned before the switch so that the mapped returns
        /// keep it.
        /// </summary>
        public RepositoryPrivilege LogIn(string serverAddress, string userID, string password, bool fromOnline, bool windowsUser)
        {
            ServerPrivilege result;
            try
            {
                result = _TerminologyConnector.Server.LogIn(serverAddress, userID, password, fromOnline, windowsUser, PersistOption.NONE);
                _Location = serverAddress;
                switch (result)
                {
                    case ServerPrivilege.SERVER_NONE_PERMISSION:
                        return RepositoryPrivilege.AccessDingSuccess;
                    case ServerPrivilege.SERVER_REGULAR_PERMISSION:
                        break;
                    case ServerPrivilege.SERVER_READONLY_PERMISSION:
                        return RepositoryPrivilege.AccessDingReadonly;
                    case ServerPrivilege.SERVER_ADMIN_PERMISSION:
                        return RepositoryPrivilege.AccessDingReadWrite;
                }

                _Location = null;
                return RepositoryPrivilege.AccessDingFailure;
            }
            catch (Client.Connectors.InvalidCredentialsException ex)
            {
                // Rejected credentials clear _Location and are rethrown as this assembly's
                // exception type, keeping the message and the connector's exception as the inner
                // one. Any other exception from LogIn propagates unchanged and leaves _Location at
                // its previous value.
                _Location = null;
                throw new Adapters.InvalidCredentialsException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same privilege mapping and _Location handling as the user-name overload, with the
        /// credentials object passed whole to the server.
        /// </summary>
        public RepositoryPrivilege LogIn(string serverAddress, UserCredentials userCredentials, bool fromOnline)
        {
            ServerPrivilege result;
            try
            {
                result = _TerminologyConnector.Server.LogIn(serverAddress, userCredentials, fromOnline, PersistOption.NONE);
                _Location = serverAddress;
                switch (result)
                {
                    case ServerPrivilege.SERVER_NONE_PERMISSION:
                        return RepositoryPrivilege.AccessDingSuccess;
                    case ServerPrivilege.SERVER_REGULAR_PERMISSION:
                        break;
                    case ServerPrivilege.SERVER_READONLY_PERMISSION:
                        return RepositoryPrivilege.AccessDingReadonly;
                    case ServerPrivilege.SERVER_ADMIN_PERMISSION:
                        return RepositoryPrivilege.AccessDingReadWrite;
                }

                _Location = null;
                return RepositoryPrivilege.AccessDingFailure;
            }
            catch (Client.Connectors.InvalidCredentialsException ex)
            {
                _Location = null;
                throw new Adapters.InvalidCredentialsException(ex.Message, ex);
            }
        }

        public string Location
        {
            get 
            {
                return _Location;
            }
        }

        /// <summary>
        /// Only the connector's server session is closed; _Location keeps the last address.
        /// </summary>
        public bool LogOut()
        {
            return _TerminologyConnector.Server.LogOut();
        }

        /// <summary>
        /// Each read queries the server and parses its XML into a new list, so callers that need it
        /// repeatedly should keep the result.
        /// </summary>
        public List<TermbaseEntity> Termbases 
        {
            get
            {
                return TermbaseXmlProcessor.GetTermbaseEntities(_TerminologyConnector.Server.GetTermbases());
            }
        }

        /// <summary>
        /// Local termbases connect by file path (PhysicalName) and server termbases by Name. The
        /// cookie the connector returns is discarded; GetTermbaseCookie fetches one separately.
        /// </summary>
        public bool ConnectToTermbase(TermbaseEntity termbase)
        {
            string cookie;
            if (termbase.IsLocalTermbase)
                return _TerminologyConnector.Server.ConnectToTermbase(termbase.PhysicalName, out cookie);
            return _TerminologyConnector.Server.ConnectToTermbase(termbase.Name, out cookie);
        }

        /// <summary>
        /// Returns false for null. A local termbase whose file exists counts as alive without
        /// contacting the connector. Otherwise, including a local termbase whose file is gone,
        /// IsReadOnly is called only as a probe: its result is ignored, and any exception means the
        /// connection is dead.
        /// </summary>
        public bool IsTermbaseConnectionAlive(TermbaseEntity termbase)
        {
            if (termbase == null) return false;

            if (termbase.IsLocalTermbase)
            {
                if (File.Exists(termbase.PhysicalName))
                    return true;
            }

            try
            {
                _TerminologyConnector.Termbase.IsReadOnly(termbase.PhysicalName);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches the concept XML for the entry id and parses it into an EntryEntity.
        /// </summary>
        public EntryEntity GetEntry(TermbaseEntity termbase, int entryId)
        {
            string concept = _TerminologyConnector.Termbase.GetConcept(termbase.PhysicalName, entryId, false, false);
            return EntryXmlProcessor.GetEntryEntity(concept);
        }

        public string GetTermbaseCopyright(TermbaseEntity termbase)
        {
            return GetTermbaseProperty(termbase, CopyrightPropertyId);
        }
       
        /// <summary>
        /// Decodes the icon property bytes into a Bitmap, or returns null when there is no data.
        /// The MemoryStream is not disposed, because a Bitmap reads from its stream for as long as
        /// the Bitmap lives.
        /// </summary>
        public Bitmap GetTermbaseIcon(TermbaseEntity termbase)
        {
            byte[] result = GetTermbasePropertyData(termbase, IconPropertyId);

            if (result != null)
                return new Bitmap(new MemoryStream(result));
            else
                return null;
        }

        /// <summary>
        /// Same decoding as GetTermbaseIcon, applied to the splash screen property.
        /// </summary>
        public Bitmap GetTermbaseSplashScreen(TermbaseEntity termbase)
        {
            byte[] result = GetTermbasePropertyData(termbase, SplashScreenPropertyId);

            if (result != null)
                return new Bitmap(new MemoryStream(result));
            else
                return null;
        }

        /// <summary>
        /// Returns the BLOB string for the id; the XML the connector reports through its out
        /// parameter is discarded.
        /// </summary>
        public string GetTermbaseProperty(TermbaseEntity termbase, int id)
        {
            string xml;
            string result = _TerminologyConnector.Termbase.GetBLOB(termbase.PhysicalName, id, out xml);
            return result;
        }

        /// <summary>
        /// Parses the property as XML with XmlResolver set to null so that no external resources
        /// are fetched. It then takes the first file1 element at any depth and base64-decodes its
        /// text. Returns null when the property is null or has no file1 element; malformed XML or
        /// base64 throws from LoadXml or FromBase64String. Example: a file1 text of "AAEC" decodes
        /// to the three bytes 0, 1, 2.
        /// </summary>
        public byte[] GetTermbasePropertyData(TermbaseEntity termbase, int id)
        {
            string xml = GetTermbaseProperty(termbase, id);
            byte[] result = null;
            if (xml == null)
                return null;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            XmlNode node = doc.SelectSingleNode("//file1");
            if (node != null)
            {
                string base64 = node.InnerText;
                result = Convert.FromBase64String(base64);
            }

            return result;
        }


        /// <summary>
        /// Disconnects by PhysicalName for local and server termbases alike, and returns true
        /// whenever the connector call does not throw.
        /// </summary>
        public bool DisconnectFromTermbase(TermbaseEntity termbase)
        {
            if (termbase.IsLocalTermbase)
                _TerminologyConnector.Server.DisconnectFromTermbase(termbase.PhysicalName);
            else
                _TerminologyConnector.Server.DisconnectFromTermbase(termbase.PhysicalName);
            return true;
        }

        /// <summary>
        /// Asks the server for the caller's user id within the termbase, keyed by physical name.
        /// </summary>
        public int GetUserIdForTermbase(TermbaseEntity termbase)
        {
            return _TerminologyConnector.Server.GetUserTermbaseId(termbase.PhysicalName);
        }
        
        /// <summary>
        /// EditTermbase reads the languages the user may read and UpdateTermbase those the user may
        /// write; both parse the list with GetReadWriteIndices. ImportTBX takes the full language
        /// list and parses it with GetIndices. A null or empty language string yields an empty
        /// list. Any other permission value falls out of the switch and returns null, so callers
        /// must handle both outcomes.
        /// </summary>
        public List<DefinitionIndexEntity> GetIndices(TermbaseEntity termbase, IndexAccessPermission indexAccessPermission)
        {
            string languages = null;

            switch (indexAccessPermission)
            {
                case IndexAccessPermission.EditTermbase:
                    languages = _TerminologyConnector.Termbase.LanguagesRead(termbase.PhysicalName);
                    if (string.IsNullOrEmpty(languages))
                        return new List<DefinitionIndexEntity>();
                    return DefinitionIndexXmlProcessor.GetReadWriteIndices(languages);
                case IndexAccessPermission.UpdateTermbase:
                    languages = _TerminologyConnector.Termbase.LanguagesWrite(termbase.PhysicalName);
                    if (string.IsNullOrEmpty(languages))
                        return new List<DefinitionIndexEntity>();
                    return DefinitionIndexXmlProcessor.GetReadWriteIndices(languages);
                case IndexAccessPermission.ImportTBX:
                    languages = _TerminologyConnector.Termbase.GetLanguages(termbase.PhysicalName);
                    if (string.IsNullOrEmpty(languages))
                        return new List<DefinitionIndexEntity>();
                    return DefinitionIndexXmlProcessor.GetIndices(languages);
                default:
                    break;
            }
            return null;
        }

        #region file based termbases
        

        /// <summary>
        /// Registers the file with the server, passing two empty strings ahead of the path, then
        /// reads the termbase name from the same path. The returned entity uses the path as its
        /// physical name, which is what ConnectToTermbase and IsTermbaseConnectionAlive use for
        /// local termbases.
        /// </summary>
        public TermbaseEntity AddLocalTermbase(string filePath)
        {
            _TerminologyConnector.Server.AddTermbaseFromFile("", "", filePath);
            string name = _TerminologyConnector.Termbase.Name(filePath);

            return new TermbaseEntity(name, string.Empty, filePath, true, true);
        }

        /// <summary>
        /// Both overloads delegate to the server; this one also fills updateable and newerVersion
        /// from the extended check.
        /// </summary>
        public bool IsTermbaseFileUpToDate(string filePath, out bool updateable, out bool newerVersion)
        {
            return _TerminologyConnector.Server.IsTermbaseFileUpToDateEx(filePath, out updateable, out newerVersion);
        }
        
        public bool IsTermbaseFileUpToDate(string filePath)
        {
            return _TerminologyConnector.Server.IsTermbaseFileUpToDate(filePath);
        }
        #endregion

        /// <summary>
        /// Reads the name from the connector by physical name rather than returning termbase.Name.
        /// </summary>
        public string GetTermbaseName(TermbaseEntity termbase)
        {
            return _TerminologyConnector.Termbase.Name(termbase.PhysicalName);
        }

        #region search

        
        /// <summary>
        /// With targetRequired set, the query goes to the Search service's SearchExistTarget and
        /// needs a non-null targetIndex. Otherwise Termbase.Search runs, and a null targetIndex is
        /// sent as an empty label. index and sourceIndex are dereferenced on both paths.
        /// searchSpace, lastTerm and lastEntryID come straight from the connector, and the last two
        /// match the inputs that SearchNext and SearchPrevious take to continue from that point.
        /// </summary>
        public SearchResultsEntity Search(TermbaseEntity termbase, DefinitionIndexEntity index, string query, int startingID, int maxHits, 
            DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool isFromOnline, bool targetRequired, out int searchSpace, out string lastTerm, out int lastEntryID)
        {
            String searchResult;

            if (targetRequired)
                searchResult = _TerminologyConnector.Search.SearchExistTarget(termbase.PhysicalName, index.Label, query,
                    startingID, maxHits, sourceIndex.Label, targetIndex.Label, ignoreFilter, isFromOnline, out searchSpace, out lastTerm, out lastEntryID);
            else
                searchResult = _TerminologyConnector.Termbase.Search(termbase.PhysicalName, index.Label, query,
                    startingID, maxHits, sourceIndex.Label, GetSafeTargetLabel(targetIndex), ignoreFilter, isFromOnline, out searchSpace, out lastTerm, out lastEntryID);
            return SearchResultsXmlProcessor.GetSearchResultsEntity(searchResult);
        }

        /// <summary>
        /// Continues from lastTerm and lastEntryID with the same split as Search: the Search
        /// service when targetRequired is set, the Termbase service otherwise. The new position
        /// comes back through newlastTerm and newlastEntryID, ready to feed into the next call.
        /// </summary>
        public SearchResultsEntity SearchNext(TermbaseEntity termbase, string searchExpression, string lastTerm, int lastEntryID, DefinitionIndexEntity index,
            int maxHits, DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool targetRequired, out string newlastTerm, out int newlastEntryID)
        {
            string searchResult;
            if (targetRequired)
                searchResult = _TerminologyConnector.Search.SearchNextExistTarget(termbase.PhysicalName, searchExpression, lastTerm,
                    lastEntryID, index.Label, maxHits, sourceIndex.Label, targetIndex.Label, ignoreFilter, out newlastTerm, out newlastEntryID);
            else
                searchResult = _TerminologyConnector.Termbase.SearchNext(termbase.PhysicalName, searchExpression, lastTerm,
                    lastEntryID, index.Label, maxHits, sourceIndex.Label, GetSafeTargetLabel(targetIndex), ignoreFilter, out newlastTerm, out newlastEntryID);

            return SearchResultsXmlProcessor.GetSearchResultsEntity(searchResult);
        }

        /// <summary>
        /// Same routing and null rules as SearchNext, calling the Previous variants of both
        /// services.
        /// </summary>
        public SearchResultsEntity SearchPrevious(TermbaseEntity termbase, string searchExpression, string lastTerm, int lastEntryID, DefinitionIndexEntity index,
            int maxHits, DefinitionIndexEntity sourceIndex, DefinitionIndexEntity targetIndex, bool ignoreFilter, bool targetRequired, out string newlastTerm, out int newlastEntryID)
        {
            string searchResult;
            if (targetRequired)
                searchResult = _TerminologyConnector.Search.SearchPreviousExistTarget(termbase.PhysicalName, searchExpression, lastTerm,
                    lastEntryID, index.Label, maxHits, sourceIndex.Label, targetIndex.Label, ignoreFilter, out newlastTerm, out newlastEntryID);
            else
                searchResult = _TerminologyConnector.Termbase.SearchPrevious(termbase.PhysicalName, searchExpression, lastTerm,
                    lastEntryID, index.Label, maxHits, sourceIndex.Label, GetSafeTargetLabel(targetIndex), ignoreFilter, out newlastTerm, out newlastEntryID);

            return SearchResultsXmlProcessor.GetSearchResultsEntity(searchResult);
        }

        #endregion search

        /// <summary>
        /// Reads the raw definition XML and extracts only its description; GetTermbaseDefinition
        /// instead parses the catalog XML into the full entity.
        /// </summary>
        public string GetTermbaseDescription(TermbaseEntity termbase)
        {
            string definition = _TerminologyConnector.Termbase.Definition(termbase.PhysicalName);
            return TermbaseDefinitionXmlProcessor.GetDescription(definition);
        }

        /// <summary>
        /// Lets the searches without targetRequired accept a null targetIndex by substituting an
        /// empty label.
        /// </summary>
        private string GetSafeTargetLabel(DefinitionIndexEntity targetIndex)
        {
            if (targetIndex!= null)
            {
                return targetIndex.Label;
            }
            return "";
        }

        /// <summary>
        /// Reads the termbase's concept lock XML and parses it into a list of strings.
        /// </summary>
        public List<string> GetLockedEntries(TermbaseEntity termbase)
        {
            string xml = _TerminologyConnector.Termbase.GetConceptLocks(termbase.PhysicalName);
            return LockedEntriesXmlProcessor.GetLockedEntries(xml);
        }

        /// <summary>
        /// Fetches the definition through the catalog using DefinitionObjectId rather than through
        /// Termbase.Definition.
        /// </summary>
        public TermbaseDefinitionEntity GetTermbaseDefinition(TermbaseEntity termbase)
        {
            string definitionXml = _TerminologyConnector.Catalog.GetObjectXMLRepresentation(termbase.PhysicalName, DefinitionObjectId);
            return TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(definitionXml);
        }

    }
}
