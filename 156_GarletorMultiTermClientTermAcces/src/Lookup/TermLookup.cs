using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.TermRecognition.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.TMO;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Utilities;

namespace Garletor.MultiTerm.Client.TermAccess.Lookup
{
	/// <summary>
	/// Wraps a MultiSearch session and keeps its settings here so they can be reapplied before each
	/// new lookup. Paging state lives inside the MultiSearch object.
	/// </summary>
	public class TermLookup
	{
		MultiSearch _MultiSearch;
		ITermbaseConnector _Connector;
		tSearchMode _SearchMode;
		tSearchOrder _SearchOrder;
		string _Source;
		string _Target;
		int _MaxHits = 50;
		bool _TargetRequired;
		bool _MatchIndexes = true;

		#region Constructors
		public TermLookup()
		{
		}

		/// <summary>
		/// Copies settings only. Assigning Connector through the property creates a fresh
		/// MultiSearch, so the copy never shares paging state with the original.
		/// </summary>
		public TermLookup(TermLookup termLookup)
		{
			Connector = termLookup.Connector;
			_SearchMode = termLookup.SearchMode;
			_SearchOrder = termLookup.SearchOrder;
			_Source = termLookup.Source;
			_Target = termLookup.Target;
			_MaxHits = termLookup.MaxHits;
			_TargetRequired = termLookup.TargetRequired;
			_MatchIndexes = termLookup.MatchIndexes;
            ShowFilteredTerms = termLookup.ShowFilteredTerms;
		}
		#endregion

		internal MultiSearch MultiSearch
		{
			get { return _MultiSearch; }
		}

		#region Properties
		public ITermbaseConnector Connector
		{
			get { return _Connector; }
			// Every assignment replaces the MultiSearch instance and discards any search in
			// progress. If the engine cannot be created, _MultiSearch stays as it was (null on a
			// new object) and lookups return empty lists.
			set
			{
				_Connector = value;

				try
				{
					_MultiSearch = new Application().MultiSearch;
				}
				catch (System.IO.FileNotFoundException)
				{
					ShowMultiSearchError();
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					// 0x80040154 means the search engine's COM class is not registered. It is
					// treated like a missing file; any other COM failure propagates.
					if (ex.ErrorCode == -2147221164) //Class not registered - Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG)
					{
						ShowMultiSearchError();
					}
					else
					{
						throw;
					}
				}
			}
		}

		private static void ShowMultiSearchError()
		{
			string message = ResourceLibrary.GetString("Search_Error_Has_Occured");
			Desktop.Platform.Services.GlobalServices.MessageService.ShowError(message);
		}

		public tSearchMode SearchMode
		{
			get { return _SearchMode; }
			set { _SearchMode = value; }
		}

		public tSearchOrder SearchOrder
		{
			get { return _SearchOrder; }
			set { _SearchOrder = value; }
		}

		public string Source
		{
			get { return _Source; }
			set { _Source = value; }
		}

		public string Target
		{
			get { return _Target; }
			set { _Target = value; }
		}

