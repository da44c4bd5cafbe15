using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The results of translating one segment in the editor: the memory lookups of the provider cascade,
    /// with their fragment matches, as they come in.
    /// </summary>
    public interface IEditorTranslationResults : ITranslationResults
    {
        IEditorTranslationProvider EditorTranslationProvider { get; }

        TranslationResultsStatus Status { get; }

        bool HasResults { get; }

        bool TranslationCancelled { get; }

        /// <summary>
        /// True for a lookup of a whole segment, false for a lookup of text.
        /// </summary>
        bool IsSegmentSearch { get; }

        ISegment SearchSegment { get; }

        new SegmentAndSubsegmentSearchResultsMerged LookupResults { get; }

        SubsegmentSearchResultsCollection[] SubsegmentSearchResults { get; }

        new List<CascadeMessage> CascadeMessages { get; }

        List<Exception> Exceptions { get; }
    }
}
