using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.Globalization.Async;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using System.Collections.Generic;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// Indexes and lengths are held as short, so token positions and lengths must stay within the
    /// short range.
    /// </summary>
    class RepairMadeDetail
    {
        public int RepairId; // to correlate repairs made with substitutions made (indexes by order of repair attempt)
        /// <summary>
        /// Position in the target after earlier repairs have moved its tokens.
        /// </summary>
        public short AdjustedStartIndex; // target start index
        public RepairOperationType Operation;
        public short LengthRemoved;
        public short LengthAdded;
        public bool Whitespace; // true if the adjustment is due only to a whitespace addition or removal
    }

    /// <summary>
    /// Limits, sensitivity and aligner options for matching and repairing fuzzy segments.
    /// </summary>
    public class MatchRepairSettings
    {
        public int MaxmimumSingleRepairSourceTokenLength; // set to 0 to have no limit
        public int MinSourceSegmentLengthForRepair;
        public int MinTargetSegmentLengthForRepair;

        public bool ProduceDiagnostics;
        public bool UseCompleteProposalsOnly;

        /// <summary>
        /// Unlike the other flags, this one is on unless set otherwise.
        /// </summary>
        public bool UsePartialAligner = true; // default true

        public bool UseOptimisticAlignment; // default false

        public MatchRepairSensitivity Sensitivity = MatchRepairSensitivity.StemsOnly; // default is StemsOnly

        // Do not substitute translations for anything in the new source that matches any of these
        // Due to the partial aligner, these are built-ins only and not custom recognizers.
        public BuiltinRecognizers DisableAutoSubstitutions;
    }

    public class RepairOperationCompositeTranslation : RepairOperationTranslation
    {
        public RepairOperationCompositeTranslation()
        {
            // Every composite translation is labelled with the same fixed name and Composite
            // source type, so its origin can be told apart from single-source translations.
            TranslationSourceDetails = new TranslationSourceDetails()
            {
                Name = "Composite",
                Type = TranslationSourceType.Composite
            };
        }
    }

    /// <summary>
    /// Describes one repair as token spans in the old source and target and where they fall in the
    /// new segment.
    /// </summary>
    public class RepairOperationDetails
    {
        public RepairOperationDetails()
        {
            // Only the parameterless constructor allocates Translations, so subclasses built
            // through the copy constructor reuse the source object's list.
            Translations = new List<RepairOperationTranslation>();
        }

        /// <summary>
        /// Shallow copy: NewSourceTokens and Translations share the same list instances with the
        /// source object, so changing one list changes it for both.
        /// </summary>
        public RepairOperationDetails(RepairOperationDetails other)
        {
            // copy ctor
            Operation = other.Operation;
            SourceStartTokenIndex = other.SourceStartTokenIndex;
            TargetStartTokenIndex = other.TargetStartTokenIndex;
            SourceLength = other.SourceLength;
            TargetLength = other.TargetLength;
            NewSourceStartTokenIndex = other.NewSourceStartTokenIndex;
            NewTargetStartTokenIndex = other.NewTargetStartTokenIndex;
            NewSourceTokens = other.NewSourceTokens;
            Translations = other.Translations;
        }

        public RepairOperationType Operation { get; set; }

        public short SourceStartTokenIndex { get; set; }
        public short TargetStartTokenIndex { get; set; }

        public short SourceLength { get; set; }
        public short TargetLength { get; set; }

        public short NewSourceStartTokenIndex { get; set; }
        public short NewTargetStartTokenIndex { get; set; }

        public List<Token> NewSourceTokens { get; set; }

        // Always empty with async lookup
        public List<RepairOperationTranslation> Translations { get; set; }
    }

    public class IrreparableOperationDetails : RepairOperationDetails
    {
        /// <summary>
        /// Keeps all position and length data of the failed operation and adds why it could not be
        /// repaired.
        /// </summary>
        public IrreparableOperationDetails(RepairOperationDetails other, IrreparableOperationReason reason)
            : base(other)
        {
            Reason = reason;
        }
        public IrreparableOperationReason Reason { get; set; }
    }

    /// <summary>
    /// Operation whose translations are filled in later, once the source-token and alignment
    /// proposals are available.
    /// </summary>
    public class DeferredRepairOperationDetails : RepairOperationDetails
    {
        public bool AlignmentDataNeeded;
        public List<TranslationSourceProposal> NewSourceTokensTranslations;
        public List<TranslationSourceProposal> AlignmentTranslations;
    }

    public class TagRepairOperationDetails : RepairOperationDetails
    {
        /// <summary>
        /// An explicit parameterless constructor is needed because declaring the copy constructor
        /// removes the implicit one.
        /// </summary>
        public TagRepairOperationDetails()
        {
        }
        public TagRepairOperationDetails(RepairOperationDetails other)
            : base(other)
        {
        }
    }

    public class DeferredTagRepairOperationDetails : DeferredRepairOperationDetails
    {
        public int PairNumber { get; set; }
        public LiftSpan SourceSpanNoWhitespace { get; set; }
    }

    public class RepairOperationTranslation
    {
        public LiftSpan SourceTokenSpan { get; set; }
        public TranslationSourceDetails TranslationSourceDetails { get; set; }
        public List<Token> Tokens { get; set; }
        public double Confidence { get; set; }
        public int Score { get; set; } // computed in the actual substitution sequence algorithm
    }

    /// <summary>
    /// Where a source tag span is predicted to land in the target, with the kind of outcome.
    /// </summary>
    public class TagPlacementResult
    {
        public LiftSpan SourceSpan;
        public LiftSpan PredictedTargetSpan;
        public TagPlacementResultType ResultType;
        public TagToken SourceStartTagToken;  // used for numbering only with partial alignment, may not be accurate
        public TagToken SourceEndTagToken;  // ditto (if any)
    }

    public class FragmentMatchDetails
    {
        public Segment Source;
        public Segment Target;
        public short QueryTokenIndex;
        public short QueryTokenCount;
        public short MatchTokenIndex;
        public short MatchTokenCount;
        public short TranslationTokenIndex;
        public short TranslationTokenCount; // token count of translation at this index
        public LiftAlignedSpanPairSet AlignmentData; // need full alignment data
    }
}
