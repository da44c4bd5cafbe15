using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V2;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.V2;

/// <summary>
/// Proxy for calls to the remote job services.
/// </summary>
public interface IRemoteJobServiceV2
{
    /// <summary>
    /// Take the job (lanugage providers only)
    /// </summary>
    /// <param name="jobId">The Identifier of the job.</param>
    /// <returns></returns>
    ViewJobResponseV2 Accept(string jobId);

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
    ViewJobResponseV2 Refine(string jobId);

    /// <summary>
    /// Gets the job.
    /// </summary>
    /// <param name="jobId">The job identifier.</param>
    /// <returns></returns>
    ViewJobResponseV2 GetJob(string jobId);

        
    /// <summary>
    /// gets jobs for manager
    /// </summary>
    /// <param name="quality"></param>
    /// <param name="fromLanguage"></param>
    /// <param name="toLanguage"></param>
    /// <returns></returns>
    ViewJobsResponseManagerV2 ManagerGetJobs(string quality, string fromLanguage, string toLanguage);
        
    /// <summary>
    /// gets job for manager, supports markup
    /// </summary>
    /// <param name="jobId"></param>
    /// <returns></returns>
    ViewJobResponseManagerV2 ManagerGetJob(string jobId);


    /// <summary>
    /// Adds a comment to the job 
    /// </summary>
    /// <param name="jobId">The job et resource identifier.</param>
    /// <param name="jobComment">The job comment.</param>
    /// <returns></returns>
    JobCommentsResponse PostJobCommentByCustomer(string jobId, JobComment jobComment);

        
}
