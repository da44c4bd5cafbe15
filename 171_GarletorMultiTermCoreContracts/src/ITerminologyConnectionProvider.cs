/*
 * Declares the WCF service contract through which clients drive a terminology server: server
 * sessions and termbase administration, catalog objects, searching, security, concept editing,
 * encryption, HTML rendering and background jobs. Every member marked [OperationContract] becomes
 * a remote request-reply operation, and each one declares ServiceError as its typed fault, so
 * clients can catch FaultException<ServiceError>. Most operations take a string cookie as their
 * first argument, and ServerLogIn is the operation that hands one out through bstrCookie, so a
 * session starts there. Long-running work comes back as an id string, either a taskId from the
 * reorganize operations or the string returned by JobCreate, which later status and control calls
 * take as input.
 */
namespace Garletor.MultiTerm.Core.Contracts
{
    using System;
    using System.ServiceModel;

    using Garletor.Enterprise2.Platform.Contracts.Communication;
    using Garletor.MultiTerm.Core.Common;
    using Garletor.MultiTerm.Core.Common.DataContainers;
    using Garletor.MultiTerm.Core.Common.Search;

    /// <summary>
    /// The Name and Namespace here, not the C# interface name, are the contract's identity on the
    /// wire. Together with each method name they form the default SOAP action, so renaming any of
    /// them breaks clients built against the current values. IDisposable is inherited, but Dispose
    /// has no [OperationContract], so it is never exposed remotely and only affects the local
    /// object that implements or proxies this interface.
    /// </summary>
    [ServiceContract(
        Name = "MultiTermServer",
        Namespace = "http://vendor.example/multitermserver/2010")]
    public interface ITerminologyConnectionProvider : IDisposable
    {
        #region Public Methods

        #region Server Methods

        /// <summary>
        /// Starts a session. The string written to bstrCookie is the only cookie this contract
        /// hands out at log-in, and pl_uid returns a user id alongside the int result. Out
        /// parameters travel in the reply message, so when the call faults the client gets a
        /// FaultException and none of these values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int ServerLogIn(string serverAddress, string bstrUserId, bool vb_fromOnline, string bstr_clientGUID, string bstr_clientMachine, string callingApplication, bool windowsUser, out string bstrCookie, out int pl_uid);

        /// <summary>
        /// Ends the session named by UserCookie and reports the outcome as a bool. It is the only
        /// operation in this contract that carries [Final].
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [Final]
        bool ServerLogOut(string UserCookie);

        /// <summary>
        /// Takes only the cookie of the session to drop. No parameter identifies the caller, so
        /// anything that restricts who may disconnect whom cannot come from this signature.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool ServerDisconnectUser(string userToDisconnectCookie);

        /// <summary>
        /// Returns the list of termbases as one string. The timeout property name
        /// "Timeouts.GetTermbases" is used by this operation alone.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.GetTermbases")]
        string ServerGetTermbases(string UserCookie);

        /// <summary>
        /// databaseType is a bare int, and this contract defines none of its values. The location,
        /// user id and password are plain string parameters carried in the request message.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerConfigureDatabaseServerParameters(string UserCookie, int databaseType, string bstrLocation, string bstrUserId, string bstrPassword);

        /// <summary>
        /// Takes a termbase name with the user cookie and returns success as a bool. Both a user id
        /// and a database name come back through out parameters, which are filled only on a
        /// non-faulting reply.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool ServerConnect(string UserCookie, string bstrTermbaseName, out int plUId, out string bstrDatabaseName);

        /// <summary>
        /// Shares the "Timeouts.CreateTermbase" property name with
        /// ServerCreateWithOptionalDefaultObjects, so changing that setting affects both creation
        /// paths.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.CreateTermbase")]
        bool ServerCreate(string UserCookie, string bstrTermbaseName, string bstrDescription, string bstrPath, string bstrDefinition);

