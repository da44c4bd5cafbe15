/*
 * Keeps the concordance search results for one editor translation provider as a list with the
 * newest first. The list is read through a count, an indexer and enumeration, and clearing it
 * raises SearchHistoryCleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	internal class ConcordanceSearchHistory : IConcordanceSearchHistory
	{
		private readonly List<IConcordanceSearchResults> _history;

		public ConcordanceSearchHistory(IEditorTranslationProvider translationProvider)
		{
			TranslationProvider = translationProvider;
			_history = new List<IConcordanceSearchResults>();
		}

		public event EventHandler SearchHistoryCleared;

		public IEditorTranslationProvider TranslationProvider { get; }

		public void Clear()
		{
			_history.Clear();
			// The event is raised after the list is emptied, so handlers see Count as 0.
			OnSearchHistoryCleared();
		}

		public int Count => _history.Count;

		public IConcordanceSearchResults this[int index] => _history[index];

		public IEnumerator<IConcordanceSearchResults> GetEnumerator()
		{
			return _history.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _history.GetEnumerator();
		}

		internal void InsertConcordanceSearchResults(IConcordanceSearchResults results)
		{
			// Inserting at index 0 puts the most recent search first, so this[0] returns the last
			// inserted results.
			_history.Insert(0, results);
		}

		private void OnSearchHistoryCleared()
		{
			SearchHistoryCleared?.Invoke(this, EventArgs.Empty);
		}
	}
}
