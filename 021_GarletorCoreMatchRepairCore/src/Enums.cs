/*
 * Declares the enumerations for match repair: how strictly text is compared, how tag placement
 * ended, and which kind of edit an operation makes.
 */
namespace Garletor.Core.MatchRepair.Core
{
    public enum MatchRepairSensitivity
    {
        ExactMatch,
        IgnoreCase,
        StemsOnly
    }

    public enum TagPlacementResultType
    {
        /// <summary>
        /// Success is the first member, so it is the type's default value.
        /// </summary>
        Success,
        TargetStartNotFound,
        TargetEndNotFound,
        TargetSpanBad,
        SourceEndNotFound,
        SourceSpanBad,
        InsufficientSourceCoverage,
        TargetCoverageTooSparse,
        TUEmptyOrTooLarge,
        TargetCoverageInconsistent
    }

    public enum RepairOperationType
    {
        Insert,
        Delete,
        Change,
        Move
    }
}