        /// <summary>
        /// Takes the same parameters as ServerCreate plus bAddDefaultCatalogObjects. WCF requires
        /// every operation in a contract to have a distinct name, so a variant like this must keep
        /// a name of its own rather than overload ServerCreate.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.CreateTermbase")]
        bool ServerCreateWithOptionalDefaultObjects(string UserCookie, string bstrTermbaseName, string bstrDescription, string bstrPath, string bstrDefinition, bool bAddDefaultCatalogObjects);

        /// <summary>
        /// Shares the "Timeouts.DeleteTermbase" property name with ServerDeleteEx.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.DeleteTermbase")]
        bool ServerDelete(string UserCookie, string bstrTermbaseName);

        /// <summary>
        /// Takes the same parameters as ServerDelete plus the DeleteDbObjects flag.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.DeleteTermbase")]
        bool ServerDeleteEx(string UserCookie, string bstrTermbaseName, bool DeleteDbObjects);

        /// <summary>
        /// Takes a user id and password but no cookie, so nothing in the signature ties this call
        /// to a logged-in session.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerCreateJetMaster(string bstrUserId, string bstrPassword);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string ServerStatistics(string UserCookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool ServerTermbaseExists(string UserCookie, string Termbase);

        /// <summary>
        /// Takes only a flag and no cookie or termbase name. TermbaseSetExclusiveAccess, by
        /// contrast, takes a cookie and no flag.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerSetExclusiveAccess(bool vb_exclusive);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerSetPassword(string bstr_cookie, string bstr_oldPassword, string bstr_newPassword);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int ServerGetEdition();

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string ServerGetXmlFromResources(string userCookie, string objectName);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string ServerGetConnectedUsers(string bstr_cookie);

        /// <summary>
        /// Has the same signature as ServerGetConnectedUsers. It needs its own operation name
        /// because WCF does not allow overloaded operation names within one contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string ServerGetConnectedUsers2(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerDisconnect(string UserCookie, string physicalDBName);

        /// <summary>
        /// The usage window is given by two DateTime values. UserNames is a single string, so
        /// several users must be packed into that one value. PerDay and XmlFormat both shape the
        /// returned string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string ServerGetUsageReport(string UserCookie, string UserNames, DateTime StartDate, DateTime EndDate, bool PerDay, bool XmlFormat);

        /// <summary>
        /// Registers a termbase from a file path using a guid string, a name and a description. No
        /// cookie is passed.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ServerAddTermbaseFromFile(string bstr_guid, string bstr_name, string bstr_description, string bstr_filePath);

        /// <summary>
        /// Returns the same bool answer as ServerIsTermbaseFileUpToDate for the same guid and path,
        /// and additionally reports two flags through out parameters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool ServerIsTermbaseFileUpToDateEx(string bstr_guid, string bstr_filePath, out bool pvbUpdateable, out bool pvbNewerVersion);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool ServerIsTermbaseFileUpToDate(string bstr_guid, string bstr_filePath);

        /// <summary>
        /// Takes the taskId that TermbaseReorganize and TermbaseReorganizeEx return through their
        /// out parameter and reports it as a TaskState.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        TaskState ServerGetTaskState(string taskId);

        /// <summary>
        /// Returns GroupShare roles without any cookie. SecurityGetGroupShareRoles, by contrast,
        /// returns the roles linked to one termbase role id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        GroupShareRole[] ServerGetGroupShareRoles();

        #endregion

        #region Catalog Methods

        /// <summary>
        /// Catalog operations take the acting user's id as a separate int next to the cookie, so
        /// each call states the acting user explicitly instead of relying on the cookie alone.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetCatalogXMLRepresentation(string Cookie, int l_UserActingID, bool vb_needDescription);

