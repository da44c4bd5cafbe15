using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Events;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults
{
	/// <summary>
	/// Provides interactions with the Multi-Term Recognition Results view.
	/// </summary>
	public class TermRecognitionResultsController : ITermRecognitionResultsController
	{
		#region  Private fields
        /// <summary>
        /// Resolved once in the constructor; every later publish reuses this aggregator.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorService _editorService;
        private ITranslatableDocument _document;
        #endregion

        #region Constructors
        /// <summary>
        /// Subscribes to document changes before syncing, so a switch after construction is still
        /// seen.
        /// </summary>
        internal TermRecognitionResultsController(IEditorService editorService)
		{
            _eventAggregator = StudioPluginManager.Resolve<IEventAggregator>();
            _editorService = editorService;
            _editorService.ActiveDocumentChanged += OnActiveDocumentChanged;

            // Syncs with the document already open at construction, since the change event only
            // reports later switches.
            OnActiveDocumentChanged(_editorService.ActiveDocument);
		}
		#endregion

		#region  Events

		/// <summary>
		/// Raised after term recognition has completed for the current document.
		/// </summary>
		public event EventHandler TermRecognitionCompleted;

		#endregion

		#region  Public methods

		/// <summary>
		/// Displays the Multi-Term Recognition Results view.If the view is already visible, the view is activated.
		/// </summary>
		public void ShowTermRecognitionResultsWindow()
		{
           ApiUsageTracker.TrackEvent($"{nameof(TermRecognitionResultsController)}.{nameof(ShowTermRecognitionResultsWindow)}", typeof(TermRecognitionResultsController).FullName);
            _eventAggregator.Publish(new EditorShowViewPartEvent("EditorView.MultiTermRecognitionViewPart"));
		}

		/// <summary>
		/// Get the TermRecognitionResult for the loaded document. If there are no results, an empty list is returned.
		/// </summary>
		public List<TermRecognitionResult> GetTermRecognitionResults()
		{
            // The tracked name differs from the method name, so usage for this call is reported
            // under "ToTermRecognitionResults".
            ApiUsageTracker.TrackEvent("TermRecognitionResultsController.ToTermRecognitionResults", typeof(TermRecognitionResultsController).FullName);

            // Starts empty so callers get an empty list, never null, when no document or termbase
            // provider is present.
            var results = new List<TermRecognitionResult>();
			var hits = GetTermRecognitionHits();
			if (hits != null)
            {
				// Each internal hit is wrapped in public adapters; Entry is converted with
				// ToPublicEntry, and the remaining fields are copied as they stand.
				results = hits.Select(term => new TermRecognitionResult
				{
					Termbase = new Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic.TerminologyProviderAdapter(term.Hit.Termbase),
					SourceIndex = new Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic.LanguageAdapter(term.Hit.SourceIndex),
					TargetIndex = new Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic.LanguageAdapter(term.Hit.TargetIndex),
					Id = term.Hit.Id,
					Text = term.Hit.Text,
					Score = term.Hit.Score,
					Entry = term.Hit.Entry.ToPublicEntry(),
					MatchesFilter = term.Hit.MatchesFilter
				}).ToList();
            }

            return results;
		}

        /// <summary>
        /// Returns whether there are any term recognition results
        /// </summary>
        public bool HasTermRecognitionResults()
        {
            ApiUsageTracker.TrackEvent($"{nameof(TermRecognitionResultsController)}.{nameof(HasTermRecognitionResults)}", typeof(TermRecognitionResultsController).FullName);

            var results = GetTermRecognitionHits();
            // A null hit list (no document or no provider) and an empty one both count as no
            // results.
            return results != null && results.Any();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns null when there is no translatable document or it has no termbase provider.
        /// </summary>
        private IList<Garletor.ProjectApi.Translation.Terminology.TermRecognitionHitInfo> GetTermRecognitionHits()
        {
            return _document?.TermbaseProvider?.TermRecognitionHits;
        }

        /// <summary>
        /// Moves the hits-changed subscription from the previous document's provider to the new
        /// one, so only the active document raises TermRecognitionCompleted.
        /// </summary>
        private void OnActiveDocumentChanged(IDocument document)
        {
            // remove the event handler from the old terminology provider
            if (_document?.TermbaseProvider != null)
            {
                // Unsubscribed first so a provider from an earlier document cannot keep raising
                // completion events.
                _document.TermbaseProvider.TermRecognitionHitsChanged -= TermRecognitionComplete;
            }

            // set the new document
            if (document is ITranslatableDocument tDoc)
            {
                // A document that is not translatable leaves _document unchanged, so the previous
                // document stays in use.
                _document = tDoc;

                // ...and add the event handler to the new terminology provider
                if (_document.TermbaseProvider != null)
                {
                    _document.TermbaseProvider.TermRecognitionHitsChanged += TermRecognitionComplete;
                }
            }
        }
        /// <summary>
        /// Re-raises the provider's change as this controller's event, with this controller as
        /// sender and empty args.
        /// </summary>
        private void TermRecognitionComplete(object sender, EventArgs e)
        {
            TermRecognitionCompleted?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
