namespace Garletor.ProjectApi
{
    /// <summary>
    /// The confirmation level of a file or project as a whole, worked out from the counts of its
    /// segments' confirmation levels.
    /// </summary>
    public enum CombinedConfirmationLevel
    {
        Unspecified,
        InTranslation,
        Translated,
        InReview,
        RejectedTranslation,
        ApprovedTranslation,
        InSignOff,
        RejectedSignOff,
        ApprovedSignOff,
        None,
        Empty,
        Mixed,
        Unconfirmed,
        DraftTranslation,
        DraftReviewed,
        SignedOff,
        SignOffRejectedTranslation,
        SignOffRejectedComment
    }
}