        /// <summary>
        /// Works like GetCatalogXMLRepresentation but adds l_ObjectType. The object type is an int
        /// whose values this contract does not define.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetCatalogXMLRepresentationForType(string Cookie, int l_UserActingID, int l_ObjectType, bool vb_needDescription);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetObjectXMLRepresentation(string Cookie, int l_UserActingID, int l_ObjectID);

        /// <summary>
        /// Creates a catalog object owned by a user and returns an int. The role-owned counterpart
        /// is CatalogAddObjForRole, which takes the same parameters except that the owner is a role
        /// id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int CatalogAddObjForUser(string Cookie, int l_UserActingID, int l_OwnerID, string bstr_name, int l_ObjectType, string bstr_description);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int CatalogAddObjForRole(string Cookie, int l_UserActingID, int l_OwnerRoleID, string bstr_name, int l_ObjectType, string bstr_description);

        /// <summary>
        /// Updates an object's name, description and user owner by l_ObjectID. CatalogUpdateForRole
        /// does the same with a role owner.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogUpdateForUser(string Cookie, int l_UserActingID, int l_ObjectID, int l_OwnerID, string bstr_name, string bstr_description);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogUpdateForRole(string Cookie, int l_UserActingID, int l_ObjectID, int l_RoleOwnerID, string bstr_name, string bstr_description);

        /// <summary>
        /// Takes only an owner id and no object id, so it acts on everything held by that user.
        /// CatalogRemoveAllForRole is the role-based twin.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogRemoveAllForUser(string Cookie, int l_UserActingID, int l_OwnerID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogRemoveAllForRole(string Cookie, int l_UserActingID, int l_RoleOwnerID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogRemoveObj(string Cookie, int l_UserActingID, int l_ObjectID);

        /// <summary>
        /// Writes an object's XML by l_ObjectID. It is the write side of
        /// GetObjectXMLRepresentation, which reads by the same id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogPutObjectXMLRepresentation(string Cookie, int l_UserActingID, int l_ObjectID, string bstr_XML);

        /// <summary>
        /// Takes a name, XML and an int type but no acting user id, unlike the per-user catalog
        /// operations above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogAddSystemObject(string Cookie, string bstrName, string bstrXML, int l_type);

        /// <summary>
        /// Takes the same values as CatalogAddSystemObject plus a description.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CatalogAddCopyOfSystemObject(string Cookie, string bstrName, string bstrDescription, string bstrXML, int l_type);

        #endregion Catalog Methods

        #region Search Methods

        /// <summary>
        /// Has exactly the same parameter list as TermbaseSearch. The pbstr_lastTerm and
        /// pl_lastConceptID outputs have the same types as the LastTerm and l_lastConceptID inputs
        /// of SearchNextExistTarget and SearchPreviousExistTarget, so one result page's outputs can
        /// seed the call for the next or previous page.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        string SearchExistTarget(
            string Cookie,
            string Index,
            string Query,
            int l_startingID,
            int Maxhits,
            string bstr_sourceIndex,
            string bstr_targetIndex,
            bool IgnoreFilter,
            bool isFromOnline,
            out int pl_searchSpace,
            out string pbstr_lastTerm,
            out int pl_lastConceptID);

