/*
 * Lists eight job states; implicit numbering from zero makes their order significant.
 */
namespace Garletor.LanguageCloud.Contracts.Job.To.V1;
public enum JobStateEnumV1
{
    Pending, InProgress, PendingReview, PendingDispute, Completed, Rejected, Error, Canceled 
}
