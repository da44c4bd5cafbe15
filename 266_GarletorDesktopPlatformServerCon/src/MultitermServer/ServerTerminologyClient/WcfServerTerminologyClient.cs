/*
 * Adapts a cookie-based terminology connection to the termbase-client interface. Most methods pass
 * the termbase cookie and their arguments straight to one connector call and return its result.
 * Server-level calls use the user cookie instead: listing termbases, checking a termbase file and
 * logging out. Calls that build concept or catalog XML also pass the connected user id. Unlike the
 * REST client, nothing here takes a termbase id; every call works on the termbase the cookie
 * belongs to.
 */
using System;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Multimedia;


namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
	/// <summary>
	/// All state is fixed at construction, and the class makes no checks of its own.
	/// </summary>
	internal class WcfServerTerminologyClient : IWcfServerTerminologyClient
    {
        /// <summary>
        /// Every call goes through this connector.
        /// </summary>
        private readonly ITerminologyConnectionProvider _terminologyConnector;
        /// <summary>
        /// Identifies the open termbase session for all termbase-level calls.
        /// </summary>
        private readonly string _termbaseCookie;
        /// <summary>
        /// Used only for listing termbases, checking a termbase file and logging out.
        /// </summary>
        private readonly string _userCookie;
        /// <summary>
        /// Sent with the concept, catalog XML and object XML requests.
        /// </summary>
        private readonly int _connectedUserId;

        public WcfServerTerminologyClient(ITerminologyConnectionProvider terminologyConnectionProvider, string userCookie, string termbaseCookie, int connectedUserId)
        {
	        _terminologyConnector = terminologyConnectionProvider;
            _userCookie = userCookie;
            _termbaseCookie = termbaseCookie;
            _connectedUserId = connectedUserId;
        }

        public void ActivateFilter(int id)
        {
            _terminologyConnector.TermbaseActivateFilter(_termbaseCookie, id);
        }

        public int AddMultimediaObject(int conceptId, MultimediaObject multimediaObject)
        {
            // The connector takes the extension before the Base64 data.
            var result = _terminologyConnector.TermbaseAddBLOB(_termbaseCookie, conceptId, multimediaObject.Extension, multimediaObject.Base64Data);
            return result;
        }

        public int AddConcept(string concept, bool import)
        {
            var result = _terminologyConnector.TermbaseAddConcept(_termbaseCookie, concept, import);
            return result;
        }

        public string ApplyWriteSecurity(string concept)
        {
            var result = _terminologyConnector.TermbaseApplyWriteSecurity(_termbaseCookie, concept);
            return result;
        }

        public string BrowseTermbase(string index, string startingTerm, int entryId, int direction, int maxhits,
            string sourceIndex, string targetIndex, bool ignoreFilter)
        {
            // The arguments go through unchanged. The connector's string result is returned as is,
            // with no parsing here.
            var result = _terminologyConnector.TermbaseBrowseEx(_termbaseCookie, index, startingTerm, entryId, direction, maxhits, sourceIndex,
                       targetIndex, ignoreFilter);
            return result;
        }
		
        public bool CanChangeEntryClass()
        {
            var result = _terminologyConnector.TermbaseCanChangeEntryClass(_termbaseCookie);
            return result;
        }

        public void CanImportExport(out bool canImport, out bool canExport)
        {
            _terminologyConnector.TermbaseGetCanImportExport(_termbaseCookie, out canImport, out canExport);
        }

        public void DeactivateFilter(int id)
        {
            _terminologyConnector.TermbaseDeactivateFilter(_termbaseCookie, id);
        }

        public void DeleteConcept(int id)
        {
            _terminologyConnector.TermbaseDeleteConcept(_termbaseCookie, id);
        }

        public int GetActiveFilter()
        {
	        int result;
			// The active filter comes back through an out parameter, not as a return value.
			_terminologyConnector.TermbaseGetActiveFilter(_termbaseCookie, out result);
			return result;
        }

        public MultimediaObject GetMultimediaObject(int id)
        {
            string extension, data;
            // The extension and Base64 data come back separately and are packed into one
            // MultimediaObject. The REST client returns raw bytes instead.
            _terminologyConnector.TermbaseGetBLOB(_termbaseCookie, id, out extension, out data);
            var multimediaObject = new MultimediaObject
            {
	            Extension = extension,
	            Base64Data = data
            };
            return multimediaObject;
        }

        public string GetCatalogXMLRepresentationForType(int catalogObject, bool includeDescription)
        {
            var result = _terminologyConnector.GetCatalogXMLRepresentationForType(_termbaseCookie, _connectedUserId, catalogObject, includeDescription);
            return result;
        }

		public string GetConcept(int id)
		{
			// The connected user id goes with the request. The two trailing flags are always false
			// here.
			return _terminologyConnector.TermbaseGetConcept(_termbaseCookie, id, _connectedUserId, false, false);
		}

		public bool CanReadConcepts()
        {
            var result = _terminologyConnector.TermbaseGetConceptRead(_termbaseCookie);
            // The connector's result is turned into a bool with Convert.ToBoolean;
            // CanWriteConcepts below does the same.
            return Convert.ToBoolean(result);
        }

        public bool CanWriteConcepts()
        {
            var result = _terminologyConnector.TermbaseGetConceptWrite(_termbaseCookie);
            return Convert.ToBoolean(result);
        }

        public string GetCrossLinkedConcept(string index, string term, int currentEntryId)
		{
			return _terminologyConnector.TermbaseGetCrossLinkedConcept(_termbaseCookie, index, term, currentEntryId);
		}

        public int GetEntriesCount()
        {
	        var result = _terminologyConnector.TermbaseGetEntryCount(_termbaseCookie);
			return result;
        }

        public int GetIncompleteEntry(string entryXML, bool import)
        {
            var result = _terminologyConnector.TermbaseIncompleteEntry(_termbaseCookie, entryXML, import);
            return result;
        }

        public string GetLanguagesReadPermissions()
        {
			string result;
            // Each of the three language-permission methods reads its answer from an out string.
            _terminologyConnector.TermbaseLanguagesRead(_termbaseCookie, out result);
            return result;
        }

        public string GetLanguagesRemovePermissions()
        {
			string result;
			_terminologyConnector.TermbaseLanguagesRemove(_termbaseCookie, out result);
			return result;
        }

        public string GetLanguagesWritePermissions()
        {
			string result;
			_terminologyConnector.TermbaseLanguagesWrite(_termbaseCookie, out result);
			return result;
        }

        public string GetLockInfo(int conceptId)
        {
            var result = _terminologyConnector.TermbaseGetLockInfo(_termbaseCookie, conceptId);
            return result;
        }

        public int GetNextConceptId()
        {
            var result = 0;
            // The out argument overwrites the initial 0 with the connector's value.
            _terminologyConnector.TermbaseGetNextConceptID(_termbaseCookie, out result); 
            return result;
        }

        public string GetObjectXMLRepresentation(int objectId)
        {
            var result = _terminologyConnector.GetObjectXMLRepresentation(_termbaseCookie, _connectedUserId, objectId);
            return result;
        }

        public string GetTermbases()
        {
            // Termbases are listed at server level with the user cookie, so no termbase cookie is
            // needed.
            var result = _terminologyConnector.ServerGetTermbases(_userCookie);
            return result;
        }

        public string GetUnknownEntryClasses()
        {
            var result = _terminologyConnector.TermbaseGetEntryClassesUnknown(_termbaseCookie);
            return result;
        }

        public bool IsProviderUpToDate(string path)
        {
            bool upToDate;
            bool undersized;
            // The up-to-date and undersized out values are discarded. Only the connector's return
            // value reaches the caller.
            return _terminologyConnector.ServerIsTermbaseFileUpToDateEx(_userCookie, path, out upToDate, out undersized);
        }

        public bool IsTermbaseReadOnly()
        {
            var result = _terminologyConnector.TermbaseIsReadOnly(_termbaseCookie);
            return result;
        }

        public string LockConcept(int conceptId, bool steal)
        {
            var result = _terminologyConnector.TermbaseLockConcept(_termbaseCookie, conceptId, steal);
            return result;
        }

        public bool MustUseInputModel()
        {
	        bool result;
			_terminologyConnector.TermbaseGetMustUseInputModel(_termbaseCookie, out result);
			return result;
        }

        public string Search(string query, string index, int maxHits)
        {
            int current;
            string catObjOutput;
            int newLastID;
			// Short form of the search: it starts at id 0, uses index as the source index, has no
			// target index and turns both flags off. The current-position, catalog-object and
			// new-last-id outputs are discarded.
			var result = _terminologyConnector.TermbaseSearch(_termbaseCookie, index, query, 0, maxHits, index, String.Empty, false, false, out current, out catObjOutput, out newLastID);
            return result;
        }

        public string Search(string index, string query, int startingId, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline)
        {
            int current;
            string catObjOutput;
            int newLastID;
			// The full form passes every argument through. Its three out values are discarded as
			// well, so callers cannot page on from the connector's last id.
			var result = _terminologyConnector.TermbaseSearch(_termbaseCookie, index, query, startingId, maxHits, sourceIndex,
				targetIndex, ignoreFilter, isFromOnline, out current, out catObjOutput, out newLastID);
            return result;

        }

        public string SearchInTarget(string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline)
        {
            int current;
            string catObjOutput;
            int newLastID;
			// Same arguments as the full Search, but it calls the connector's SearchExistTarget.
			// Its out values are dropped too.
			var result = _terminologyConnector.SearchExistTarget(_termbaseCookie, index, query, startingID, maxHits,
				sourceIndex,
				targetIndex, ignoreFilter, isFromOnline, out current, out catObjOutput, out newLastID);
            return result;
        }

        public void Uninitialize()
        {
            // Logs out the user session through the user cookie.
            LogoutFromServer();
        }
		
        public void UnlockConcept(int conceptId, string conceptCookie)
        {
	        // Unlock and update take a concept cookie as well as the termbase cookie and pass it
	        // on unchanged.
	        _terminologyConnector.TermbaseUnlockConcept(_termbaseCookie, conceptId, conceptCookie);
        }

        public void UpdateConcept(int conceptId, string conceptXml, string conceptCookie)
        {
            _terminologyConnector.TermbaseUpdateConcept(_termbaseCookie, conceptId, conceptXml, conceptCookie);
        }

        private void LogoutFromServer()
        {
            _terminologyConnector.ServerLogOut(_userCookie);
        }
    }
}
