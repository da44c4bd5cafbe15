/*
 * Declares a view model for a termbase hit list, which holds term hits both as a flat list and as
 * tree nodes. It carries commands to insert a term, open settings or view term details, plus
 * language, layout and per-provider field visibility state. Callers add results with AddHits,
 * reset with Clear, and signal selection changes through OnSelectionChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;


namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces;

public interface ITermbaseHitListViewModel
{
		string FallbackFontName { get; }
		IHitListSettings HitListSettings { get; set; }
		List<TermHit> Hits { get; }
		ICommand InsertTermCommand { get; }
		bool IsRightToLeft { get; set; }
		bool IsSearching { get; set; }
		ICommand OpenHitlistSettingsCommand { get; }
		ICommand OpenTermbaseSettingsCommand { get; }
		SearchOrder SearchOrder { get; set; }
		HitListTreeNode SelectedNode { get; set; }
		TermHit SelectedTargetTerm { get; set; }
		/// <summary>
		/// Read-only, unlike SelectedTargetTerm, so implementations derive it rather than take it
		/// from callers.
		/// </summary>
		TermHit SelectedTerm { get; }
		string SourceLanguage { get; set; }
		HitListStyleSettings StyleSettings { get; }
		string TargetLanguage { get; set; }
		string TargetLocale { get; set; }
		IList<ITerminologyProvider> Termbases { get; set; }
		ObservableCollection<HitListTreeNode> TreeNodes { get; }
		ICommand ViewTermDetailsCommand { get; }
		List<VisibleProviderFields> VisibleFieldsByProvider { get; set; }

		void AddHits(List<TermHit> newHits);
		void Clear();
		void OnSelectionChanged();
}
