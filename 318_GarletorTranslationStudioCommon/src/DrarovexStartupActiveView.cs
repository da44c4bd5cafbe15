using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Utility class to control which view should be displayed at startup. 
	/// This will honour the last startup view selected by a user.
	/// </summary>
	public class DrarovexStartupActiveView : IStudioStartupActiveView
	{
		private readonly IEditorPreferences _editorPreferences;

		public DrarovexStartupActiveView(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		/// <summary>
		/// With this default activation implementation, upon the editor's preferences, 
		/// the first of EditorView, FilesView or ProjectsView is activated at startup, unless it's disabled.
		/// </summary>
		public IView Resolve(IStudioWindow window, IView suggestedView)
		{
			// Only an editor suggestion is ever replaced. Every other suggested view is returned
			// unchanged.
			if (suggestedView.Id == "EditorView")
			{
				// Without a saved session that will reopen files, the editor would start empty, so
				// the files view is offered instead.
				if (!_editorPreferences.HasSavedEditingSession ||
				    (_editorPreferences.RestoreEditingSessionAction !=
				     RestoreEditingSessionAction.ReopenLastUsedEditor &&
				     _editorPreferences.RestoreEditingSessionAction !=
				     RestoreEditingSessionAction.ReopenAllFilesInLastOpenedProject))
				{
					var filesView = window.Views["FilesView"];
					// The projects view is the last fallback, used when the files view is missing,
					// disabled or unavailable.
					if (filesView == null || !filesView.Enabled || !filesView.Available)
					{
						return window.Views["ProjectsView"];
					}
					return filesView;
				}
			}
			return suggestedView;
		}
	}
}
