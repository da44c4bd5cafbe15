using System;
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// Provides interactions with the term recognition process.
    /// </summary>
    public interface ITermRecognitionResultsController
    {
        /// <summary>
        /// Raised after term recognition has completed for the current document.
        /// </summary>
        event EventHandler TermRecognitionCompleted;

        /// <summary>
        /// Displays the Multi-Term Recognition Results view.If the view is already visible, the view is activated.
        /// </summary>
        void ShowTermRecognitionResultsWindow();

        /// <summary>
        /// Get the TermRecognitionResult for the loaded document. If there are no results, an empty list is returned.
        /// </summary>
        List<TermRecognitionResult> GetTermRecognitionResults();

        /// <summary>
        /// Returns whether there are any term recognition results.
        /// </summary>
        bool HasTermRecognitionResults();
    }

    /// <summary>
    /// Public copy of one termbase hit; GetTermRecognitionResults fills every property from the
    /// internal hit.
    /// </summary>
    public class TermRecognitionResult
    {
        /// <summary>
        /// The termbase the term was found in.
        /// </summary>
        public ITerminologyProvider Termbase { get; set; }

        /// <summary>
        /// Index of the source language for this hit in the target lanaguage
        /// </summary>
        public ILanguage SourceIndex { get; set; }

        /// <summary>
        /// Index of the target language for this hit in the target langauge
        /// </summary>
        public ILanguage TargetIndex { get; set; }

        /// <summary>
        /// Copied unchanged from the internal hit's Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Copied unchanged from the internal hit's Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// How well the term entry matches the search.
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// The hit's entry after conversion with ToPublicEntry.
        /// </summary>
        public SearchResult Entry { get; set; }

        /// <summary>
        /// Copied unchanged from the internal hit's MatchesFilter flag.
        /// </summary>
        public bool MatchesFilter { get; set; }
    }
}
