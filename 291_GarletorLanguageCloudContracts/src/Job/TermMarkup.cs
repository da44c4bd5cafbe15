namespace Garletor.LanguageCloud.Contracts.Job;

/// <summary>
/// Markup state of a job's terminology. NO_MARKUP is the first member, so it is the value an unset
/// field of this type holds.
/// </summary>
public enum TermMarkup
{
    /// <summary>
    /// default
    /// </summary>
    NO_MARKUP,

    /// <summary>
    /// requested
    /// </summary>
    MARKUP_REQUESTED,

    /// <summary>
    /// in progress
    /// </summary>
    PROCESSING,

    /// <summary>
    /// done success
    /// </summary>
    MARKUP_PROCESSED,

    /// <summary>
    /// done error
    /// </summary>
    MARKUP_FAILED
}
