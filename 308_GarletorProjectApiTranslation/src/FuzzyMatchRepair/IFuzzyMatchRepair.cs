using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;
using System;
using System.Collections.Generic;
using System.Globalization;

using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.Terminology;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.Translation.FuzzyMatchRepair
{
    /// <summary>
    /// <para>
    /// A fuzzy match repair plug-in interface for MideLix. A repair plug-in implements this
    /// interface in order to repair results in a MideLix Translation Memory.
    /// </para>
    /// <para>
    /// The plug-in must be declared in its plug-in manifest, by specifying the namespaces of
    /// its implementing classes, using the Garletor.ProjectApi.FuzzyMatchRepair.Type extension.
    /// </para>
    /// </summary>

    public interface IFuzzyMatchRepair
    {
        /// <summary>
        /// Repair the fuzzy matches in a Translation Memory result set.
        /// Note: The results are meant to be processed in place. Clients may check if the references are the same after calling the method.
        /// </summary>
        /// <param name="searchResults">A result set containing segment match searches and subsegment matches of segment searches.</param>
        void RepairResults(SegmentAndSubsegmentSearchResultsMerged searchResults);

        /// <summary>
        /// All terminology matching data required by the FM repair plug-in from the host.
        /// It is populated only when calling <see cref="RepairResults"/>.
        /// </summary>
        /// 
        /// <return>
        /// A <see cref="MatchRepairData"/> instance with all terminology matching data
        /// global to the current document item. Typically this includes the full TM and TB search results, term recognition results,
        /// etc.
        /// 
        /// Other repair settings, such as the {@link FuzzyMatchRepairSettings} object can be retrieved.
        /// </return>
        IMatchRepairData MatchRepairData { get; }

    }

    /// <summary>
    /// Callback for matches repair
    /// </summary>
    public interface IFuzzyMatchRepairSegmentFilter
    {
        /// <summary>
        /// If implemented it defines the subset of fuzzy matches that will be repaired, reducing the time needed for the repair process. 
        /// For example, the not filtered search results for auto-propagated segments, which are exact matches, should not be repaired.
        /// Note: In general, clients should not call this method before repairing.
        /// </summary>
        /// <param name="searchResults">The filtered search results to be repaired </param>
        /// <returns></returns>
        List<SearchResult> FilterSearchResults(SegmentAndSubsegmentSearchResultsMerged searchResults);
    }
    /// <summary>
    /// All terminology matching data required by the FM repair plug-in from the host.
    /// It is populated only when calling <see cref="IFuzzyMatchRepair.RepairResults(SegmentAndSubsegmentSearchResultsMerged)"/>.
    /// </summary>
    public interface IMatchRepairData
    {
        /// <summary>
        /// The settings governing the repair of fuzzy matches.
        /// </summary>
        /// 
        /// <see cref="FuzzyMatchRepairSettings"/>
        FuzzyMatchRepairSettings FuzzyMatchRepairSettings { get; }

        /// <summary>
        /// True if only the first fuzzy match should be repaired. Default value is False.
        /// </summary>
        bool RepairFirstFuzzyMatchOnly { get; }


        /// <summary>
        /// The source language.
        /// </summary>
        CultureInfo SourceLanguage { get; }

        /// <summary>
        /// The target language.
        /// </summary>
        CultureInfo TargetLanguage { get; }

        /// <summary>
        /// For repairced segments - recreating a new segment
        /// </summary>
        /// <see cref="IDocumentItemFactory"/>
        IDocumentItemFactory ItemFactory { get; set; }

        /// <summary>
        /// An instance of a <c>ITranslationProvider</c> 
        /// for the required translation providers 
        /// (source language, target language and file type) 
        /// </summary>
        ITranslationProvider TranslationProvider { get; }


        /// <summary>
        /// This is the termbase whose recognized source terms are listed in TermRecognitionHits;
        /// the plug-in can only read it.
        /// </summary>
        ITermbaseProvider TermbaseProvider { get; }



        /// <summary>
        /// Recognized terms of <see cref="TermbaseProvider"/> in the source segment.
        /// </summary>
        IList<TermRecognitionHitInfo> TermRecognitionHits { get; }


        /// <summary>
        /// Non-Critical, but helpful information about failures during repair. Typically
        /// these are composed of localized, user-friendly error messages once the repair plugins
        /// catch exceptions and provide them to the host.
        /// </summary>
        List<Exception> Exceptions { get; }

        /// <summary>
        /// Source <see cref="Tokenizer"/>
        /// </summary>
        Tokenizer SourceTokenizer { get; }

        /// <summary>
        /// Target <see cref="Tokenizer"/>
        /// </summary>
        Tokenizer TargetTokenizer { get; }

        /// <summary>
        /// Additional information about the auxiliary search  required by the FM repair plug-in from the host.
        /// Note: It is populated only if the "NeedsAuxiliarySearch" flag is set to true.
        /// </summary>
        AuxiliarySearchResults AuxiliarySearchResults { get; }
    }
}
