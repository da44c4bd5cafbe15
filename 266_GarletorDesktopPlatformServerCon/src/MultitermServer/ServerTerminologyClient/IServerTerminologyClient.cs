/*
 * Declares the MultiTerm server operations offered to clients: concept retrieval and search,
 * locking and unlocking, permission, schema and catalog queries, entry counts and filter control.
 * Most inputs and results are strings, and concepts are addressed by integer ids.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
	/// <summary>
	/// Represents the Multiterm server set of operations
	/// intended for client use.
	/// </summary>
	public interface IServerTerminologyClient
	{
		string ApplyWriteSecurity(string concept);
		void DeactivateFilter(int id);
		string GetInnerSchema();
		string GetCrossLinkedConcept(string index, string term, int currentEntryId);
		int GetEntriesCount();
		string GetConcept(int id);
		int GetIncompleteEntry(string entryXML, bool import);
		string GetLanguagesWritePermissions();
		string GetLanguagesReadPermissions();
		string GetLanguagesRemovePermissions();
		string GetLockInfo(int conceptId);
		string GetCatalogXMLRepresentationForType(int catalogObject, bool includeDescription);
		string GetUnknownEntryClasses();
		bool IsProviderUpToDate(string path);
		string LockConcept(int conceptId, bool steal);
		string SearchInTarget(string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline);
		void UnlockConcept(int conceptId, string conceptCookie);
		void Uninitialize();
	}
}
