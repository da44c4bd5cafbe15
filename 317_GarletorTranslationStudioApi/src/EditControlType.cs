namespace Garletor.TranslationStudio.Api
{
	/// <summary>
	/// Identifies which edit control a font size setting applies to.
	/// </summary>
	public enum EditControlType
	{
		StandardSource = 0,
		StandardTarget,
		TMResultsSource,
		TMResultsTarget,
		TMSearchSource,
		TMSearchTarget,
		TMMaintenanceSource,
		TMMaintenanceTarget,
		// The editor's source and target edit controls as the editor's font size actions and the file preview
		// name them; without sizes of their own they take the editor's display settings, as StandardSource and
		// StandardTarget do.
		Source,
		Target,
		// The AI assistant's translations; without sizes of their own they take the translation results' display
		// settings.
		TranslationSourceTarget,
		// The names the translation memory manager's maintenance settings page gives the maintenance view's cells
		// and the translation results' edit controls.
		TranslationMemoryManagerSourceCell = TMMaintenanceSource,
		TranslationMemoryManagerTargetCell = TMMaintenanceTarget,
		TranslationResultsSource = TMResultsSource,
		TranslationResultsTarget = TMResultsTarget,
		// The maintenance grid's cells as the editor-based grid names them.
		ProjectsTMSource = TMMaintenanceSource,
		ProjectsTMTarget = TMMaintenanceTarget,
		// The translation memory window's and the concordance search's grids.
		TranslationMemorySource = TMResultsSource,
		TranslationMemoryTarget = TMResultsTarget,
		SearchResultSource = TMSearchSource,
		SearchResultTarget = TMSearchTarget
	}
}
