using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V1;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.V1;

/// <summary>
/// Proxy for calls to the remote job services.
/// </summary>
public interface IRemoteJobServiceV1
{
    /// <summary>
    /// Take the job (lanugage providers only)
    /// </summary>
    /// <param name="jobId">The Identifier of the job.</param>
    /// <returns></returns>
    ViewJobResponseV1 Accept(string jobId);

    /// <summary>
    /// Cancels all the jobs for a given profile id.
    /// </summary>
    /// <param name="profileId">The profile identifier(Mandatory).</param>
    /// <returns></returns>
    GenericResponse CancelJobsForUser(string profileId);

    /// <summary>
    /// Makes the job available again for other providers.
    /// </summary>
    /// <param name="jobId">The Identifier of the job.</param>
    /// <returns></returns>
    ViewJobResponseV1 Refine(string jobId);

    /// <summary>
    /// Gets the job.
    /// </summary>
    /// <param name="jobId">The job identifier.</param>
    /// <returns></returns>
    ViewJobResponseV1 GetJob(string jobId);

    /// <summary>
    /// Adds a comment to the job 
    /// </summary>
    /// <param name="jobId">The job et resource identifier.</param>
    /// <param name="jobComment">The job comment.</param>
    /// <returns></returns>
    JobCommentsResponse PostJobCommentByCustomer(string jobId, JobComment jobComment);
}
