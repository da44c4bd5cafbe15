using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// This class provides a chain of translation providers that will be treated as a
	/// logical unit. Translation providers can then be added to the entry. The entire
	/// chain of providers is then invoked for every search and import operation.
	/// </summary>
	public class GenericTranslationProviderCascade<T> : ITranslationProvider, System.Collections.Generic.IEnumerable<T>
		where T : TranslationProviderCascadeEntry
	{
		/// <summary>
		/// Default constructor, this uses BestWins as the search mode.
		/// </summary>
		/// <param name="languageDirection">The desired Language Direction for this Provider</param>
		public GenericTranslationProviderCascade(LanguagePair languageDirection)
			: this(languageDirection, CascadeSearchMode.BestWins)
		{
		}

		/// <summary>
		/// This constructor allows setting the search mode.
		/// </summary>
		/// <param name="languageDirection">The desired Language Direction for this Provider</param>
		/// <param name="mode">The desired Search Mode for this Provider.</param>
		public GenericTranslationProviderCascade(LanguagePair languageDirection, CascadeSearchMode mode)
		{
			// Every check below runs before any field is assigned, so a rejected direction leaves
			// no half-built cascade behind.
			if (languageDirection == null)
			{
				throw new ArgumentNullException();
			}

			if (languageDirection.SourceCulture == null)
			{
				throw new ArgumentNullException("languageDirection.SourceCulture");
			}

			if (languageDirection.TargetCulture == null)
			{
				throw new ArgumentNullException("languageDirection.TargetCulture");
			}

			_LanguageDirection = languageDirection;
			_SearchMode = mode;

			// our flags may require recomputing because they depend
			// on the entries in our cascade; which may not have been added yet
			_RecomputeFlagsRequired = true;
		}
		/// <summary>
		/// Check if a LanguageDirection is compatible with our Language Direction.
		/// </summary>
		/// <param name="provider">The provider to test</param>
		protected void CheckLanguageDirection(ITranslationProvider provider)
		{
			// Unavailable providers skip the direction check, so an entry whose provider is
			// offline at insert time is accepted without its languages being compared.
			if (provider.StatusInfo.Available &&
				!TranslationMemory.VerifyLanguageDirectionCompatibility(_LanguageDirection, provider.LanguageDirection))
			{
				throw new LanguagePlatformException(ErrorCode.TMHierarchyIncompatibleLanguageDirections);
			}
		}

		private List<T> _Cascade = new List<T>();
		private LanguagePair _LanguageDirection;
		private CascadeSearchMode _SearchMode;
		private CascadeUpdateMode _UpdateMode;

		/// <summary>
		/// Retrieve our LanguagePair language direction
		/// </summary>
		public LanguagePair LanguageDirection
		{
			get { return _LanguageDirection; }
		}

		/// <summary>
		/// Get/Set the Cascade Search Mode used by this Cascade
		/// </summary>
		public CascadeSearchMode SearchMode
		{
			get
			{
				return _SearchMode;
			}
			set
			{
				_SearchMode = value;
				OnCascadeChanged();
			}
		}

		/// <summary>
		/// Get/Set the Update Mode used by this Cascade
		/// </summary>
		public CascadeUpdateMode UpdateMode
		{
			get
			{
				return _UpdateMode;
			}
			set
			{
				_UpdateMode = value;
				OnCascadeChanged();
			}
		}

		/// <summary>
		/// Retrieve the status information for this provider
		/// </summary>
		public virtual ProviderStatusInfo StatusInfo
		{
			get
			{
				// Availability is read live from each provider on every call, not cached with the
				// other flags, so it follows provider state without needing a recompute.
				bool available = _Cascade.Exists(entry => entry.TranslationProvider.StatusInfo.Available);
				return new ProviderStatusInfo(available, available ? "OK" : "No translation providers available.");
			}
		}

		/// <summary>
		/// Refresh the status information for this provider.
		/// </summary>
		public virtual void RefreshStatusInfo()
		{
			// This only refreshes the sub providers; it does not set the recompute flag, so
			// capability flags stay as last computed until the cascade itself changes.
			_Cascade.ForEach(entry => entry.TranslationProvider.RefreshStatusInfo());
		}

		protected bool _SupportsTaggedInput;
		protected bool _SupportsScoring;
		protected bool _SupportsSearchForTranslationUnits;
		protected bool _SupportsMultipleResults;
		protected bool _SupportsFilters;
		protected bool _SupportsPenalties;
		protected bool _SupportsStructureContext;
		protected bool _SupportsDocumentSearches;
		protected bool _SupportsUpdate;
		protected bool _SupportsPlaceables;
		protected bool _SupportsFuzzySearch;
		protected bool _SupportsTranslation;
		protected bool _SupportsConcordanceSearch;
		protected bool _SupportsSourceConcordanceSearch;
		protected bool _SupportsTargetConcordanceSearch;
		protected bool _SupportsWordCounts;

		/// <summary>
		/// Set whenever entries are added, removed, cleared or changed; every capability getter checks it
		/// and recomputes lazily, so flags reflect the cascade as of the first read after a change.
		/// </summary>
		private bool _RecomputeFlagsRequired;

		/// <summary>
		/// Retrieve whether this provider supports tagged input. If false
		/// the tags will be stripped before sending the segment to the Search
		/// method.
		/// </summary>
		public bool SupportsTaggedInput
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsTaggedInput;
			}
		}

		/// <summary>
		/// Retrieve whether this provider supports scoring. If false
		/// searching doesn't compute a fuzzy match score.
		/// </summary>
		public bool SupportsScoring
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsScoring;
			}
		}

		public bool SupportsSearchForTranslationUnits
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsSearchForTranslationUnits;
			}
		}

		public bool SupportsMultipleResults
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsMultipleResults;
			}
		}

		public bool SupportsFilters
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsFilters;
			}
		}

		public bool SupportsPenalties
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsPenalties;
			}
		}

		public bool SupportsStructureContext
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsStructureContext;
			}
		}

		public bool SupportsDocumentSearches
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsDocumentSearches;
			}
		}

		public bool SupportsUpdate
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsUpdate;
			}
		}

		public bool SupportsPlaceables
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsPlaceables;
			}
		}

		public bool SupportsTranslation
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsTranslation;
			}
		}

		public bool SupportsFuzzySearch
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}
				return _SupportsFuzzySearch;
			}
		}

		public bool SupportsConcordanceSearch
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}
				return _SupportsConcordanceSearch;
			}
		}

		public bool SupportsSourceConcordanceSearch
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsSourceConcordanceSearch;
			}
		}

		public bool SupportsTargetConcordanceSearch
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _SupportsTargetConcordanceSearch;
			}
		}

        public bool SupportsWordCounts
        {
            get
            {
                if (_RecomputeFlagsRequired)
                {
                    RecomputeFlags();
                }

                return _SupportsWordCounts;
            }
        }

		/// <summary>
		/// Retrieve whether this provider can reverse its language direction.
		/// This is always false for rooted providers. Reversal doesn't make
		/// sense in that context, and the property is therefore same as the 
		/// Bidirectional flag -- it just indicates that reversed lookups are 
		/// supported.
		/// </summary>
		public bool CanReverseLanguageDirection
		{
			// Fixed to false regardless of the entries, so the sub providers' own reversal support
			// is never exposed through the cascade.
			get { return false; }
		}

		protected bool _IsReadOnly;

		/// <summary>
		/// Indicates whether this provider is read only.
		/// It is read-only when none of its sub providers is writable.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _IsReadOnly;
			}
		}

		private string _Name;

		/// <summary>
		/// Retrieve a descriptive name for this provider, equal to the sub providers'
		/// names concatenated by '+'.
		/// </summary>
		public string Name
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _Name;
			}
		}

		private TranslationMethod _TranslationMethod;

		/// <summary>
		/// Retrieve the name of the translation method that is performed by this
		/// object.
		/// </summary>
		/// <remarks>
		/// If all sub providers share the same translation method, then this
		/// returns the sub providers' translation method. Otherwise, it returns
		/// TranslationMethod.Mixed.
		/// </remarks>
		public TranslationMethod TranslationMethod
		{
			get
			{
				if (_RecomputeFlagsRequired)
				{
					RecomputeFlags();
				}

				return _TranslationMethod;
			}
		}

		/// <summary>
		/// This function recomputes the provider capabilities based on the capabilities
		/// of the providers in the cascade. This function only recomputes the capabilities
		/// for enabled providers.
		/// Override for non-combinable parameters.
		/// </summary>
		protected virtual void RecomputeFlags()
		{
			// for a composite cascade, we add them up
			_SupportsTaggedInput = false;
			// Every flag is reset before the loop because the loop only ORs values in; without the
			// reset a flag from a removed entry would survive.
			_SupportsScoring = false;
			_SupportsSearchForTranslationUnits = false;
			_SupportsMultipleResults = false;
			_SupportsFilters = false;
			_SupportsPenalties = false;
			_SupportsStructureContext = false;
			_SupportsDocumentSearches = false;
			_SupportsUpdate = false;
			_SupportsPlaceables = false;
			_SupportsFuzzySearch = false;
			_SupportsTranslation = false;
			_SupportsConcordanceSearch = false;
			_SupportsSourceConcordanceSearch = false;
			_SupportsTargetConcordanceSearch = false;
			_SupportsWordCounts = false;
			// Starts read-only and becomes writable only if at least one used entry is writable,
			// so an empty or all-disabled cascade reports read-only.
			_IsReadOnly = true;

			_Name = String.Empty;
			_TranslationMethod = TranslationMethod.Unknown;
			// Cleared before the loop, so an exception from a sub provider leaves the flags as
			// partially computed and they are not retried on the next read.
			_RecomputeFlagsRequired = false;

			// With no entries the cascade reports no capabilities, an empty name and an unknown
			// translation method.
			if (_Cascade == null || _Cascade.Count == 0)
			{
				return;
			}

			StringBuilder nameBuilder = new StringBuilder();

			bool noTranslationMethodSet = true;
			for (int i = 0; i < _Cascade.Count; i++)
			{
				ITranslationProvider tp;
				T tmce = _Cascade[i];

                tp = tmce.TranslationProvider;
					
				// Entries rejected by ShouldUse contribute nothing, neither name, method nor
				// capabilities. Toggling Enabled raises CascadeChanged and sets the recompute
				// flag.
				if (!ShouldUse(_Cascade[i]))
				{
					continue;
				}

				// The first used entry sets the method; any later entry with a different method
				// switches it to Mixed, which then sticks because no single provider method equals
				// Mixed.
				if (noTranslationMethodSet)
				{
					noTranslationMethodSet = false;
					_TranslationMethod = tp.TranslationMethod;
				}
				else
				{
					if (tp.TranslationMethod != _TranslationMethod)
					{
						_TranslationMethod = TranslationMethod.Mixed;
					}
				}
				// Names are joined with '+', for example entries named A, B and C give "A+B+C".
				if (nameBuilder.Length > 0)
					nameBuilder.Append("+");
				nameBuilder.Append(tp.Name);
				_SupportsTaggedInput |= tp.SupportsTaggedInput;
				_SupportsScoring |= tp.SupportsScoring;
				_SupportsSearchForTranslationUnits |= tp.SupportsSearchForTranslationUnits;
				_SupportsMultipleResults |= tp.SupportsMultipleResults;
				_SupportsFilters |= tp.SupportsFilters;
				_SupportsPenalties |= tp.SupportsPenalties;
				_SupportsStructureContext |= tp.SupportsStructureContext;
				_SupportsDocumentSearches |= tp.SupportsDocumentSearches;
				_SupportsUpdate |= tp.SupportsUpdate;
				_SupportsPlaceables |= tp.SupportsPlaceables;
				_SupportsFuzzySearch |= tp.SupportsFuzzySearch;
				_SupportsTranslation |= tp.SupportsTranslation;
				_SupportsConcordanceSearch |= tp.SupportsConcordanceSearch;
				_SupportsSourceConcordanceSearch |= tp.SupportsSourceConcordanceSearch;
				_SupportsTargetConcordanceSearch |= tp.SupportsTargetConcordanceSearch;
                _SupportsWordCounts |= tp.SupportsWordCounts;
				if (!tp.IsReadOnly)
				{
					// one of the providers in the cascade is writable
					_IsReadOnly = false;
				}
			}

			_Name = nameBuilder.ToString();
		}

		/// <summary>
		/// Decides whether a the provider should be used during SearchSegments and SearchTranslationUnits.
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		protected virtual bool ShouldUse(T entry)
		{
			return entry.Enabled;
		}

		/// <summary>
		/// Move a cascade entry up one position.
		/// </summary>
		/// <param name="index">Index of the entry to be moved.</param>
		public void MoveUp(int index)
		{
			if (index < 0 || index >= _Cascade.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			// Moving the first entry up is a silent no-op and raises no change event.
			if (index > 0)
			{
				T tmce = _Cascade[index];
				_Cascade.RemoveAt(index);
				_Cascade.Insert((index - 1), tmce);
				OnCascadeChanged();
			}
		}

		/// <summary>
		/// Move a cascade entry down one position.
		/// </summary>
		/// <param name="index">Index of the entry to be moved.</param>
		public void MoveDown(int index)
		{
			if (index < 0 || index >= _Cascade.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			// Moving the last entry down is likewise a silent no-op.
			if (index < _Cascade.Count - 1)
			{
				T tmce = _Cascade[index];
				_Cascade.RemoveAt(index);
				_Cascade.Insert((index + 1), tmce);
				OnCascadeChanged();
			}
		}

		/// <summary>
		/// Indexer into the cascaded providers of the provider cascade entry at the specified index
		/// </summary>
		public T this[Int32 index]
		{
			get { return _Cascade[index]; }
		}
		/// <summary>
		/// Indexer into the cascaded providers, this will return the first provider that has a matching TranslationProvider.Name
		/// </summary>
		public T this[string providerName]
		{
			get
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce != null && tmce.TranslationProvider != null)
					{
						// Comparison ignores case, so names differing only in case resolve to the
						// first such entry in cascade order.
						if (tmce.TranslationProvider.Name.Equals(providerName, System.StringComparison.OrdinalIgnoreCase))
						{
							return tmce;
						}
					}
				}
				// not found
				return default(T);
			}
		}

		/// <summary>
		/// Returns whether this cascade contains a specific provider.
		/// </summary>
		/// <param name="provider">The provider to find.</param>
		public bool Contains(ITranslationProvider provider)
		{
			return (IndexOf(provider) != -1);
		}

		/// <summary>
		/// Returns whether this cascade contains a specific cascade entry.
		/// </summary>
		/// <param name="entry">The cascade entry to find.</param>
		public bool Contains(T entry)
		{
			return _Cascade.Contains(entry);
		}

		/// <summary>
		/// Retrieve the index of a specific provider in the cascade.
		/// </summary>
		/// <param name="provider">The provider to find.</param>
		/// <returns>The index of the provider in the cascade.</returns>
		public int IndexOf(ITranslationProvider provider)
		{
			// Matching uses the provider's Equals, so the index of the first entry wrapping an
			// equal provider is returned, or -1 if none.
			return _Cascade.FindIndex(entry => entry.TranslationProvider.Equals(provider));
		}

		/// <summary>
		/// Retrieve the index of a specific provider cascade entry in the cascade.
		/// </summary>
		/// <param name="entry">The provider to find.</param>
		/// <returns>The index of the entry in the cascade.</returns>
		public int IndexOf(T entry)
		{
			return _Cascade.IndexOf(entry);
		}

		/// <summary>
		/// Retrieve the number of providers in the cascade.
		/// </summary>
		public Int32 Count
		{
			get { return _Cascade.Count; }
		}

		/// <summary>
		/// Clear the entire provider cascade.
		/// </summary>
		public void Clear()
		{
			// Entries are unsubscribed before the list is emptied so their later property changes
			// no longer raise CascadeChanged on this cascade.
			_RecomputeFlagsRequired = true;
			foreach (T entry in _Cascade)
			{
				OnTranslationProviderCascadeEntryRemoved(entry);
			}

			_Cascade.Clear();
			OnCascadeChanged();
		}

		/// <summary>
		/// Remove a provider from the cascade at the specified index.
		/// </summary>
		public void RemoveAt(int index)
		{
			_RecomputeFlagsRequired = true;

			T tmce = _Cascade[index];
			_Cascade.RemoveAt(index);

			OnTranslationProviderCascadeEntryRemoved(tmce);

			OnCascadeChanged();
		}

		/// <summary>
		/// Removes the TranslationMemoryCascadeEntry from the translation memory tier
		/// </summary>
		/// <param name="entry">The TranslationMemoryCascadeEntry to remove</param>
		public void Remove(T entry)
		{
			if (entry == null)
			{
				throw new ArgumentNullException("entry");
			}

			// Compares by reference; an entry not in the cascade is ignored without error.
			for (int i = 0; i < Count; i++)
			{
				if (entry == this[i])
				{
					RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Insert a translation provider cascade entry at the given index.
		/// </summary>
		/// <param name="index">The index before which item is inserted</param>
		/// <param name="entry">Entry to add to the cascade</param>
		/// <exception cref="LanguagePlatformException">Raised when the entry's translation
		/// provider is null</exception>
		/// <exception cref="ArgumentNullException">If the entry is null</exception>
		public void Insert(int index, T entry)
		{
			if (entry == null)
			{
				throw new ArgumentNullException();
			}

			if (entry.TranslationProvider == null)
			{
				throw new LanguagePlatformException(ErrorCode.TranslationProviderNullProvider);
			}

			// some providers query database capabilities in RefreshStatusInfo, which may be required
			// to compute the capabilities of the overall provider
			entry.TranslationProvider.RefreshStatusInfo();

			// check whether the entry's language direction is
			// compatible with ours
			CheckLanguageDirection(entry.TranslationProvider);

			// Flags are marked stale before insertion, so a reader triggered by the events below
			// already sees the new entry.
			_RecomputeFlagsRequired = true;

			_Cascade.Insert(index, entry);

			OnTranslationProviderCascadeEntryAdded(entry);

			OnCascadeChanged();
		}

		/// <summary>
		/// Add a cascade entry at the end of the cascade.
		/// </summary>
		/// <param name="entry"></param>
		public virtual void Add(T entry)
		{
			Add(entry, false);
		}

		/// <summary>
		/// Protected method to Add a T at the end of the Cascade, optionally without
		/// performing the normal checks on the T.
		/// </summary>
		/// <param name="entry">T to add to the Cascade</param>
		/// <param name="direct">Attempt to add directly to search cascade</param>
		protected virtual void Add(T entry, bool direct)
		{
			// The direct path bypasses refresh, the direction check, the stale flag and the
			// PropertyChanged subscription, so flags and change events do not account for such an
			// entry until something else marks the cascade changed.
			if (!direct)
				Insert(Count, entry);
			else
				_Cascade.Add(entry);
		}

		/// <summary>
		/// Returns a snapshot array; later changes to the cascade do not alter it.
		/// </summary>
		public T[] GetEnabledAvailableEntries()
		{
			return _Cascade.FindAll(
				entry => entry.Enabled && entry.TranslationProvider.StatusInfo.Available).ToArray();

		}

		/// <summary>
		/// Returns false for entries to skip. As a side effect it replaces the provider penalty in
		/// the shared settings with this entry's, so the settings passed in keep the last used
		/// entry's penalty after the search.
		/// </summary>
		private bool Prepare(T tmce, SearchSettings currentSearchSettings)
		{
			if (tmce == null)
			{
				throw new Exception("A cascade entry is null");
			}

			if (!ShouldUse(tmce))
			{
				return false;
			}

			// only include in different search masks based on the normal / concordance search mode
			if (currentSearchSettings.IsConcordanceSearch)
			{
				if ((tmce.SearchMode & CascadeSearchInclusionMode.IncludeInConcordanceSearches) == 0)
				{
					return false;
				}
			}
			else
			{
				if ((tmce.SearchMode & CascadeSearchInclusionMode.IncludeInNormalSearches) == 0)
				{
					return false;
				}
			}

			if (tmce.TranslationProvider == null)
			{
				throw new LanguagePlatformException(ErrorCode.TranslationProviderNullProvider);
			}

			// The previous entry's penalty is removed first so penalties do not accumulate across
			// entries; a penalty of zero or less leaves no provider penalty at all.
			currentSearchSettings.RemovePenalty(PenaltyType.ProviderPenalty);
			if (tmce.ProviderPenalty > 0)
			{
				currentSearchSettings.AddPenalty(PenaltyType.ProviderPenalty, tmce.ProviderPenalty);
			}

			return true;
		}

		private void Finish(SearchResults results, SearchSettings settings)
		{
			if (results != null)
			{
				// Runs before sorting and capping so the check sees every merged hit.
				results.CheckForMultipleTranslations(settings);
				if (settings.SortSpecification == null)
				{
					// by default, sort the results by match percentage
					if (settings.IsConcordanceSearch)
					{
						results.Sort(new SortSpecification(SearchResults.DefaultSortOrderConcordance));
					}
					else
					{
						results.Sort(new SortSpecification(SearchResults.DefaultSortOrder));
					}
				}
				else
				{
					results.Sort(settings.SortSpecification);
				}

				// Capping comes after sorting, so MaxResults keeps the best results under the
				// chosen sort order, not the first ones found.
				results.Cap(settings.MaxResults);
			}
		}

		/// <summary>
		/// Performs a search of the passed in settings with the passed in Segment.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="segment">The Segment to search on.</param>
		/// <returns>A SearchResults object containing the search results.</returns>
		public virtual SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			SearchResults overallResults = null;

			if (_Cascade != null)
			{
				foreach (T tmce in _Cascade)
				{
					if (!Prepare(tmce, settings))
					{
						continue;
					}

					// The same settings object, now carrying this entry's penalty, is passed on,
					// so the provider applies the penalty itself.
					SearchResults localResults = tmce.TranslationProvider.SearchSegment(settings, segment);
					// Null or empty results never stop the chain; only a non-empty hit counts
					// toward stopping.
					if (localResults != null && localResults.Count > 0)
					{
						if (overallResults == null)
						{
							// when no other results are present, this is our
							// overall best result.
							overallResults = localResults;
							// In any mode other than BestWins the first provider with hits ends
							// the search, so cascade order decides priority.
							if (_SearchMode != CascadeSearchMode.BestWins)
							{
								break;
							}
						}
						else
						{
							// merge the results into the overall results
							overallResults.Merge(localResults);
						}
					}
				}
			}

			Finish(overallResults, settings);
			// Returns null when no provider found anything; Finish does nothing in that case.
			return overallResults;
		}

		/// <summary>
		/// Performs a search of the passed in settings with the passed in Segments.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="segments">The Segments to search on.</param>
		/// <returns>A SearchResults object containing the search results.</returns>
		public virtual SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(settings, segments, null);
		}

		/// <summary>
		/// Performs a masked search of the passed in settings with the passed in Segments.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="segments">The Segments to search on.</param>
		/// <param name="mask">Allows searches to be skipped from the input array, i.e. if the mask
		/// element corresponding to the search is set to false, the search isn't performed</param>
		/// <returns>A SearchResults array containing the search results.</returns>
		public virtual SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// One slot per input segment; slots no provider filled stay null in the returned
			// array.
			SearchResults[] overallResults = new SearchResults[segments.Length];

			if (_Cascade != null)
			{
				foreach (T tmce in _Cascade)
				{
					if (!Prepare(tmce, settings))
					{
						continue;
					}

					SearchResults[] localResults = tmce.TranslationProvider.SearchSegmentsMasked(settings, segments, mask);
					if (localResults != null)
					{
						MergeChainSearchResults(overallResults, localResults, mask);
					}
				}
			}

			// Each slot is sorted and capped on its own, so MaxResults applies per segment, not
			// across the whole batch.
			foreach (SearchResults r in overallResults)
			{
				Finish(r, settings);
			}

			return overallResults;
		}

		/// <summary>
		/// Performs an unsegmented search of the passed in settings with the passed in
		/// segment Text.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="segment">The Segment Text to search on.</param>
		/// <returns>A SearchResults object containing the search results.</returns>
		public virtual SearchResults SearchText(SearchSettings settings, String segment)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// can't search on an empty string
			if (String.IsNullOrEmpty(segment))
			{
				// Empty or null text returns null before any provider is asked.
				return null;
			}

			SearchResults overallResults = null;

			if (_Cascade != null)
			{
				foreach (T tmce in _Cascade)
				{
					if (!Prepare(tmce, settings))
					{
						continue;
					}

					SearchResults localResults = tmce.TranslationProvider.SearchText(settings, segment);
					if (localResults != null && localResults.Count > 0)
					{
						if (overallResults == null)
						{
							// when no other results are present, this is our
							// overall best result.
							overallResults = localResults;
							if (_SearchMode != CascadeSearchMode.BestWins)
							{
								break;
							}
						}
						else
						{
							// merge the results into the overall results
							overallResults.Merge(localResults);
						}
					}
				}
			}

			Finish(overallResults, settings);
			return overallResults;
		}

		/// <summary>
		/// Performs a search of the passed in settings with the passed in TranslationUnit.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="tu">The TranslationUnit to search on.</param>
		/// <returns>A SearchResults object containing the search results.</returns>
		public virtual SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit tu)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			SearchResults overallResults = null;

			if (_Cascade != null)
			{
				foreach (T tmce in _Cascade)
				{
					if (!Prepare(tmce, settings))
					{
						continue;
					}

					SearchResults localResults = tmce.TranslationProvider.SearchTranslationUnit(settings, tu);
					if (localResults != null && localResults.Count > 0)
					{
						if (overallResults == null)
						{
							// when no other results are present, this is our
							// overall best result.
							overallResults = localResults;
							if (_SearchMode != CascadeSearchMode.BestWins)
							{
								break;
							}
						}
						else
						{
							// merge the results into the overall results
							overallResults.Merge(localResults);
						}
					}
				}
			}

			Finish(overallResults, settings);
			return overallResults;
		}

		/// <summary>
		/// Performs a search of the passed in settings with the passed in
		/// TranslationUnits.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="tus">The TranslationUnits to search on.</param>
		/// <returns>A SearchResults[] object containing the search results.</returns>
		public virtual SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] tus)
		{
			return SearchTranslationUnitsMasked(settings, tus, null);
		}

		/// <summary>
		/// Merge local search results into an overall search results array.
		/// </summary>
		/// <param name="overallResults">The overall search results to be updated</param>
		/// <param name="localResults">The local search results from the provider in the cascade</param>
		void MergeChainSearchResults(SearchResults[] overallResults, SearchResults[] localResults, bool[] mask)
		{
			// merge the results into the overall results
			for (int i = 0; i < localResults.Length; ++i)
			{
				if (localResults[i] != null)
				{
					// A slot is replaced when it is null, has no result list, or is empty while
					// the new one has hits; this lets a later provider fill slots an earlier one
					// left blank.
					if ((overallResults[i] == null) || (overallResults[i].Results == null) ||
						((overallResults[i].Results.Count == 0) && (localResults[i].Results.Count > 0)))
					{
						// The local object itself is stored, so later merges modify the provider's
						// returned results.
						overallResults[i] = localResults[i];
					}
					else if (_SearchMode == CascadeSearchMode.BestWins)
					{
						overallResults[i].Merge(localResults[i]);
					}
				}
			}
		}

		/// <summary>
		/// Performs a search of the passed in settings with the passed in
		/// TranslationUnits.
		/// Iterates through the cascade of Translation Providers and searches each.
		/// Derived classes can override this as needed and should call base to continue
		/// the provider cascade if required.
		/// </summary>
		/// <param name="settings">The SearchSettings to use for this search</param>
		/// <param name="tus">The TranslationUnits to search on.</param>
		/// <param name="mask">Allows searches to be skipped from the input array, i.e. if the mask
		/// element corresponding to the search is set to false, the search isn't performed</param>
		/// <returns>A SearchResults[] object containing the search results.</returns>
		public virtual SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] tus, bool[] mask)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			SearchResults[] overallResults = new SearchResults[tus.Length];

			if (_Cascade != null)
			{
				foreach (T tmce in _Cascade)
				{
					if (!Prepare(tmce, settings))
					{
						continue;
					}

					SearchResults[] localResults = tmce.TranslationProvider.SearchTranslationUnitsMasked(settings, tus, mask);
					if (localResults != null)
					{
						MergeChainSearchResults(overallResults, localResults, mask);
					}
				}
			}

			foreach (SearchResults r in overallResults)
			{
				Finish(r, settings);
			}

			return overallResults;
		}

		/// <summary>
		/// Adds the translation unit with the passed in settings to the TM.
		/// Derived classes can override this as needed and should call base to continue
		/// the cascade.
		/// </summary>
		/// <param name="tu">The TranslationUnit to add.</param>
		/// <param name="settings">The ImportSettings used for this operation.</param>
		/// <returns>A ImportResult containing the status of this operation.</returns>
		public virtual ImportResult AddTranslationUnit(TranslationUnit tu, ImportSettings settings)
		{
			ImportResult finalResult = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					// Writes go only to entries that are in use, whose provider supports updates,
					// and whose Update flag is set; others are skipped without error.
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult result = tmce.TranslationProvider.AddTranslationUnit(tu, settings);
					// Only the first written provider's result is returned; results from later
					// providers in the chain are discarded.
					if (finalResult == null)
					{
						finalResult = result;
					}
					// UpdateFirst stops after the first eligible provider; other modes write to
					// every eligible provider in order.
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			// Null when no entry was eligible to write.
			return finalResult;
		}

		/// <summary>
		/// Adds the translation units with the passed in settings to the TM.
		/// Derived classes can override this as needed and should call base to continue
		/// the cascade.
		/// </summary>
		/// <param name="tus">The TranslationUnits to add.</param>
		/// <param name="settings">The ImportSettings used for this operation.</param>
		/// <returns>An array of ImportResult containing the status of this operation.</returns>
		public virtual ImportResult[] AddTranslationUnits(TranslationUnit[] tus, ImportSettings settings)
		{
			ImportResult[] finalResults = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult[] results = tmce.TranslationProvider.AddTranslationUnits(tus, settings);
					if (finalResults == null)
					{
						finalResults = results;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResults;
		}

		public virtual ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
		{
			ImportResult[] finalResults = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult[] results = tmce.TranslationProvider.AddOrUpdateTranslationUnits(tus, previousTranslationHashes, settings);
					if (finalResults == null)
					{
						finalResults = results;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResults;
		}



		/// <summary>
		/// Adds the translation units with the passed in settings to the TM.
		/// Derived classes can override this as needed and should call base to continue
		/// the cascade.
		/// </summary>
		/// <param name="tus">The TranslationUnits to add.</param>
		/// <param name="settings">The ImportSettings used for this operation.</param>
		/// <param name="mask">Allows searches to be skipped from the input array, i.e. if the mask
		/// element corresponding to the search is set to false, the search isn't performed</param>
		/// <returns>An array of ImportResult containing the status of this operation.</returns>
		public virtual ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] tus, ImportSettings settings, bool[] mask)
		{
			ImportResult[] finalResults = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult[] results = tmce.TranslationProvider.AddTranslationUnitsMasked(tus, settings, mask);
					if (finalResults == null)
					{
						finalResults = results;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResults;
		}

		public virtual ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			ImportResult[] finalResults = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult[] results = tmce.TranslationProvider.AddOrUpdateTranslationUnitsMasked(tus, previousTranslationHashes, settings, mask);
					if (finalResults == null)
					{
						finalResults = results;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResults;
		}


		/// <summary>
		/// Updates the translation unit with the passed in settings in the TM.
		/// Derived classes can override this as needed and should call base to continue
		/// the cascade.
		/// </summary>
		/// <param name="tu">The TranslationUnit to Update.</param>
		/// <returns>A ImportResult containing the status of this operation.</returns>
		public virtual ImportResult  UpdateTranslationUnit(TranslationUnit tu)
		{
			ImportResult finalResult = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult result = tmce.TranslationProvider.UpdateTranslationUnit(tu);
					if (finalResult == null)
					{
						finalResult = result;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResult;
		}

		/// <summary>
		/// Updates the translation units in the TM.
		/// Derived classes can override this as needed and should call base to continue
		/// the cascade.
		/// </summary>
		/// <param name="tus">The TranslationUnits to Update.</param>
		/// <returns>An array of ImportResult containing the status of this operation.</returns>
		public virtual ImportResult[] UpdateTranslationUnits(TranslationUnit[] tus)
		{
			ImportResult[] finalResults = null;

			if (_Cascade != null && _Cascade.Count > 0)
			{
				foreach (T tmce in _Cascade)
				{
					if (tmce.TranslationProvider == null || !ShouldUse(tmce) || !tmce.TranslationProvider.SupportsUpdate || !tmce.Update)
					{
						continue;
					}

					ImportResult[] results = tmce.TranslationProvider.UpdateTranslationUnits(tus);
					if (finalResults == null)
					{
						finalResults = results;
					}
					if (_UpdateMode == CascadeUpdateMode.UpdateFirst)
					{
						break;
					}
				}
			}
			return finalResults;
		}

		/// <summary>
		/// Returns an enumerator over the cascade.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public System.Collections.Generic.IEnumerator<T> GetEnumerator()
		{
			return _Cascade.GetEnumerator();
		}
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _Cascade.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Raised when the cascade has changed.
		/// </summary>
		public event EventHandler CascadeChanged;

		/// <summary>
		/// Called when an entry has been added to the cascade to allow derived classes
		/// to have customized handling.
		/// </summary>
		protected virtual void OnTranslationProviderCascadeEntryAdded(T entry)
		{
			// Each added entry's property changes are forwarded as CascadeChanged; the matching
			// removal hook must unsubscribe or removed entries would keep raising events.
			entry.PropertyChanged += entry_PropertyChanged;
		}
		
		protected virtual void OnTranslationProviderCascadeEntryRemoved(T entry)
		{
			entry.PropertyChanged -= entry_PropertyChanged;
		}

		void entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			_RecomputeFlagsRequired = true;
			OnCascadeChanged();
		}

		private void OnCascadeChanged()
		{
			// The handler is read twice, so a subscriber removed on another thread between the
			// check and the call can cause a null reference.
			if (CascadeChanged != null)
			{
				CascadeChanged(this, EventArgs.Empty);
			}
		}
	}
}
