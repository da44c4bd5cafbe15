namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;
    using Models.ProjectTemplates;

    /// <summary>
    /// Project server V4 Client
    /// Uses the restful architectural style of http://{server}:{-port}/service/1.0/DataServices/rest/pjc/{endpoint}?params
    /// </summary>
    /// <seealso cref="ProjectServerRestClient" />
    public interface IProjectServerV4Client
    {
        /// <summary>
        /// Create a new project template.
        /// </summary>
        /// <param name="body">The body of the template</param>
        /// <returns>Unique identifier of the template</returns>
        Task<Guid> CreateProjectTemplate(TemplateBody body);

        /// <summary>
        /// Delete a specific project template.
        /// </summary>
        /// <param name="templateId">Unique identifier of the template</param>
        Task DeleteTemplate(string templateId);

        /// <summary>
        /// Gets the details for a project template.
        /// </summary>
        /// <param name="guid">Unique identifier of the template</param>
        /// <returns>Details of the template</returns>
        Task<ProjectTemplateDetails> GetProjectTemplateAsync(string guid);

        /// <summary>
        /// Gets the list of project templates.
        /// </summary>
        /// <returns>List of all project templates</returns>
        Task<ProjectTemplateInfo[]> GetProjectTemplatesAsync();

        /// <summary>
        /// Downloads a project template.
        /// </summary>
        /// <param name="templateId">The id of the project template.</param>
        /// <returns>Contents of a project template</returns>
        Task<byte[]> ProjectTemplateDownloadAsync(Guid templateId);

        /// <summary>
        /// Query the properties of the supplied template. The details returned include the name and a list of available template properties along with the property settings.
        /// </summary>
        /// <param name="xml">The XML details of the template for contents returned</param>
        /// <returns></returns>
        Task<ProjectTemplateDetails> QueryTemplateDetails(string xml);

        /// <summary>
        /// Updates a project using an input project template. If the the templateId is specified, the template is provided as a string, otherwise, the template stream is provided.
        /// </summary>
        /// <param name="templateId">The Id of the project template.</param>
        /// <param name="templateStream">Contents of a project template.</param>
        Task UpdateProjectTemplate(string templateId, Stream templateStream);

        /// <summary>
        /// Updates a specific project template.
        /// </summary>
        /// <param name="templateId">Unique identifier of the template</param>
        /// <param name="templateBody">The body of the template</param>
        /// <returns>Unique identifier of the template</returns>
        Task<Guid> UpdateTemplate(string templateId, TemplateBody templateBody);

        /// <summary>
        /// Upload a new file for new or existing projects.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task UploadNewFile(Guid projectId, FileUploadBody body, CancellationToken cancellationToken);

        /// <summary>
        /// Uploads a new file version.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task UploadNewFileVersion(Guid projectId, FileUploadBody body, CancellationToken cancellationToken);
    }
}
