/*
 * Defines the request and result contracts of the V2 namespace. A TranslationDefinitionContract
 * lists resources and nests a TranslationSettingsContract. That contract splits into analysis,
 * terminology and translation settings, and the translation settings carry filters, penalties,
 * context and sorting. On the way back, each TranslationResultContract pairs its source with a
 * list of TranslationContract proposals. Each proposal has an origin and statistics, and the
 * statistics lead down to score, edit distance and matching ranges. Except for Malus, no property
 * carries an attribute, so JSON keys follow the C# names under default settings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

/*
 * Naming convention:
 *
 * Settings:             TranslationSettingsSomeContract
 * Translation results:  TranslationResultSomeContract
 *
 */
namespace Garletor.BestMatchService.Contracts.Translation.V2
{
    /// <summary>
    /// All patterns and modes are free strings, so none are checked here. DisabledRecognizers is a
    /// single string, not a list.
    /// </summary>
    public class AutoLocalizationSettingsContract
    {
        public string LongDatePattern { get; set; }
        public string ShortDatePattern { get; set; }
        public string LongTimePattern { get; set; }
        public string UnitSeparationMode { get; set; }
        public string UnitSeparator { get; set; }
        public string ShortTimePattern { get; set; }
        public string LocalizationParametersSource { get; set; }
        public string DisabledRecognizers { get; set; }
    }
    /// <summary>
    /// Groups an overall Distance and Score with the per-step Items and the object counts on each
    /// side. ScoreContract reaches it through EditDistance.
    /// </summary>
    public class EditDistanceContract
    {
        public double Distance { get; set; }
        public List<EditDistanceItem> Items { get; set; }
        public double Score { get; set; }
        public int SourceObjectCount { get; set; }
        public int TargetObjectCount { get; set; }
    }


    /// <summary>
    /// Operation and Resolution are free strings. Source, Target and both Move values are ints, and
    /// Costs is a double per item.
    /// </summary>
    public class EditDistanceItem
    {
        public double Costs { get; set; }
        public int MoveSourceTarget { get; set; }
        public int MoveTargetSource { get; set; }
        public string Operation { get; set; }
        public string Resolution { get; set; }
        public int Source { get; set; }
        public int Target { get; set; }
    }

