using System.Collections;
using System.Collections.Generic;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Job.To.V2;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.V2;

/// <summary>
/// Proxy for calls to the remote project services.
/// </summary>
public interface IRemoteProjectServiceV2
{
    /// <summary>
    /// Views the project.
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <param name="request"></param>
    /// <param name="viewType">Viewtype: Admin or User</param>
    /// <returns></returns>
    ViewProjectResponseV2 ViewProject(string projectId, ViewProjectRequest request, string viewType);

    /// <summary>
    /// Searches the translation projects based on filter criteria.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="requestForm">The SearchTranslationProject form </param>
    /// <returns></returns>
    SearchTranslationProjectResponseV2 GetTranslationProjects(string profileId, SearchPaginatedTranslationsRequest requestForm);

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
    ViewProjectResponseV2 CreateProject(CreateTemporaryProjectRequestV2 request);

    /// <summary>
    /// Cancels the order placed for the project and returns the project view after the
    /// cancellation.
    /// </summary>
    ViewProjectResponseV2 CancelOrder(string projectId);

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
    SearchTranslationProjectResponseV2 GetProjects();

    /// <summary>
    /// Admins the get projects.
    /// </summary>
    /// <param name="searchProject">The search project.</param>
    /// <returns></returns>
    SearchTranslationProjectResponseV2 AdminGetProjects(AdminSearchProjectRequest searchProject);

    /// <summary>
    /// Adds file details to the project and returns the updated project view.
    /// </summary>
    ViewProjectResponseV2 AddFileDetails(string projectId, AddFilesDetailsRequestV2 request);
    /// <summary>
    /// Updates existing file details on the project and returns the updated project view.
    /// </summary>
    ViewProjectResponseV2 UpdateFileDetails(string projectId, UpdateFilesDetailsRequestV2 request);
    /// <summary>
    /// Removes the file details with the given identifiers from the project.
    /// </summary>
    FileDetailsGenericResponse RemoveFileDetails(string projectId, IList fileDetailsIds);
    /// <summary>
    /// Submits the project for a quote. This matches the PendingQuote and Quoted states of
    /// ProjectStateEnumV2.
    /// </summary>
    GenericResponse SubmitOrderForQuote(string projectId);
    /// <summary>
    /// Splits the project and returns the resulting projects as a search result.
    /// </summary>
    SearchTranslationProjectResponseV2 SplitProject(string projectId);
}
