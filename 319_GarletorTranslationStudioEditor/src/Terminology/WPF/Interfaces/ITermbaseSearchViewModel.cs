/*
 * Adds search text, a fuzzy flag, a search command and an event carrying both values to the
 * hit-list contract.
 */
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;

public interface ITermbaseSearchViewModel : ITermbaseHitListViewModel
{
		bool IsFuzzySearch { get; set; }
		ICommand SearchCommand { get; }
		string SearchText { get; set; }

		event EventHandler<(string SearchText, bool IsFuzzySearch)> SearchRequested;
}
