/*
 * Forwards every translation memory operation of one language direction to the server's client.
 * Each call is tagged with the direction's identity, which is read from its server-side entity.
 * The direction holds its owning memory, through which it reaches the server and the client, and
 * its entity. The public constructor leaves the memory null, so Attach must run before any member
 * that reaches the server or the memory's name. Single-item methods wrap the item in a one-element
 * array, call the batch method with a null mask and return the first result.
 */
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A language direction of a server-based translation memory: every call goes to the server's translation
	/// memory service for the memory and the direction's languages.
	/// </summary>
	public class ServerBasedTranslationMemoryLanguageDirection : ITranslationMemoryLanguageDirection, ISubsegmentTranslationMemoryLanguageDirection
	{
		/// <summary>
		/// Null for a direction made by the public constructor until Attach sets it.
		/// TranslationProviderServer, Service, ToString and ReindexTranslationUnits all read it.
		/// </summary>
		private ServerBasedTranslationMemory _translationMemory;

		/// <summary>
		/// A new direction, to be added to a memory's <see cref="ServerBasedTranslationMemory.LanguageDirections"/>
		/// with its languages set.
		/// </summary>
		public ServerBasedTranslationMemoryLanguageDirection()
			: this(null, new LanguageDirectionEntity())
		{
		}

		/// <summary>
		/// Used by the collection for directions read from a memory's entity; these are attached
		/// from the start, so Attach is not needed.
		/// </summary>
		internal ServerBasedTranslationMemoryLanguageDirection(ServerBasedTranslationMemory translationMemory, LanguageDirectionEntity entity)
		{
			_translationMemory = translationMemory;
			Entity = entity;
		}

		/// <summary>The direction as the server describes it: its languages, memory and unit count.</summary>
		public LanguageDirectionEntity Entity { get; }

		/// <summary>
		/// Looked up through the memory on each access, so it follows whichever memory the
		/// direction was last attached to.
		/// </summary>
		public TranslationProviderServer TranslationProviderServer => _translationMemory.TranslationProviderServer;

		private IServerBasedTranslationMemoryClient Service => TranslationProviderServer.Service;

		/// <summary>
		/// Read from the entity on every access, so each request names the direction as the entity
		/// describes it at that moment.
		/// </summary>
		private LanguageDirectionIdentity Identity => Entity.LanguageDirectionIdentity;

		public ITranslationMemory TranslationProvider => _translationMemory;

		/// <summary>
		/// The explicit interface member hands back the same memory to callers that see only the
		/// base provider interface.
		/// </summary>
		ITranslationProvider ITranslationProviderLanguageDirection.TranslationProvider => _translationMemory;

		public CultureCode SourceLanguage
		{
			// A new culture code is built from the stored name on each read, so a name written to
			// the entity by any means shows up here at once.
			get => new CultureCode(Entity.SourceCultureName);
			// A null culture stores a null name rather than throwing.
			set => Entity.SourceCultureName = value?.Name;
		}

		public CultureCode TargetLanguage
		{
			get => new CultureCode(Entity.TargetCultureName);
			set => Entity.TargetCultureName = value?.Name;
		}

		/// <summary>Makes the direction one of <paramref name="translationMemory"/>'s.</summary>
		internal void Attach(ServerBasedTranslationMemory translationMemory)
		{
			_translationMemory = translationMemory;
			// Points the entity at the memory's entity. The collection's InsertItem calls this and
			// then adds the entity to the memory's list, so the direction is written with the
			// memory.
			Entity.TranslationMemory = new ItemReference<TranslationMemoryEntity> { Entity = translationMemory.Entity };
		}

		/// <summary>The server searches a memory in its own direction only.</summary>
		public bool CanReverseLanguageDirection => false;

		/// <summary>The number of units the server counted when the memory was read.</summary>
		public int CachedTranslationUnitCount => Entity.TuCount;

		/// <summary>Has the server count the direction's units again, and keeps the count.</summary>
		public void UpdateCachedTranslationUnitCount()
		{
			// The server's new count replaces the cached one that CachedTranslationUnitCount
			// returns. GetTranslationUnitCount instead asks the server on every call and keeps
			// nothing.
			Entity.TuCount = Service.UpdateTranslationUnitCount(Identity);
		}

		public SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			// For example, one segment becomes a one-element array, the server returns a
			// one-element result array, and element 0 is returned. Search, add and update by
			// single unit follow the same pattern.
			return SearchSegmentsMasked(settings, new[] { segment }, null)[0];
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(settings, segments, null);
		}

		/// <summary>
		/// The mask is passed on as given. The single-item and unmasked overloads always pass null.
		/// </summary>
		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return Service.SearchSegmentsMasked(Identity, settings, segments, mask);
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			return Service.SearchText(Identity, settings, segment);
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			return SearchTranslationUnitsMasked(settings, new[] { translationUnit }, null)[0];
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return SearchTranslationUnitsMasked(settings, translationUnits, null);
		}

		public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			return Service.SearchTranslationUnitsMasked(Identity, settings, translationUnits, mask);
		}

		/// <summary>
		/// This overload comes from the subsegment interface: the same masked search, but with
		/// subsegment settings and a condition, and each result holds both segment and subsegment
		/// matches.
		/// </summary>
		public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings,
			SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
		{
			return Service.SearchSegmentsMasked(Identity, settings, subsegmentSettings, condition, segments, mask);
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings,
			SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask)
		{
			return Service.SearchTranslationUnitsMasked(Identity, settings, subsegmentSettings, condition, translationUnits, mask);
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(new[] { translationUnit }, settings, null)[0];
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(translationUnits, settings, null);
		}

		/// <summary>
		/// The previous translation hashes go to the server alongside the units. Their pairing with
		/// the units is left to the server.
		/// </summary>
		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			return AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, null);
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			return Service.AddTranslationUnitsMasked(Identity, translationUnits, settings, mask);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return Service.AddOrUpdateTranslationUnitsMasked(Identity, translationUnits, previousTranslationHashes, settings, mask);
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			return UpdateTranslationUnits(new[] { translationUnit })[0];
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			return Service.UpdateTranslationUnits(Identity, translationUnits);
		}

		public int GetTranslationUnitCount()
		{
			return Service.GetTuCount(Identity);
		}

		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return Service.GetTranslationUnit(Identity, translationUnitId);
		}

		/// <summary>
		/// The iterator is passed by ref, so the position the server advanced it to comes back to
		/// the caller for the next batch. TranslationMemoryExporter loops this way until a batch
		/// comes back null or empty.
		/// </summary>
		public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
		{
			return Service.GetTranslationUnits(Identity, ref iterator);
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
		{
			return Service.GetDuplicateTranslationUnits(Identity, ref iterator);
		}

		public bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return Service.DeleteTranslationUnit(Identity, translationUnitId);
		}

		public int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			return Service.DeleteTranslationUnits(Identity, translationUnitIds);
		}

		/// <summary>
		/// Returns the server's count of deleted units; the iterator comes back advanced as in
		/// GetTranslationUnits.
		/// </summary>
		public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
		{
			return Service.DeleteTranslationUnitsWithIterator(Identity, ref iterator);
		}

		public int DeleteAllTranslationUnits()
		{
			return Service.DeleteAllTranslationUnits(Identity);
		}

		public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
		{
			return Service.EditTranslationUnits(Identity, editScript, updateMode, translationUnitIds);
		}

		public int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			return Service.EditTranslationUnitsWithIterator(Identity, editScript, updateMode, ref iterator);
		}

		/// <summary>
		/// Unlike EditTranslationUnitsWithIterator, which returns a count, this returns the units
		/// themselves.
		/// </summary>
		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator)
		{
			return Service.PreviewEditTranslationUnitsWithIterator(Identity, editScript, ref iterator);
		}

		public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
		{
			return Service.ApplyFieldsToTranslationUnit(Identity, values, overwrite, translationUnitId);
		}

		public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
		{
			return Service.ApplyFieldsToTranslationUnits(Identity, values, overwrite, translationUnitIds);
		}

		/// <summary>
		/// The server reindexes a whole memory at once: the first call has it scheduled, and the iteration ends
		/// there (false: nothing is left for the caller to do).
		/// </summary>
		public bool ReindexTranslationUnits(ref RegularIterator iterator)
		{
			// The reindex is scheduled for the whole memory by its Id, not only for this
			// direction, and the iterator is left untouched.
			Service.ScheduleReindexTranslationMemory(new ItemIdentity(_translationMemory.Id));
			// Returning false ends caller loops at once, such as the empty while loop in
			// TranslationMemoryUpgradeUtil.UpgradeTranslationMemory.
			return false;
		}

		public override string ToString()
		{
			// For example, a memory named Legal with en-US and de-DE gives "Legal (en-US -
			// de-DE)". The culture names come straight from the entity.
			return _translationMemory.Name + " (" + Entity.SourceCultureName + " - " + Entity.TargetCultureName + ")";
		}
	}
}
