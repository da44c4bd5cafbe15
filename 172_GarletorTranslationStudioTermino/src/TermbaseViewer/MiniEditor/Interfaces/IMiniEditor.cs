/*
 * Contract for a term editor bound to an active termbase. Callers supply a termbase and term hit
 * through SetItems or JumpToTerm, and begin new terms with AddTerm or AddAndEditTerm. They then
 * end the edit with SaveTerm or CancelTerm. TermSaved and TermSelected report back to listeners,
 * while Layout, InputModel and ShowInputModel control how entries are shown.
 */
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Base;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.MiniEditor.Interfaces
{
	public interface IMiniEditor
	{
		event TermSavedHandler TermSaved;
		event TermSelectedHandler TermSelected;

		void Activate();
		bool Deactivate();

		TermbaseInfo ActiveTermbase { get; }
		ILayoutDefinition Layout { get; set; }
		IInputModelDefinition InputModel { get; set; }
		bool ShowInputModel { get; set; }
		void Refresh();

		void SetItems(TermbaseInfo activeTermbase, TermHit activeTerm);
		void JumpToTerm(TermHit activeTerm);
		void AddTerm(TermbaseInfo activeTermbase, string source, string target);
		void SaveTerm();
		void CancelTerm();
		bool IsEditing();
		void AddAndEditTerm(TermbaseInfo activeTermbase, TermHit term, string newSource, string newTarget);
	}
}
