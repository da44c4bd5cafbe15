using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.ViewModel
{
	/// <summary>
	/// Interface for a Termbase Viewer's ViewModel object which hosts the state of one or more terminology providers
	/// and exposes methods to facilitate communication between the WPF global user control and its host form.
	/// </summary>
	interface ITermbasesViewModel
	{
		/// <summary>
		/// quickAdd says whether the term is added without further editing.
		/// </summary>
		void AddTerm(ITermbaseProvider termbaseProvider, string source, string target, bool quickAdd);

		/// <summary>
		/// Moves the viewer to the given term hit.
		/// </summary>
		void JumpToTerm(TermHit term);

		/// <summary>
		/// Event handler for cancelling a pending external term submission in the terminology view.
		/// </summary>
		void CancelTerm();

		/// <summary>
		/// Reloads project terms and all Termbases configured in the project.
		/// </summary>
		/// <param name="forceReload">True if termbases should reload regardless of SDLTB index change tracking</param>
		void ReloadTermbases(bool forceReload = false);
		
		/// <summary>
		/// Event handler for committing a pending external term submission from the host dialog.
		/// </summary>
		void SaveTerm();
	}
}