    /// <summary>
    /// Values is a list of strings whatever Type says, so typed values travel as text.
    /// </summary>
    public class FieldContract
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public IList<string> Values { get; set; }
    }

    /// <summary>
    /// Used as the HardFilter of the translation settings: an expression string plus a list of
    /// fields.
    /// </summary>
    public class FilterExpressionContract
    {
        public string Expression { get; set; }
        public IList<FieldContract> Fields { get; set; }
    }

    /// <summary>
    /// Shared by requests, responses and engine descriptions. Both sides are plain strings, and no
    /// format is checked here.
    /// </summary>
    public class LanguagePairContract
    {
        public string Source { get; set; }
        public string Target { get; set; }
    }

    public class PenaltyContract
    {
        /// <summary>
        /// When malus is missing from the JSON, Populate sets it to 0 on reading. When writing, the
        /// value is included even if it is 0.
        /// </summary>
        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public int Malus { get; set; }
        public string PenaltyType { get; set; }
    }

    /// <summary>
    /// An Index and a Position, each an int. SegmentRangeContract uses two of these as its ends.
    /// </summary>
    public class SegmentPositionContract
    {
        public int Index { get; set; }
        public int Position { get; set; }
    }

    public class SegmentRangeContract
    {
        public SegmentPositionContract From { get; set; }
        public SegmentPositionContract Into { get; set; }
        /// <summary>
        /// Stored apart from From and Into, so nothing here keeps it consistent with them.
        /// </summary>
        public int Length { get; set; }
    }


    /// <summary>
    /// Reached through StatisticsContract.Score. It holds BaseScore and Match as ints, beside the
    /// penalties, edit distance and concordance ranges.
    /// </summary>
    public class ScoreContract
    {
        /// <summary>
        /// Elements are AppliedPenaltyContract, not the PenaltyContract used in request settings.
        /// </summary>
        public List<AppliedPenaltyContract> AppliedPenalties { get; set; }
        public int BaseScore { get; set; }
        public EditDistanceContract EditDistance { get; set; }
        public bool IsExactMatch { get; set; }
        public bool IsStructureContextMatch { get; set; }
        public int Match { get; set; }
        public List<SegmentRangeContract> MatchingConcordanceRanges { get; set; }
        public bool MemoryTagsDeleted { get; set; }
        public int ResolvedPlaceables { get; set; }
        public bool TagMismatch { get; set; }
        public bool TargetSegmentDiffers { get; set; }
        /// <summary>
        /// A string, unlike the two boolean match flags above.
        /// </summary>
        public string TextContextMatch { get; set; }
    }

    /// <summary>
    /// FieldName and Direction are free strings, checked nowhere in this contract.
    /// </summary>
    public class SortCriteria
    {
        public string FieldName { get; set; }
        public string Direction { get; set; }
    }

    public class SortingSpecification
    {
        public List<SortCriteria> Criteria { get; set; }
    }

    /// <summary>
    /// Input counts sit beside output counts, all ints, so a JSON value beyond int range fails to
    /// deserialize.
    /// </summary>
    public class StatisticsContract
    {
        public ScoreContract Score { get; set; }
        public int OutputByteCount { get; set; }
        public int CharCount { get; set; }
        public int WordCount { get; set; }
        public int ByteCount { get; set; }
        public int OutputWordCount { get; set; }
    }

    public class TranslationContentContract
    {
        public string InputFormat { get; set; }
        /// <summary>
        /// An array, so one content object carries several texts. The translation context reuses
        /// this type for its previous and following content.
        /// </summary>
        public string[] Text { get; set; }
    }

    /// <summary>
    /// Names the system and the resource a proposal came from, each by id and by name.
    /// </summary>
    public class TranslationOriginContract
    {
        public string SystemId { get; set; }
        public string ResourceId { get; set; }
        public string ResourceName { get; set; }
        public string SystemName { get; set; }
        public string ResourceType { get; set; }
        public string Type { get; set; }
    }

    public class TranslationProposalContract
    {
        /// <summary>
        /// Format and text of a proposal, mirroring the two string members of
        /// TranslationSourceContract.
        /// </summary>
        public string Format { get; set; }
        public string Text { get; set; }
    }

    public class TranslationResultContract
    {
        public TranslationSourceContract Source { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET reads whatever JSON arrives here as an untyped token.
        /// </summary>
        public object AppliedTerminology { get; set; }
        public IList<TranslationContract> Translations { get; set; } // A list of TranslationContract.
    }

    public class TranslationSettingsTerminologyContract
    {
        public int MinScore { get; set; }
        public bool AllowOverlappingTerms { get; set; }
        public int TermsRepetitionThreshold { get; set; }
        public bool IncludeTermsWithoutTranslation { get; set; }
        /// <summary>
        /// LookupType is a separate type, unlike the plain ints and flags around it.
        /// </summary>
        public LookupType LookupType { get; set; }
        public int MinimumShouldMatch { get; set; }
        public int Slop { get; set; }
        public bool RecognizeTwoLetterTerms { get; set; }
        
        public int SearchDepth { get; set; }
        public int SearchOrder { get; set; }

        /// <summary>
        /// An untyped object for settings beyond the named ones.
        /// </summary>
        public object Other { get; set; }
    }


    public class TranslationSettingsTranslationContextContract
    {
        /// <summary>
        /// Previous and Following reuse TranslationContentContract, so each can hold several texts.
        /// </summary>
        public TranslationContentContract Previous { get; set; }
        public TranslationContentContract Following { get; set; }
    }

    public class TranslationSourceContract
    {
        /// <summary>
        /// A public field rather than a property; Json.NET still includes public fields by default
        /// and reads this one untyped.
        /// </summary>
        public object Insights;
        public string Format { get; set; }
        public string Text { get; set; }
    }

    public class FeedbackSettingsContract
    {
        /// <summary>
        /// Update modes and behaviours are free strings. ConfirmationLevels and Mask are arrays
        /// whose length is not fixed here.
        /// </summary>
        public string ExistingTUsUpdateMode { get; set; }
        public int MinimumAlignmentQuality { get; set; }
        public string ExistingFieldsUpdateMode { get; set; }
        public string NewFieldsBehaviour { get; set; }
        public bool ImportAsPlainText { get; set; }
        public string[] ConfirmationLevels { get; set; }
        public bool AcronymsAutoSubstitution { get; set; }
        public bool CheckMatchingSublanguages { get; set; }
        public string TuProcessingMode { get; set; }
        public bool[] Mask { get; set; }
    }

    public class TranslationSettingsTranslationContract
    {
        /// <summary>
        /// Filters is a list of FilterContract, while HardFilter is a single
        /// FilterExpressionContract.
        /// </summary>
        public IList<FilterContract> Filters { get; set; }
        public FilterExpressionContract HardFilter { get; set; }
        /// <summary>
        /// MaxResults and MinScore are plain ints, with no range enforced here.
        /// </summary>
        public int MaxResults { get; set; }
        public int MinScore { get; set; }
        public IList<PenaltyContract> Penalties { get; set; }
        public TranslationSettingsTranslationContextContract Context { get; set; }
        public TranslationSettingsTranslationSubsegmentSettingsContract SubsegmentSettings { get; set; }
        public bool IsSubsegment { get; set; }
        public string TmResponseType { get; set; }
        public bool IncludeTokens { get; set; }
        public bool IncludeAlignmentData { get; set; }
        public string SearchMode { get; set; }
        public SortingSpecification SortSpecification { get; set; }
        public AutoLocalizationSettingsContract AutoLocalizationSettings { get; set; }
        public bool AdvancedTokenizationLegacyScoring { get; set; }
        public string TrackChangesHandling { get; set; }
        public bool CheckMatchingSublanguages { get; set; }
        public bool ComputeTranslationErrorRate { get; set; }
        public bool ComputeTrustScore { get; set; }
    }

    /// <summary>
    /// The top of a request definition: the resources to use, an optional profile id and the nested
    /// settings.
    /// </summary>
    public class TranslationDefinitionContract
    {
        public IList<ResourceDefinitionContract> Resources { get; set; }
        public string TranslationProfileId { get; set; }
        public TranslationSettingsContract Settings { get; set; }
    }

    public class TranslationSettingsContract
    {
        public TranslationSettingsAnalysisContract Analysis { get; set; }
        public string Favour { get; set; }
        /// <summary>
        /// A bool array, as in FeedbackSettingsContract, with no length fixed by this type.
        /// </summary>
        public bool[] Mask { get; set; }
        public TranslationSettingsTerminologyContract Terminology { get; set; }
        public TranslationSettingsTranslationContract Translation { get; set; }
        public string OutputFormat { get; set; }
    }

    /// <summary>
    /// One translation proposed for a source: its text, where it came from and how well it scored.
    /// </summary>
    public class TranslationContract
    {
        public TranslationProposalContract Translation { get; set; }
        public TranslationOriginContract Origin { get; set; }
        /// <summary>
        /// Leads to ScoreContract, and from there to edit distance, penalties and concordance
        /// ranges.
        /// </summary>
        public StatisticsContract Statistics { get; set; }
    }
}
