/*
 * Enables actions only when the active segment is unlocked and the editor shows a lookup result or
 * a fragment match. It listens to CurrentSearchResultChanged on the translation memory window and
 * the subsegment matches window, re-attaching on every active document change, and each event
 * calls UpdateValue so GetValue runs again. GetValue also sets HasLookupResults and
 * HasFragmentMatchResults, so those properties reflect the most recent evaluation.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions
{
    internal class ActiveSegmentHasTmResultsCondition : ActiveSegmentNotLockedCondition, IActiveSegmentHasTmResultsCondition
    {
        /// <summary>
        /// These hold the windows currently subscribed to, so their handlers can be removed before
        /// the next document's windows are attached.
        /// </summary>
        private ITranslationMemoryWindow _tmWindow;
        private ISubsegmentMatchesWindow _fragmentMatchesWindow;
        private readonly Desktop.Platform.IStudioWindow _studioWindow;

        public ActiveSegmentHasTmResultsCondition(IEditorService editorService, Desktop.Platform.IStudioWindow studioWindow)
            : base(editorService)
        {
            _studioWindow = studioWindow;
        }

        // True if there are search results in the Lookup results.
        public bool HasLookupResults { get; private set; }

        // True if there are search results in both the Lookup results and the Fragment Matches window.
        public bool HasFragmentMatchResults { get; private set; }

        private void TranslationMemoryWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void SubsegmentMatchesWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

		protected override void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument, ITranslatableDocument newActiveDocument)
		{
			base.OnActiveDocumentChanged(oldActiveDocument, newActiveDocument);
			// Detaching first means a window that stays the same across documents ends up with one
			// subscription, not two.
			if (_tmWindow != null)
			{
				_tmWindow.CurrentSearchResultChanged -= TranslationMemoryWindow_CurrentSearchResultChanged;
			}
			if (_fragmentMatchesWindow != null)
			{
				_fragmentMatchesWindow.CurrentSearchResultChanged -= SubsegmentMatchesWindow_CurrentSearchResultChanged;
			}
			_tmWindow = EditorService.TranslationMemoryWindow;

			// Runs before SubsegmentMatchesWindow is read so the subsegment matches view part gets
			// initialized first; once _fragmentMatchesWindow holds a window, later calls return
			// immediately.
			InitializeFragmentMatchesWindow();
			_fragmentMatchesWindow = EditorService.SubsegmentMatchesWindow;
			
			if (_tmWindow != null)
			{
				_tmWindow.CurrentSearchResultChanged += TranslationMemoryWindow_CurrentSearchResultChanged;
			}
			if (_fragmentMatchesWindow != null)
			{
				_fragmentMatchesWindow.CurrentSearchResultChanged += SubsegmentMatchesWindow_CurrentSearchResultChanged;
			}
		}

		void InitializeFragmentMatchesWindow()
		{
			if (_fragmentMatchesWindow != null)
			{
				return;
			}

            var editorView = _studioWindow.Views["EditorView"] as IEditorView;
            const string subsegmentMatchesViewPartId = "EditorView.SubsegmentMatchesViewPart";
			var subsegmentMatchesViewPart = editorView.ViewParts[subsegmentMatchesViewPartId];

			// Initialization happens only when the view part exists and reports Available; a null
			// or unavailable part is left alone.
			if (subsegmentMatchesViewPart?.Available == true)
			{
				editorView.InitializeViewPart(subsegmentMatchesViewPart);
			}
		}

		/// <summary>
		/// Get the value of the condition.  The condition is true when there are search results in the Lookup pane.
		/// </summary>
		protected override bool GetValue()
		{
			HasLookupResults = EditorService.TranslationMemoryWindow?.CurrentSearchResult != null;
            HasFragmentMatchResults = EditorService.TranslationMemoryWindow?.EditorTranslationResults != null 
				&& EditorService.SubsegmentMatchesWindow?.CurrentSearchResult != null;

            // An unlocked segment with no lookup result but a fragment match still gives true; a
            // locked segment gives false whatever the results.
            return base.GetValue() && (HasLookupResults || HasFragmentMatchResults);
        }
    }
}
