using System.Collections;
using System.Collections.Generic;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V1;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.V1;

/// <summary>
/// Proxy for calls to the remote project services.
/// </summary>
public interface IRemoteProjectServiceV1
{
    /// <summary>
    /// Views the project.
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <param name="request"></param>
    /// <param name="viewType">Viewtype: Admin or User</param>
    /// <returns></returns>
    ViewProjectResponseV1 ViewProject(string projectId, ViewProjectRequest request, string viewType);

    /// <summary>
    /// Searches the translation projects based on filter criteria.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="requestForm">The SearchTranslationProject form </param>
    /// <returns></returns>
    SearchTranslationProjectResponseV1 GetTranslationProjects(string profileId, SearchPaginatedTranslationsRequest requestForm);

    /// <summary>
    /// Process the uploaded files for project and return cumulated result
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <param name="request"></param>
    /// <returns></returns>
    FileGenericResponse ProcessUploadedFiles(string projectId, ProcessUploadFilesRequest request);

    /// <summary>
    /// Remoes the project files.
    /// </summary>
    /// <param name="projectId">The project resource identifier.</param>
    /// <param name="fileIds">The file ids to be removed.</param>
    /// <returns></returns>
    FileGenericResponse RemoveProjectFiles(string projectId, IList fileIds);


    /// <summary>
    /// Creates the project.
    /// </summary>
    /// <param name="request">The temporary project form request.</param>
    /// <returns></returns>
    ViewProjectResponseV1 CreateProject(CreateTemporaryProjectRequestV1 request);

    /// <summary>
    /// Gets the project prices for all the qualities.
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <returns></returns>
    ViewProjectPrices GetProjectPricesForAllQualities(string projectId);

    /// <summary>
    /// Cancels the order placed for the project and returns the project view after the
    /// cancellation.
    /// </summary>
    ViewProjectResponseV1 CancelOrder(string projectId);

    /// <summary>
    /// Places the order for translation.
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <param name="request"></param>
    /// <returns></returns>
    GenericResponse PlaceOrder(string projectId, SubmitProjectRequest request);

    /// <summary>
    /// Gets the projects.
    /// </summary>
    /// <returns></returns>
    SearchTranslationProjectResponseV1 GetProjects();

    /// <summary>
    /// Admins the get projects.
    /// </summary>
    /// <param name="searchProject">The search project.</param>
    /// <returns></returns>
    SearchTranslationProjectResponseV1 AdminGetProjects(AdminSearchProjectRequest searchProject);
}
