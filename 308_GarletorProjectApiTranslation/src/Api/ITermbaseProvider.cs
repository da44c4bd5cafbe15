using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Translation.Terminology;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.ProjectApi.Translation.Api
{
    /// <summary>
    /// The terminology of a document: the termbases of its project, the one terms are added to, the indexes its
    /// searches use and the term selected in the term windows.
    /// </summary>
    public interface ITermbaseProvider : IDisposable
    {
        /// <summary>
        /// The termbases were opened.
        /// </summary>
        event EventHandler TermbasesChanged;

        /// <summary>
        /// Term recognition of the active segment was asked for (<see cref="RunTermRecognition"/>).
        /// </summary>
        event EventHandler TermRecognitionRequested;

        /// <summary>
        /// A recognition of the active segment's terms finished, or its hits were emptied: <see cref="TermRecognitionHits"/> holds them.
        /// </summary>
        event EventHandler TermRecognitionHitsChanged;

        /// <summary>
        /// True once a termbase is open, so that searches can be made.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// The termbase terms are added to and exact searches look in.
        /// </summary>
        ITerminologyProvider ActiveTermbase { get; }

        /// <summary>
        /// The name of the active termbase's index of the source language.
        /// </summary>
        string SourceIndex { get; }

        /// <summary>
        /// The name of the active termbase's index of the target language.
        /// </summary>
        string TargetIndex { get; }

        /// <summary>
        /// The term selected in the term windows or the termbase viewer.
        /// </summary>
        TermHit SelectedTerm { get; set; }

        /// <summary>
        /// The terms recognised in the active segment's source by the last recognition, in the order found, each with
        /// its range in the segment (none before a recognition).
        /// </summary>
        IList<TermRecognitionHitInfo> TermRecognitionHits { get; }

        /// <summary>
        /// A search over the termbases (each with its source and target index).
        /// </summary>
        ITerminologySearch GetTermLookup();

        /// <summary>
        /// Recognises the active segment's terms again (<paramref name="force"/>: even if its text has not changed).
        /// </summary>
        void RunTermRecognition(bool force);
    }
}