		public int MaxHits
		{
			get { return _MaxHits; }
			set { _MaxHits = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to return hits for terms where the filter
		/// does not match.
		/// </summary>
		/// <value>
		///   <c>true</c> if the filter should be ignored when performing lookups; otherwise, <c>false</c>.
		/// </value>
		public bool ShowFilteredTerms
		{
			get;
			set;
		}

		public bool TargetRequired
		{
			get { return _TargetRequired; }
			set { _TargetRequired = value; }
		}

		public bool MatchIndexes
		{
			get {
				return _MatchIndexes;
			}
			set {
				_MatchIndexes = value;
			}
		}
		#endregion

		#region Lookup
		public List<ITermHit> Lookup(string pattern)
		{
			return Lookup(pattern, null);
		}

		/// <summary>
		/// Returns an empty list rather than throwing when the search engine could not be created.
		/// A null termbaseInfo searches every search-enabled termbase of the connector.
		/// </summary>
		public List<ITermHit> Lookup(string pattern, ITermbaseInfo termbaseInfo)
		{
			if (_MultiSearch == null)
			{
				return new List<ITermHit>();
			}

			InitialiseMultiSearch(termbaseInfo);

			// Read after InitialiseMultiSearch so it reflects the mode just applied.
			if (_MultiSearch.FuzzySearch)
			{
				//Remove any leading '*'s from the pattern.  Otherwise MultiSearch will not find any terms.
				while (!string.IsNullOrEmpty(pattern) && pattern[0] == '*')
				{
					pattern = pattern.Substring(1);
				}
			}

			_MultiSearch.SearchExpression = pattern;
			return LookupNext();
		}

		public void InitialiseMultiSearch()
		{
			InitialiseMultiSearch(null);
		}

		internal void InitialiseMultiSearch(ITermbaseInfo termbaseInfo)
		{
			//Set the search mode
			switch (_SearchMode)
			{
				// The selected flag is set and the other is cleared; a normal search clears both.
				case tSearchMode.FuzzySearch:
					_MultiSearch.FullTextSearch = false;
					_MultiSearch.FuzzySearch = true;
					break;
				case tSearchMode.FullTextSearch:
					_MultiSearch.FuzzySearch = false;
					_MultiSearch.FullTextSearch = true;
					break;
				default:
					_MultiSearch.FuzzySearch = false;
					_MultiSearch.FullTextSearch = false;
					break;
			}

			//Set the search order
			switch (_SearchOrder)
			{
				case tSearchOrder.AlphabeticOrder:
					_MultiSearch.SearchType = MtSearchType.mtSearchAlpha;
					break;
				case tSearchOrder.TermidOrder:
					_MultiSearch.SearchType = MtSearchType.mtSearchTermId;
					break;
				case tSearchOrder.IndexOrder:
					_MultiSearch.SearchType = MtSearchType.mtSearchIndex;
					break;
				default:
					break;
			}

			_MultiSearch.TargetRequired = _TargetRequired;
			_MultiSearch.MaximumHits = _MaxHits;
			// Matching indexes turns index guessing off; otherwise the engine guesses across all
			// indexes.
			_MultiSearch.GuessIndex = _MatchIndexes ? MtIndexGuessing.mtGuessOff : MtIndexGuessing.mtGuessOverall;
			_MultiSearch.IgnoreFilter = ShowFilteredTerms;
			// Clearing first keeps termbases from a previous lookup out of this one.
			_MultiSearch.ClearSearchTermbases();

			if (termbaseInfo == null)
			{
				//Add the current termbase first (i.e. the termbase that the term was selected from)
				int index = -1;
				// Only the first active termbase is added here, so it comes first in the search.
				// It is added even if it is not search-enabled.
				for (int i = 0; i < _Connector.Termbases.Count; i++)
				{
					ITermbaseInfo tb = _Connector.Termbases[i];
					if (tb.Active)
					{
						index = i;
						// Assumes GetRawTermbases() has the same order and count as Termbases,
						// since the same index is used for both.
						_MultiSearch.AddSearchTermbase((Termbase)_Connector.GetRawTermbases()[i], _Source, _Target);
						break;
					}
				}

				//Add other termbases
				int i2 = 0;
				foreach (ITermbase term in _Connector.GetRawTermbases())
				{
					// Skips the termbase already added above; index -1 skips none.
					if (i2++ != index)
					{
						if (TermbaseIsSearchEnabled(term))
						{
							try
							{
								_MultiSearch.AddSearchTermbase((Termbase)term, _Source, _Target);
							}
							catch
							{
								//catch in case the language set is incompatible with termbase or specified languages 
								//do a backup search without language specified
								try
								{
									// Retries without a target language. If that also fails, the
									// termbase is left out silently.
									_MultiSearch.AddSearchTermbase((Termbase)term, _Source, null);
								}
								catch
								{ }
							}
						}
					}
				}
			}
			else //Lookup a specific termbase
			{
				_MultiSearch.AddSearchTermbase((Termbase)termbaseInfo.Termbase, _Source, _Target);
			}
		}

		public ITermHit[] LookupAsArray(string pattern)
		{
			return Lookup(pattern).ToArray();
		}

		/// <summary>
		/// Continues the search set up by Lookup. Calling it before Lookup, or after the engine
		/// failed to load, dereferences a null _MultiSearch.
		/// </summary>
		public List<ITermHit> LookupNext()
		{
			_MultiSearch.Direction = MtSearchDirection.mtSearchForwards;
			return DoLookup();
		}

		public ITermHit[] LookupNextAsArray()
		{
			return LookupNext().ToArray();
		}

		public List<ITermHit> LookupPrevious()
		{
			_MultiSearch.Direction = MtSearchDirection.mtSearchBackwards;
			return DoLookup();
		}

		public ITermHit[] LookupPreviousAsArray()
		{
			return LookupPrevious().ToArray();
		}

		private List<ITermHit> DoLookup()
		{
			List<ITermHit> results = new List<ITermHit>();

			//Check for any termbases that are unavailable
			foreach (ITermbaseInfo termbase in _Connector.Termbases)
			{
				// One unreachable termbase, even one not being searched, aborts the whole lookup
				// with an empty list.
				if (!TermbaseUtilities.CheckTermbaseConnection(termbase, true))
				{
					return results;
				}
			}

			//Search MultiSearch for searchable terms.

			IHitTerms hits = _MultiSearch.Execute();

			foreach (IHitTerm hit in hits)
			{
				ITermbaseInfo termbase = _Connector.GetTermbase(hit.Termbase);

				// Assumes every hit's termbase name resolves through the connector; a null result
				// would fail on termbase.Filter.
				IFilteredHitTerm filteredTerm = new FilteredHitTerm(hit, termbase, termbase.Filter);

				//Only return results that match the termbase's filter?
				if (ShowFilteredTerms)
				{
					results.Add(TermHit.FromFilteredHitTerm(filteredTerm));
				}
				else
				{
					//Filtering is enabled so this should not return any unmatched results
					if (filteredTerm.MatchesFilter)
					{
						results.Add(TermHit.FromFilteredHitTerm(filteredTerm));
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Raw termbases are matched to their info by locality, name and path. Unmatched termbases
		/// are not searched.
		/// </summary>
		public bool TermbaseIsSearchEnabled(ITermbase rawTermbase)
		{
			//Compare termbase paths to see if the termbases are equal
			foreach (ITermbaseInfo tb in _Connector.Termbases)
			{
				if (tb.Local == rawTermbase._IsLocal &&
					tb.Name == rawTermbase.Name &&
					EqualPaths(tb.Path, rawTermbase._Path))
				{
					//Returns whether the specified termbase will be included when searching for terms
					return tb.SearchEnabled;
				}
			}

			return false;
		}

		bool EqualPaths(string path0, string path1)
		{
			// Null and empty paths count as equal; otherwise the comparison is exact and
			// case-sensitive.
			return (string.IsNullOrEmpty(path0) && string.IsNullOrEmpty(path1)) || object.Equals(path0, path1);
		}
		#endregion
	}
}
