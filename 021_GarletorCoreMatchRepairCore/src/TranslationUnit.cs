/*
 * Declares enumerations for where a translation came from and whether it is used for alignment or
 * as a proposal.
 */
namespace Garletor.Core.MatchRepair.Core
{
    public enum TranslationSourceType
    {
        Tm,
        Termbase,
        Mt,
        StaticDictionary,
        Composite,
        Other,
        Metadata,
        Echo
    }

    public enum TranslationPurpose {
        Alignment,
        Proposal
    }
}
