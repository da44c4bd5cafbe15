/*
 * Repeats the V1 job states in the same order, so shared values match, then adds two.
 */
namespace Garletor.LanguageCloud.Contracts.Job.To.V2;
public enum JobStateEnumV2
{
    Pending, InProgress, PendingReview, PendingDispute, Completed, Rejected, Error, Canceled
    ,NotQuotable, Quotable
}
