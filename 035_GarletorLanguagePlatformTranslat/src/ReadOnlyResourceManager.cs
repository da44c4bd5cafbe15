/*
 * Serves a call's reads through its read-only storage and the context's annotated memories. Setups
 * are built by AnnotatedTmManager.ToSetup plus a unit count. Every unit read goes through
 * ToTmTuAsync, which rebuilds the API unit, tokenizes its segments with the memory's language
 * tools and maps stored attributes to field values. The iterator methods read pages of units and
 * move the iterator's position past them. SearchSegmentAsync checks and tokenizes the segment and
 * gathers results by concordance or translation search. It then flags multiple translations,
 * sorts, caps the list and, when asked, builds proposals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using Segment = Garletor.LanguagePlatform.Core.Segment;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// What a call may read from its storage: memories and their setups, units, and searches.
	/// Searches look up the exact hash and the fuzzy index of the memory, then score each
	/// candidate against the searched segment, apply the settings' filters and penalties, and make
	/// the translation proposals.
	/// </summary>
	internal class ReadOnlyResourceManager
	{
		/// <summary>
		/// How many more candidates than results a search reads, since scoring drops some.
		/// </summary>
		private const int CandidateFactor = 4;

		protected readonly ReadOnlyCallContext _context;

		public ReadOnlyResourceManager(ReadOnlyCallContext context)
		{
			_context = context;
		}

		/// <summary>
		/// The storage is fetched from the context at each use rather than kept. A context that
		/// creates its storage lazily therefore creates it only when a read happens.
		/// </summary>
		protected IReadOnlyStorageAsync ReadStorage => _context.ReadOnlyStorage;

		#region Memories

		public async Task<TranslationMemorySetup> GetTranslationMemorySetupAsync(PersistentObjectToken tmId)
		{
			// An unknown id gives null here, not the TMNotFound error that AnnotatedTmManager
			// raises.
			Storage.TranslationMemory tm = await ReadStorage.GetTmAsync(tmId.Id);
			return tm == null ? null : await ToSetupAsync(tm);
		}

		public async Task<TranslationMemorySetup> GetTranslationMemorySetupAsync(string name)
		{
			Storage.TranslationMemory tm = await ReadStorage.GetTmAsync(name);
			return tm == null ? null : await ToSetupAsync(tm);
		}

		public async Task<TranslationMemorySetup[]> GetTranslationMemorySetupsAsync()
		{
			List<TranslationMemorySetup> result = new List<TranslationMemorySetup>();
			// Each memory costs two more storage reads, its attributes and its unit count, done
			// one after another.
			foreach (Storage.TranslationMemory tm in await ReadStorage.GetTmsAsync())
				result.Add(await ToSetupAsync(tm));
			return result.ToArray();
		}

		/// <summary>
		/// This builds no language tools and reads no resources, unlike AnnotateAsync, so listing
		/// many memories stays lighter.
		/// </summary>
		private async Task<TranslationMemorySetup> ToSetupAsync(Storage.TranslationMemory tm)
		{
			TranslationMemorySetup setup = AnnotatedTmManager.ToSetup(tm, await ReadStorage.GetAttributesAsync(tm.Id));
			setup.TuCount = await ReadStorage.GetTuCountAsync(tm.Id);
			return setup;
		}

		public Task<int> GetTuCountAsync(PersistentObjectToken tmId)
		{
			return ReadStorage.GetTuCountAsync(tmId.Id);
		}

		/// <summary>
		/// Whether units of the memory were indexed with other tokenization settings than it has now; null when its
		/// storage can't tell.
		/// </summary>
		public async Task<bool?> GetReindexRequiredAsync(PersistentObjectToken tmId)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			// The annotated memory supplies the current signature: the source hash XOR 31 times
			// the target hash. The storage compares it with the signature the units were indexed
			// under.
			return await ReadStorage.GetReindexRequiredAsync(tmId.Id, atm.TokenizationSignatureHash);
		}

		/// <summary>How many units of the memory were indexed with other tokenization settings than it has now.</summary>
		public async Task<int> GetTuCountForReindexAsync(PersistentObjectToken tmId)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			return await ReadStorage.GetTuCountForReindexAsync(tmId.Id, atm.TokenizationSignatureHash);
		}

		/// <summary>Whether the memory aligns its units' fragments, and how.</summary>
		public async Task<TranslationMemory.FGASupport> GetFGASupportAsync(PersistentObjectToken tmId)
		{
			// Storage's Manual maps to NonAutomatic, and any value other than the three named ones
			// maps to Legacy.
			switch ((await _context.GetAnnotatedTranslationMemory(tmId)).StorageTm.FGASupport)
			{
				case Storage.FGASupport.Automatic:
					return TranslationMemory.FGASupport.Automatic;
				case Storage.FGASupport.Manual:
					return TranslationMemory.FGASupport.NonAutomatic;
				case Storage.FGASupport.Off:
					return TranslationMemory.FGASupport.Off;
				default:
					return TranslationMemory.FGASupport.Legacy;
			}
		}

		#endregion

		#region Units

		public async Task<TranslationUnit> GetTranslationUnitAsync(PersistentObjectToken tmId, PersistentObjectToken tuId)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			Storage.TranslationUnit tu = await ReadStorage.GetTuAsync(atm.Fields, tmId.Id, tuId.Id, atm.Tm.IdContextMatch);
			// A unit the storage doesn't find gives null rather than an error.
			return tu == null ? null : await ToTmTuAsync(tu, atm);
		}

		/// <summary>
		/// The next batch of the iterator: at most MaxCount units after its position that meet its
		/// filter. The iterator moves on past the units read.
		/// </summary>
		public async Task<List<TranslationUnit>> GetTranslationUnitsAsync(PersistentObjectToken tmId, RegularIterator iter)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			List<TranslationUnit> result = new List<TranslationUnit>();
			int scanned = 0;
			// A fetch goes on after the end of the last one going forward, and back before its start going
			// backward; it leaves both ends at the last unit it read.
			int position = iter.Forward ? iter.PositionTo : iter.PositionFrom;
			// Reading repeats until MaxCount units pass the filter or, when MaxScan is positive,
			// MaxScan units have been looked at; a MaxScan of zero or less sets no scan limit. The
			// check runs only between batches, so a batch may go past MaxScan.
			while (result.Count < iter.MaxCount && (iter.MaxScan <= 0 || scanned < iter.MaxScan))
			{
				// Each batch asks only for the units still missing. For example, MaxCount 100 with
				// 60 already kept asks for 40.
				int count = iter.MaxCount - result.Count;
				List<Storage.TranslationUnit> batch = await ReadStorage.GetTusAsync(atm.Fields, tmId.Id, position, count, iter.Forward,
					atm.Tm.IdContextMatch, false, atm.Tm.TextContextMatchType,
					new CultureCode(atm.Tm.LanguageDirection.SourceCulture), new CultureCode(atm.Tm.LanguageDirection.TargetCulture));
				// An empty batch means the end in that direction was reached.
				if (batch.Count == 0)
					break;
				foreach (Storage.TranslationUnit s in batch)
				{
					scanned++;
					// The position follows every unit read, whether the filter keeps it or not, so
					// the next batch and the next call go on after it.
					position = s.Id;
					TranslationUnit tu = await ToTmTuAsync(s, atm);
					if (iter.Filter == null || iter.Filter.Evaluate(tu))
						result.Add(tu);
				}
				// Without a filter every unit read is kept, so a single batch is the whole fetch,
				// even if storage returned fewer units than asked.
				if (iter.Filter == null)
					break;
			}
			iter.PositionFrom = iter.PositionTo = position;
			// The units this fetch looked at (none once it is past the end); the processed count goes on adding up.
			iter.ScannedTranslationUnits = scanned;
			iter.ProcessedTranslationUnits += result.Count;
			return result;
		}

		public async Task<List<TranslationUnit>> GetTusForAlignment(PersistentObjectToken tmId, RegularIterator iter, bool unalignedOnly, bool unalignedOrPostdated)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			// Units for alignment come from the alignable storage with the call's unaligned flags;
			// no iterator filter or scan limit applies here.
			List<Storage.TranslationUnit> batch = await _context.ReadOnlyAlignableStorage().GetAlignableTusAsync(tmId.Id, iter.PositionFrom, iter.MaxCount, unalignedOnly, unalignedOrPostdated);
			List<TranslationUnit> result = new List<TranslationUnit>();
			foreach (Storage.TranslationUnit s in batch)
			{
				// PositionFrom moves to each unit read, so the next call goes on after the last
				// one. An empty batch leaves it unchanged.
				iter.PositionFrom = s.Id;
				result.Add(await ToTmTuAsync(s, atm));
			}
			return result;
		}

		/// <summary>
		/// The next groups of units that share their source (or target) segment.
		/// </summary>
		public async Task<List<TranslationUnit>> GetDuplicateTranslationUnitsAsync(PersistentObjectToken tmId, DuplicateIterator iter, bool targetSegments)
		{
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			// The position is a pair of segment hash and unit id, so reading can stop and go on
			// again within a group of units that share a hash.
			List<Storage.TranslationUnit> batch = await ReadStorage.DuplicateSearchAsync(atm.Fields, tmId.Id, iter.PositionFrom.Hash, iter.PositionFrom.TUId,
				iter.MaxCount, iter.Forward, targetSegments);
			List<TranslationUnit> result = new List<TranslationUnit>();
			foreach (Storage.TranslationUnit s in batch)
			{
				// The hash recorded is that of the side searched: the target segment when
				// targetSegments is set, otherwise the source.
				iter.PositionFrom = new DuplicateIterator.DuplicateIteratorPosition(targetSegments ? s.Target.Hash : s.Source.Hash, s.Id);
				result.Add(await ToTmTuAsync(s, atm));
			}
			// Both ends stop at the last unit read. An empty batch keeps PositionFrom and copies
			// it to PositionTo.
			iter.PositionTo = iter.PositionFrom;
			iter.ProcessedTranslationUnits += result.Count;
			return result;
		}

		/// <summary>
		/// The unit as the API sees it: segments with their tokens, system fields, field values
		/// (by the memory's field definitions), contexts.
		/// </summary>
		internal async Task<TranslationUnit> ToTmTuAsync(Storage.TranslationUnit s, AnnotatedTranslationMemory atm)
		{
			TranslationUnit tu = new TranslationUnit();
			// Segments are deserialized in the memory's own cultures, not those of the caller, and
			// then passed to each side's language tools for their tokens.
			ReadStorage.DeserializeTuSegments(s, tu, new CultureCode(atm.Tm.LanguageDirection.SourceCulture), new CultureCode(atm.Tm.LanguageDirection.TargetCulture));
			await atm.SourceTools.EnsureTokenizedSegmentAsync(tu.SourceSegment);
			await atm.TargetTools.EnsureTokenizedSegmentAsync(tu.TargetSegment);
			tu.ResourceId = new PersistentObjectToken(s.Id, s.Guid);
			tu.SystemFields = new SystemFields
			{
				CreationDate = s.CreationDate,
				CreationUser = s.CreationUser,
				ChangeDate = s.ChangeDate,
				ChangeUser = s.ChangeUser,
				UseDate = s.LastUsedDate,
				UseUser = s.LastUsedUser,
				UseCount = s.UsageCounter
			};
			tu.Origin = s.Origin;
			tu.Format = s.Format;
			tu.ConfirmationLevel = s.ConfirmationLevel;
			tu.Contexts = s.Contexts;
			tu.IdContexts = s.IdContexts;
			tu.AlignmentData = s.AlignmentData;
			tu.AlignModelDate = s.AlignModelDate;
			tu.InsertDate = s.InsertDate;
			// Attributes whose declaration the memory no longer has are skipped without error.
			foreach (AttributeValue a in s.Attributes)
			{
				Field f = atm.Fields.Lookup(a.DeclarationId);
				if (f != null)
					tu.FieldValues.Add(ToFieldValue(f, a));
			}
			return tu;
		}

		internal static FieldValue ToFieldValue(Field f, AttributeValue a)
		{
			switch (f.ValueType)
			{
				case FieldValueType.SingleString:
					// Values are converted by the field's type, not by the stored value's type.
					// For example, a stored 42 in a SingleString field becomes the text "42".
					return new SingleStringFieldValue(f.Name, Convert.ToString(a.Value));
				case FieldValueType.MultipleString:
					return new MultipleStringFieldValue(f.Name, (string[])a.Value);
				case FieldValueType.DateTime:
					// Stored dates are marked as UTC without being shifted: the clock time stays
					// the same and only the Kind changes.
					return new DateTimeFieldValue(f.Name, DateTime.SpecifyKind(Convert.ToDateTime(a.Value), DateTimeKind.Utc));
				case FieldValueType.Integer:
					return new IntFieldValue(f.Name, Convert.ToInt32(a.Value));
				case FieldValueType.SinglePicklist:
					// Picklist values are stored as item ids and resolved through the field's
					// picklist.
					return new SinglePicklistFieldValue(f.Name, ((PicklistField)f).Picklist.Lookup(Convert.ToInt32(a.Value)));
				case FieldValueType.MultiplePicklist:
					// In a multiple picklist, ids for which Lookup gives null are dropped rather
					// than kept as empty entries.
					return new MultiplePicklistFieldValue(f.Name, ((int[])a.Value).Select(id => ((PicklistField)f).Picklist.Lookup(id)).Where(p => p != null));
				default:
					// A field type outside these six makes the whole unit's conversion fail.
					throw new LanguagePlatformException(ErrorCode.StorageIncompatibleAttributeType, f.Name);
			}
		}

		#endregion

		#region Search

		public async Task<SearchResults> SearchSegmentAsync(PersistentObjectToken tmId, SearchSettings settings, Segment segment)
		{
			if (segment == null)
				throw new ArgumentNullException(nameof(segment));
			AnnotatedTranslationMemory atm = await _context.GetAnnotatedTranslationMemory(tmId);
			// Only TargetConcordanceSearch works on the target side, using the target tools,
			// culture and character index; every other mode uses the source.
			bool target = settings.Mode == SearchMode.TargetConcordanceSearch;
			LanguageTools tools = target ? atm.TargetTools : atm.SourceTools;
			CheckCulture(segment, target ? atm.Tm.LanguageDirection.TargetCulture : atm.Tm.LanguageDirection.SourceCulture, settings.CheckMatchingSublanguages,
				target ? ErrorCode.TargetLanguageIncompatibleWithTM : ErrorCode.SourceLanguageIncompatibleWithTM);
			await tools.EnsureTokenizedSegmentAsync(segment);

			// SourceHash is the identity hash of the tokenized segment, and the exact lookup of a
			// translation search searches by it.
			SearchResults results = new SearchResults
			{
				SourceSegment = segment,
				SourceHash = SegmentHasher.ComputeIdentityHash(segment.Tokens)
			};

			if (settings.IsConcordanceSearch)
				await ConcordanceSearchAsync(atm, settings, segment, target, results);
			else
				await TranslationSearchAsync(atm, settings, segment, results);

			// The order matters. Multiple translations are flagged across all results first. The
			// results are then sorted by the settings' order or the mode's default, and only after
			// that cut to MaxResults, so the cap keeps the top of that order.
			results.CheckForMultipleTranslations(settings);
			results.Sort(settings.SortSpecification ?? new SortSpecification(settings.IsConcordanceSearch ? SearchResults.DefaultSortOrderConcordance : SearchResults.DefaultSortOrder));
			results.Cap(settings.MaxResults);

			// Proposals are made only for the results left after capping, and never for
			// concordance searches.
			if (settings.ComputeTranslationProposal && !settings.IsConcordanceSearch)
			{
				Translator translator = new Translator(settings, _context.CultureMetadataManager);
				foreach (SearchResult r in results)
					await translator.CreateTranslationProposalAsync(r, segment, atm.TargetTools);
			}
			return results;
		}

		private static void CheckCulture(Segment segment, System.Globalization.CultureInfo tmCulture, bool matchSublanguages, ErrorCode error)
		{
			// A segment with no culture, or with an unnamed one, skips the check.
			if (segment.Culture == null || string.IsNullOrEmpty(segment.Culture.Name))
				return;
			// With CheckMatchingSublanguages set, the culture must equal the memory's; without it,
			// cultures that AreCompatible accepts also pass.
			bool ok = matchSublanguages ? segment.Culture.Equals(tmCulture) : segment.Culture.AreCompatible(tmCulture);
			if (!ok)
				throw new LanguagePlatformException(error, segment.Culture.Name);
		}

		private async Task TranslationSearchAsync(AnnotatedTranslationMemory atm, SearchSettings settings, Segment segment, SearchResults results)
		{
			int tmId = atm.Tm.ResourceId.Id;
			// Each lookup may return four times the results asked for, and never fewer than four:
			// MaxResults 10 gives 40, and MaxResults 0 gives 4.
			int maxHits = Math.Max(1, settings.MaxResults) * CandidateFactor;
			Dictionary<int, Storage.TranslationUnit> candidates = new Dictionary<int, Storage.TranslationUnit>();
			// The dictionary is keyed by unit id, so a unit found by both the hash and the fuzzy
			// lookup is scored once.
			foreach (Storage.TranslationUnit s in await ReadStorage.ExactSearchAsync(atm.Fields, tmId, new List<long> { results.SourceHash }, maxHits, null, true))
				candidates[s.Id] = s;

			// FullSearch always adds fuzzy candidates, NormalSearch adds them only when the hash
			// found nothing, and other modes such as ExactSearch rely on the hash alone. The fuzzy
			// lookup also needs the memory to have a source word index.
			bool fuzzy = settings.Mode == SearchMode.FullSearch || (settings.Mode == SearchMode.NormalSearch && candidates.Count == 0);
			if (fuzzy && (atm.Tm.FuzzyIndexes & FuzzyIndexes.SourceWordBased) != 0)
			{
				List<int> features = SegmentHasher.ComputeWordFeatures(segment.Tokens);
				Dictionary<int, List<Storage.TranslationUnit>> found = await ReadStorage.FuzzySearchAsync(tmId,
					new Dictionary<int, List<int>> { { 0, features } }, settings.MinScore, maxHits, null, false, FuzzyIndexes.SourceWordBased);
				List<Storage.TranslationUnit> hits;
				if (found.TryGetValue(0, out hits))
				{
					// Fuzzy hits give only ids. Units already found by hash are not fetched again,
					// and the remaining ids are read in full with one call.
					HashSet<int> ids = new HashSet<int>(hits.Select(h => h.Id).Where(id => !candidates.ContainsKey(id)));
					if (ids.Count > 0)
						foreach (Storage.TranslationUnit s in await ReadStorage.GetFullTusByIdsAsync(atm.Fields, tmId, ids))
							candidates[s.Id] = s;
				}
			}

			foreach (Storage.TranslationUnit s in candidates.Values)
			{
				TranslationUnit tu = await ToTmTuAsync(s, atm);
				// The hard filter drops a unit before it is scored, whereas settings.Filters only
				// add penalties.
				if (settings.HardFilter != null && !settings.HardFilter.Evaluate(tu))
					continue;
				ScoringResult scoring = new ScoringResult
				{
					BaseScore = FuzzyMatcher.Score(segment.Tokens, tu.SourceSegment.Tokens)
				};
				// In ExactSearch a hash hit is kept only if its tokens also score as an exact
				// match.
				if (settings.Mode == SearchMode.ExactSearch && !scoring.IsExactMatch)
					continue;
				ApplyPenalties(settings, segment, tu, scoring);
				// MinScore is checked after the penalties, so a penalty can push a candidate below
				// the threshold.
				if (scoring.Match < settings.MinScore)
					continue;
				results.Add(new SearchResult(tu) { ScoringResult = scoring });
			}
		}

		/// <summary>
		/// Tag mismatches, the settings' filters and the provider penalty.
		/// </summary>
		private static void ApplyPenalties(SearchSettings settings, Segment segment, TranslationUnit tu, ScoringResult scoring)
		{
			// Tags are compared by count only. Two tags in the document and one in the memory are
			// a mismatch with MemoryTagsDeleted false; three in the memory against two in the
			// document set it true.
			int docTags = segment.Elements.OfType<Tag>().Count();
			int memTags = tu.SourceSegment.Elements.OfType<Tag>().Count();
			if (docTags != memTags)
			{
				scoring.TagMismatch = true;
				scoring.MemoryTagsDeleted = memTags > docTags;
				// The mismatch is flagged even when the settings have no TagMismatch penalty; only
				// the score change needs one.
				Penalty p = settings.FindPenalty(PenaltyType.TagMismatch);
				if (p != null)
					scoring.ApplyPenalty(new AppliedPenalty(PenaltyType.TagMismatch, p.Malus));
			}
			// A configured provider penalty applies to every candidate.
			Penalty provider = settings.FindPenalty(PenaltyType.ProviderPenalty);
			if (provider != null)
				scoring.ApplyPenalty(new AppliedPenalty(PenaltyType.ProviderPenalty, provider.Malus));
			if (settings.Filters != null)
			{
				foreach (Filter f in settings.Filters)
				{
					// Each filter whose expression matches adds its own penalty under the filter's
					// name, so several may apply to one unit.
					if (f.FilterExpression != null && f.FilterExpression.Evaluate(tu))
						scoring.ApplyPenalty(new AppliedPenalty(f.Name, f.Penalty));
				}
			}
		}

		private async Task ConcordanceSearchAsync(AnnotatedTranslationMemory atm, SearchSettings settings, Segment segment, bool target, SearchResults results)
		{
			FuzzyIndexes index = target ? FuzzyIndexes.TargetCharacterBased : FuzzyIndexes.SourceCharacterBased;
			// Concordance search needs the character index of the side searched. Without it the
			// search fails instead of falling back to another index.
			if ((atm.Tm.FuzzyIndexes & index) == 0)
				throw new LanguagePlatformException(ErrorCode.TMSearchModeNotSupported, settings.Mode.ToString());
			int tmId = atm.Tm.ResourceId.Id;
			// The query and each candidate are compared as plain text from ToPlain(true), and the
			// index features come from that same query text.
			string text = segment.ToPlain(true);
			List<int> features = SegmentHasher.ComputeCharacterFeatures(text);
			int maxHits = Math.Max(1, settings.MaxResults) * CandidateFactor;
			Dictionary<int, List<Storage.TranslationUnit>> found = await ReadStorage.FuzzySearchAsync(tmId,
				new Dictionary<int, List<int>> { { 0, features } }, settings.MinScore, maxHits, null, true, index);
			List<Storage.TranslationUnit> hits;
			// No hits end the search with no results added.
			if (!found.TryGetValue(0, out hits) || hits.Count == 0)
				return;
			foreach (Storage.TranslationUnit s in await ReadStorage.GetFullTusByIdsAsync(atm.Fields, tmId, new HashSet<int>(hits.Select(h => h.Id))))
			{
				TranslationUnit tu = await ToTmTuAsync(s, atm);
				if (settings.HardFilter != null && !settings.HardFilter.Evaluate(tu))
					continue;
				Segment matched = target ? tu.TargetSegment : tu.SourceSegment;
				int position, length;
				// ConcordanceScore also reports where the match lies; a length of zero leaves
				// MatchingConcordanceRanges unset.
				int score = FuzzyMatcher.ConcordanceScore(text, matched.ToPlain(true), out position, out length);
				ScoringResult scoring = new ScoringResult { BaseScore = score };
				if (length > 0)
					scoring.MatchingConcordanceRanges = new List<SegmentRange> { new SegmentRange(0, position, length) };
				ApplyPenalties(settings, segment, tu, scoring);
				// ApplyPenalties may add a tag mismatch penalty, but it is removed again here, so
				// for concordance only the provider and filter penalties lower the score.
				scoring.RemovePenalty(PenaltyType.TagMismatch);
				if (scoring.Match < settings.MinScore)
					continue;
				results.Add(new SearchResult(tu) { ScoringResult = scoring });
			}
		}

		#endregion
	}
}