        /// <summary>
        /// Unlike SearchExistTarget, it takes SearchExpression instead of Query, has no
        /// l_startingID, and does not return the search-space count. Its position comes from
        /// LastTerm and l_lastConceptID, and it returns the new position the same way for chaining.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        string SearchNextExistTarget(
            string Cookie,
            string SearchExpression,
            string LastTerm,
            int l_lastConceptID,
            string Index,
            int Maxhits,
            string bstr_sourceIndex,
            string bstr_targetIndex,
            bool IgnoreFilter,
            out string pbstr_lastTerm,
            out int pl_lastConceptID);

        /// <summary>
        /// Has the same signature as SearchNextExistTarget and moves in the opposite direction
        /// through the same position values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        string SearchPreviousExistTarget(
            string Cookie,
            string SearchExpression,
            string LastTerm,
            int l_lastConceptID,
            string Index,
            int Maxhits,
            string bstr_sourceIndex,
            string bstr_targetIndex,
            bool IgnoreFilter,
            out string pbstr_lastTerm,
            out int pl_lastConceptID);

        /// <summary>
        /// The three Multisearch operations share one signature. They take arrays of per-termbase
        /// and search parameters with no separate cookie argument, and return HitTerm[] with
        /// per-search SearchInfo[] through an out parameter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        HitTerm[] MultisearchPrev(
            TermbaseSearchParams[] termbasesParams,
            MultiTermSearchParams[] MultiTermSearchParams,
            out SearchInfo[] searchInfo);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        HitTerm[] MultisearchNext(
            TermbaseSearchParams[] termbasesParams,
            MultiTermSearchParams[] MultiTermSearchParams,
            out SearchInfo[] searchInfo);

        /// <summary>
        /// Shares the "Timeouts.Search" property name with every other search, browse-by-search and
        /// paging operation marked with it, so one setting governs all of them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        HitTerm[] Multisearch(
            TermbaseSearchParams[] termbasesParams,
            MultiTermSearchParams[] MultiTermSearchParams,
            out SearchInfo[] searchInfo);

        #endregion Search Methods

        #region Security Methods

        #region User Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetUsers(string Cookie);

        /// <summary>
        /// Takes the same input as SecurityGetUsers and returns a string that includes user ids.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetUsersWithUserIds(string Cookie);

        /// <summary>
        /// Adds a user by id string and returns an int. SecurityDeleteUser removes a user by the
        /// same kind of id string, not by that int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int SecurityAddUser(string Cookie, string bstrUserId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityDeleteUser(string Cookie, string bstrUserId);

        #endregion User Methods

        #region Role Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetRoles(string Cookie);

        /// <summary>
        /// varRole is declared as object, so the value sent must be a type the WCF serializer
        /// knows, such as a primitive. Any other runtime type fails to serialize unless it is
        /// registered as a known type. The same applies to every object parameter in this contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetRole(string Cookie, object varRole);

        /// <summary>
        /// A role is added and updated as XML, returns an int, and is looked up or removed through
        /// the object-typed varRole.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int SecurityAddRole(string Cookie, string bstrRoleXml);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityDeleteRole(string Cookie, object varRole);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityUpdateRole(string Cookie, string bstrRoleXml);

        /// <summary>
        /// Links a user, given by id string, to a role given as object. SecurityDeleteRoleFromUser
        /// takes the same pair to remove the link.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityAddRoleToUser(string Cookie, string bstrUserId, object varRole);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityDeleteRoleFromUser(string Cookie, string bstrUserId, object varRole);
        #endregion Role Methods

        #region User-OrganizationalRole Association

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetUserRoles(string Cookie, string bstrUserId);

        /// <summary>
        /// Looks roles up by name string here, while the role methods above take an object.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string SecurityGetRoleUsers(string Cookie, string bstrroleName);

        #endregion User-OrganizationalRole Association

        #region GroupShare methods

        /// <summary>
        /// Termbase roles are identified by an int and GroupShare roles by a Guid.
        /// SecurityAddGroupShareRole and SecurityRemoveGroupShareRole take that same pair.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        GroupShareRole[] SecurityGetGroupShareRoles(string Cookie, int termbaseRoleId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityAddGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SecurityRemoveGroupShareRole(string Cookie, int termbaseRoleId, Guid gsRoleId);

        #endregion GroupShare methods

        #endregion Security Methods
        #region Termbase Methods

        #region Definition Methods

        /// <summary>
        /// The termbase operations take only a cookie and no termbase name, so the cookie alone has
        /// to identify which termbase each call works on.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseName(string cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseInnerSchema(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseDefinition(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseStatistics(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseSecurity(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseUpdateDefinition(string Cookie, string NewDefinition);

        /// <summary>
        /// Returns a task id through an out parameter instead of a result. Progress is then read
        /// with ServerGetTaskState.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseReorganize(string Cookie, out string taskId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseSetExclusiveAccess(string Cookie);

        #endregion Definition Methods

        #region Concept Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetConcept(string Cookie, int lConceptID, int l_UserID, bool vb_fromExport, bool vb_fromMon);

        /// <summary>
        /// Takes the same parameters as TermbaseGetConcept plus an active catalogue object id and
        /// vb_fullForm.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetConceptX(string Cookie, int lConceptID, int l_UserID, bool vb_fromExport, bool vb_fromMon, int l_activeCatalogueObjectId, bool vb_fullForm);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseUpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID);

        /// <summary>
        /// Adds a concept and returns an int. TermbaseAddConcept and TermbaseLockConcept are the
        /// only operations marked [EditorLicence].
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [EditorLicence]
        int TermbaseAddConcept(string Cookie, string Concept, bool Import);

        //blob methods
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseAddBLOB(string Cookie, int l_conceptID, string bstr_tag, string bstr_blob64);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseGetBLOB(string Cookie, int l_blobID, out string pbstr_tag, out string pbstr_blob64);

        /// <summary>
        /// Besides the concept id, it takes a ConceptCookie string. TermbaseUnlockConcept takes the
        /// same pair, and TermbaseLockConcept is the concept-level operation that returns a string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseUpdateConcept(string Cookie, int lConceptID, string Concept, string ConceptCookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseDeleteConcept(string Cookie, int lConceptID);

        /// <summary>
        /// Steal is passed with the lock request. TermbaseBreakLock is a separate operation that
        /// takes only a cookie and concept id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [EditorLicence]
        string TermbaseLockConcept(string Cookie, int lConceptID, bool Steal);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseUnlockConcept(string Cookie, int lConceptID, string ConceptCookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetLockInfo(string Cookie, int lConceptID);

        /// <summary>
        /// Same inputs and outputs as SearchExistTarget, including the paging outputs consumed by
        /// TermbaseSearchNext and TermbaseSearchPrevious.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        string TermbaseSearch(string Cookie, string Index, string Query, int l_startingID, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, bool isFromOnline, out int pl_searchSpace, out string pbstr_lastTerm, out int pl_lastConceptID);

        /// <summary>
        /// Direction and Maxhits are plain ints. This contract defines no values for Direction.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowse(string Cookie, string Index, string Startingpoint, int EntryId, int Direction, int Maxhits);

        /// <summary>
        /// Pages through concept ids starting at l_startingID for up to l_count entries, with a
        /// count returned separately through l_IDCount. TermbaseGetConceptIDsXml takes the same
        /// inputs and returns XML instead of an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int[] TermbaseGetConceptIDs(string Cookie, int l_startingID, int l_count, out int l_IDCount);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetConceptIDsXml(string Cookie, int l_startingID, int l_count, out int l_IDCount);

        #endregion Concept Methods

        #region Language Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseGetCatalog(string Cookie);

        /// <summary>
        /// The three language operations return their result through an out string instead of a
        /// return value, so each reply carries the data in its out part.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseLanguagesRead(string Cookie, out string pLanguagesRead);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseLanguagesWrite(string Cookie, out string pLanguagesWrite);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseLanguagesRemove(string Cookie, out string pLanguagesRemove);

        #endregion Language Methods

        #region Other Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseIsConceptPresent(string Cookie, int lConceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseSetPublished(string Cookie, bool vb_published);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetHomonyms(string bstr_cookie, string bstr_index, string bstr_source, string bstr_target);

        /// <summary>
        /// varHits is object-typed and must serialize as a known type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseContextBrowse(string Cookie, object varHits, int lConceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseConceptMatchesFilter(string Cookie, int lConceptID, int lFilterId, string bstr_sourceIndex, string bstr_targetIndex);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetLanguages(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseIncompleteEntry(string Cookie, string Concept, bool Import);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseValidationSearch(string Cookie, string option, int Maxhits);

        /// <summary>
        /// Here Index is object-typed, while the other operations take their index as a string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetCrossLinkedConcept(string Cookie, object Index, string Term, int l_currentConceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseConceptFilterMatch(string Cookie, string Concept, int FilterId, string bstr_sourceIndex, string bstr_targetIndex);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowseNext(string Cookie, string Term, string Index, out string NextTerm);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowsePrevious(string Cookie, string Term, string Index, out string PrevTerm);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseActivateFilter(string Cookie, int FilterId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseDeactivateFilter(string Cookie, int FilterId);

        /// <summary>
        /// Same signature as SearchNextExistTarget, with the same LastTerm and l_lastConceptID
        /// chaining.
        /// </summary>
        [OperationContract]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        [FaultContract(typeof(ServiceError))]
        string TermbaseSearchNext(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);

        [OperationContract]
        [OperationTimeout(TimeSpanPropertyName = "Timeouts.Search")]
        [FaultContract(typeof(ServiceError))]
        string TermbaseSearchPrevious(string Cookie, string SearchExpression, string LastTerm, int l_lastConceptID, string Index, int Maxhits, string bstr_sourceIndex, string bstr_targetIndex, bool IgnoreFilter, out string pbstr_lastTerm, out int pl_lastConceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowseUnique(string Cookie, string Index, string Startingpoint, int Maxhits);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetEntryCount(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetConceptRead(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetConceptWrite(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetEntryClassesUnknown(string Cookie);

        /// <summary>
        /// Returns a string and reports the active filter's id through lFilterId.
        /// TermbaseActivateFilter and TermbaseDeactivateFilter take such an id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetActiveFilter(string Cookie, out int lFilterId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseFindTerms(string Cookie, string bstr_index, string bstr_sentence, int l_maxHits);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseExistNonSystemObjects(string Cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseConceptBrowse(string bstr_cookie, string bstr_index, int l_conceptID, int eo_direction, int l_hits);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseIsConceptComplete(string bstr_cookie, int l_conceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetConceptLocks(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseBreakLock(string bstr_cookie, int l_conceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseChangeNameAndDefinition(string bstr_cookie, string bstr_name, string bstr_description);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetTermbaseEntryClasses(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseChangeEntryClasses(string bstr_cookie, string bstr_entryClassesXML);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetDefaultEntryClass(string bstr_cookie, out int pl_entryClassID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseHasAnyWriteRights(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseCanDeleteEntry(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseCanCopyEntry(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseCanMergeEntry(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseCanBatchOperations(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseCanChangeEntryClass(string bstr_cookie);

        /// <summary>
        /// Reports the next concept id through an out parameter on a void operation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseGetNextConceptID(string bstr_cookie, out int pl_conceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseDeleteMultimedia(string bstr_cookie, int l_conceptID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseApplyWriteSecurity(string bstr_cookie, string bstr_concept);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetTermCount(string bstr_cookie, string bstr_index);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetTermbaseFullPath(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool TermbaseIsReadOnly(string bstr_cookie);

        /// <summary>
        /// The change date comes back as an int, like TermbaseGetExpiryDate and the l_expiryDate
        /// argument of ValidateEncryption. This contract does not define the encoding.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetChangeDate(string bstr_cookie);

        /// <summary>
        /// Both permissions come back in one reply through two out flags.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseGetCanImportExport(string bstr_cookie, out bool canImport, out bool canExport);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseGetMustUseInputModel(string bstr_cookie, out bool mustUseInputModel);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        int TermbaseGetExpiryDate(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowseEx(string cookie, string index, string startingTerm, int EntryId, int direction, int maxhits, string SourceIndex, string TargetIndex, bool IgnoreFilter);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetInconsistentHomonyms(string bstr_cookie, string bstr_index, string bstr_source, string bstr_target);

        /// <summary>
        /// Extends TermbaseReorganize with fullReorg and fromImport, and hands back a task id the
        /// same way.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseReorganizeEx(string Cookie, bool fullReorg, bool fromImport, out string taskId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetSearchStatistics(string bstr_cookie);

        /// <summary>
        /// Removes search statistics older than removeBefore, which is sent as a DateTime.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseResetSearchStatistics(string bstr_cookie, DateTime removeBefore);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseResetConnectionMode(string bstr_cookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void TermbaseExtractTermbaseToFile(string bstr_cookie, string bstr_filePath);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseMergeEntries(string bstr_cookie, string userName, string content, int entryId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseBrowseFiltered(string bstr_cookie, string Source, string Target, string Startingpoint, int entryId, int Direction, int Maxhits);

        /// <summary>
        /// Takes a termbase name instead of a cookie, and returns an organization name through an
        /// out parameter as well as a string result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string TermbaseGetOrganization(string termbaseName, out string organizationName);
        #endregion Other Methods

        #region Encryption Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void PrepareEncryption(string bstr_cookie);

        /// <summary>
        /// Starts at l_startingConcept and reports how many concepts were encrypted and the last
        /// concept id used, so a caller can pass on from that id in a further call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string EncryptConcepts(string bstr_cookie, int l_startingConcept, out int pl_encryptedConcepts, out int pl_LastUsedConceptID);

        /// <summary>
        /// Takes a read-only flag and an int expiry date. CancelEncryption takes only the cookie.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ValidateEncryption(string bstr_cookie, bool vb_readOnly, int l_expiryDate);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CancelEncryption(string bstr_cookie);

        #endregion Encryption Methods

        #region Concept Rendering Methods

        /// <summary>
        /// Renders a stored concept by conceptID and returns a multimedia id through an out
        /// parameter. GetConceptHTMLX renders a concept passed in as a string instead and has no
        /// out value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetConceptHTML(string cookie, int conceptID, int layoutID, string SourceIndex, string GetLan, string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetConceptHTMLX(string cookie, string concept, int layoutID, string SourceIndex, string TargetIndex, string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, string termbaseEntryClasses);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetConceptCSS(string cookie, int objectID);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetInconsistencyXML(string bstr_cookie, string tbName, string term, int duplicateFilterId);

        /// <summary>
        /// Same signature as GetConceptCSS under a separate operation name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string GetConceptCSSX(string cookie, int objectID);

        #endregion Concept Rendering Methods

        #endregion Termbase Methods

        #region Job Methods

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void JobAbort(string UserCookie, string jobId);

        /// <summary>
        /// Creates a job from a termbase cookie, an int job type, a catalogue id and a user id, and
        /// returns the job id string. JobAbort, JobDelete, JobGetStatus and the other job
        /// operations take that id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        String JobCreate(string IermbaseCookie, Int32 jobType, Int32 catalogueId, int uid, string initData);       

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void JobDelete(string UserCookie, string jobId);

        /// <summary>
        /// JobInputFileReady and JobKeepAlive take a TermbaseCookie, while the other job operations
        /// take a UserCookie. Both are plain strings, so passing the wrong one still compiles.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void JobInputFileReady(string TermbaseCookie, string jobId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string JobGetAllJobs(string UserCookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string JobGetUserJobs(string UserCookie);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string JobGetStatus(string UserCookie, string jobId);

        /// <summary>
        /// Reports an int progress value for the job while it runs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void JobKeepAlive(string TermbaseCookie, string jobId, int progress);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        bool JobSetError(string UserCookie, string jobId, string statusXML);

        /// <summary>
        /// Takes only a job id and no cookie. JobsGetFolderLocation takes no arguments at all.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string JobGetOutputFilePathforExport(string jobId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string JobsGetFolderLocation();
        #endregion Job Methods

        #endregion Public Methods
    }
}
