/*
 * Wraps the server's terminology and user-management REST clients behind a synchronous interface
 * for termbase work: browsing, searching, concept XML, locks, images, filters and permission
 * checks. The constructor builds both SDK clients for one server address and one authorization
 * handler. Each public method passes its arguments to one SDK async call and waits on it through
 * the joinable task factory, so the caller blocks until the server answers. The permission methods
 * differ from the rest: they send the requested permission names to the user-management client and
 * compare them with the names the server returns.
 */
using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Models.Terminology;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Multimedia;
using GARLETOR.ApiClientSDK.GS.Rest;
using GSTermbasePermissions = GARLETOR.ApiClientSDK.GS.Models.Terminology.TermbasePermissions;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
	/// <summary>
	/// Holds no termbase or session state of its own; the termbase id goes with every call.
	/// </summary>
	internal class RestServerTerminologyClient : IRestServerTerminologyClient
	{
		private readonly ITerminologyManagementV2Client _terminologyManagementV2Client;
		private readonly IUserManagementV2Client _userManagementV2Client;
		private readonly IJoinableTaskFactory _joinableTaskFactory;

		#region Constructor
		/// <summary>
		/// Both SDK clients share the address and the auth handler. Both set
		/// HandleErrorsForResponse, so error responses are handled inside the SDK and not by this
		/// class.
		/// </summary>
		public RestServerTerminologyClient(string serverAddress, IClientCreator clientCreator, GSDefaultAuthorizationHandler authHandler, IJoinableTaskFactory joinableTaskFactory)
		{
			_joinableTaskFactory = joinableTaskFactory;
			_terminologyManagementV2Client = clientCreator.GetAuthenticatedClient<ITerminologyManagementV2Client, TerminologyManagementV2Client>(serverAddress, authHandler, o =>
			{
				o.HandleErrorsForResponse = true;
			});
			_userManagementV2Client = clientCreator.GetAuthenticatedClient<IUserManagementV2Client, UserManagementV2Client>(serverAddress, authHandler, o =>
			{
				o.HandleErrorsForResponse = true;
			});
		}
		#endregion

		public void ActivateFilter(string termbaseId, int id)
		{
			_joinableTaskFactory.Run(() => _terminologyManagementV2Client.SetActiveCatalogObjectAsync(termbaseId, id));
		}

		public int AddMultimediaObject(string termbaseId, int conceptId, MultimediaObject multimediaObject)
		{
			// Only the data and extension of the multimedia object are sent, tied to conceptId.
			// The int returned is whatever the server returns for the new image.
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.AddImageAsync(termbaseId, new ImageModel
			{
				Base64Data = multimediaObject.Base64Data,
				ConceptId = conceptId,
				Extension = multimediaObject.Extension
			}));
		}

		public int AddConcept(string termbaseId, string conceptXml)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.AddConceptXmlAsync(termbaseId, conceptXml, true));
		}

		public TermsListModel BrowseTermbase(string termbaseId, string sourceLanguage, string targetLanguage, string lastTerm, int lastConceptId, int pageSize, int filterId, TermSearchDirection searchDirection)
		{
			// lastTerm and lastConceptId give the position to page on from. The SDK takes
			// searchDirection second, so the argument order here differs from this method's
			// parameter order.
			var terms = _joinableTaskFactory.Run(() => _terminologyManagementV2Client.BrowseTermsAsync(termbaseId, searchDirection, sourceLanguage, targetLanguage, lastTerm, lastConceptId, pageSize, filterId));
			return terms;
		}

		public bool CanChangeEntryClass(string termbaseId)
		{
			// The permission name comes from the SDK's TermbasePermissions through the
			// GSTermbasePermissions alias, not from the class of the same name in this namespace.
			var permissions = new List<string>
			{
				GSTermbasePermissions.ChangeEntryClass
			};
			return CheckIfHasPermissions(termbaseId, permissions);
		}

		public void CanImportExport(string termbaseId, out bool canImport, out bool canExport)
		{
			// Both flags start false, so a null or empty server answer means neither import nor
			// export is allowed.
			canImport = false;
			canExport = false;

			// One request asks for both permissions as a comma-joined string. Each flag is then
			// set on its own, so a user may get import without export.
			var permissions = new List<string> {GSTermbasePermissions.ImportEntries, GSTermbasePermissions.ExportEntries};
			var permissionsString = string.Join(",", permissions);
			var result = _joinableTaskFactory.Run(() => _userManagementV2Client.HasPermissionAsync(termbaseId, permissionsString));
			if (result == null || result.Count == 0) return;
			
			if (result.Contains(GSTermbasePermissions.ImportEntries))
			{
				canImport = true;
			}
			if (result.Contains(GSTermbasePermissions.ExportEntries))
			{
				canExport = true;
			}
		}

		public bool CanReadConcepts(string termbaseId)
		{
			var permissions = new List<string>
			{
				GSTermbasePermissions.ConceptLevelRead
			};
			return CheckIfHasPermissions(termbaseId, permissions);
		}

		public bool CanWriteConcepts(string termbaseId)
		{
			var permissions = new List<string>
			{
				GSTermbasePermissions.ConceptLevelWrite
			};
			return CheckIfHasPermissions(termbaseId, permissions);
		}

		public void DeleteConcept(string termbaseId, int id)
		{
			_joinableTaskFactory.Run(() => _terminologyManagementV2Client.DeleteConceptAsync(termbaseId, id));
		}

		public ActiveCatalogObjects GetActiveCatalogObjects(string termbaseId)
		{
			var result = _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetActiveCatalogObjectsAsync(termbaseId));
			// If the server returns nothing, this yields null and does not throw.
			return result?.ActiveCatalogObjects;
		}

		public string GetConcept(string termbaseId, int id)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetConceptXmlAsync(termbaseId, id));
		}

		public string GetCrossLinkedConcept(string termbaseId, string index, string term)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetCrossLinkedConceptAsync(termbaseId, index, term));
		}

		public string GetLockInfo(string termbaseId, int conceptId)
		{
			// Asks the server for a lock with steal set to false and returns the server's string.
			// This is the same call LockConcept makes when steal is false.
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.LockConceptAsync(termbaseId, conceptId, false));
		}

		public byte[] GetMultimediaObject(string termbaseId, int id)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetImageAsync(termbaseId, id));
		}

		public string GetCatalogObjectXML(string termbaseId, int objectId)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetCatalogObjectXmlAsync(termbaseId, objectId));
		}
		
		public TermbaseDefinition GetTermbaseDefinition(string termbaseId)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetTermbaseDefinitionAsync(termbaseId));
		}

		public IEnumerable<TermbaseModel> GetTermbases(int pageIndex = 1, int limit = 100)
		{
			var response = _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetTermbasesAsync(pageIndex, limit));
			// A null response or a count of zero gives an empty list. Otherwise only id, name and
			// description are copied from each item on the requested page, which by default is
			// page 1 with up to 100 items.
			if (response == null || response.Count == 0)
			{
				return new List<TermbaseModel>();
			}

			var termbases = response.Items.Select(t => new TermbaseModel { Description = t.Description, Id = t.Id, Name = t.Name }).ToList();
			return termbases;
		}

		public bool IsTermbaseReadOnly(string termbaseId)
		{
			// Read-only unless the user holds all four permissions. Lacking any one of them, for
			// example delete-entry, makes the termbase count as read-only.
			var permissions = new List<string>
			{
				GSTermbasePermissions.EditTermbase,
				GSTermbasePermissions.CopyEntry,
				GSTermbasePermissions.MergeEntry,
				GSTermbasePermissions.DeleteEntry
			};
			return !CheckIfHasPermissions(termbaseId, permissions);
		}

		public string LockConcept(string termbaseGuid, int conceptId, bool steal)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.LockConceptAsync(termbaseGuid, conceptId, steal));
		}

		public bool MustUseInputModel(string termbaseId)
		{
			// True unless the server grants the right to edit without the input model.
			var permissions = new List<string>
			{
				GSTermbasePermissions.EditWithoutInputModel
			};
			return !CheckIfHasPermissions(termbaseId, permissions);
		}

		public string Search(string termbaseId, string sourceLanguage, TermSearchType searchType, string query, string targetlanguage, bool targetRequired = false, int pageSize = 100, int lastConceptId = 0, string lastTerm = null, int filterId = 0)
		{
			// The defaults ask for the first page: 100 hits, no last concept or term, filter 0,
			// and no target term required.
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.SearchTermsAsync(termbaseId, sourceLanguage, searchType, query, targetlanguage, targetRequired, pageSize, lastConceptId, lastTerm, filterId));
		}

		public void UnlockConcept(string termbaseGuid, int conceptId)
		{
			_joinableTaskFactory.Run(() => _terminologyManagementV2Client.UnlockConceptAsync(termbaseGuid, conceptId));
		}

		public void UpdateConcept(string termbaseId, string conceptXml)
		{
			_joinableTaskFactory.Run(() => _terminologyManagementV2Client.EditConceptXmlAsync(termbaseId, conceptXml));
		}

		/// <summary>
		/// Sends the names comma-joined and succeeds only if every requested name comes back. For a
		/// request of {A, B}, an answer of {A} intersects to a count of 1 against 2, so the result
		/// is false. A null or empty answer is false at once. Intersect drops duplicates, so a
		/// request list that repeats a name never matches its own count.
		/// </summary>
		private bool CheckIfHasPermissions(string termbaseId, List<string> permissions)
		{
			var permissionsString = string.Join(",", permissions);
			var result = _joinableTaskFactory.Run(() => _userManagementV2Client.HasPermissionAsync(termbaseId, permissionsString));
			if (result == null || result.Count == 0)
				return false;
			var intersect = permissions.Intersect(result);
			var success = intersect.Count() == permissions.Count;
			return success;
		}

		public string GetObjectXMLRepresentation(string termbaseId)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetObjectXMLAsync(termbaseId));
		}

		public ConceptXmlBatchResponse GetConceptBatch(string termbaseId, List<int> conceptIds)
		{
			return _joinableTaskFactory.Run(() => _terminologyManagementV2Client.GetConceptXmlBatchAsync(termbaseId, conceptIds));
		}
	}
}
