namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Models.CustomAttributes;

    /// <summary>
    /// Client interface for properties service
    /// </summary>
    public interface IPropertiesServiceClient
    {
        //Project server Client V4 structured HTTP API endpoints
        /// <summary>
        /// Get the list of custom fileds that match the query.
        /// </summary>
        /// <param name="isHidden">Boolean which indicates if the custom field should be hidden from the application list and web site user interface.</param>
        /// <param name="isReadOnly">Boolean which indicates if the custom filed is read only once set.</param>
        /// <param name="showAll">Show all fields in the results.</param>
        /// <param name="resourceTypes">String that specifies the type of entity the custom field will be assigned.</param>
        Task<DefinitionsList> GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes);

        /// <summary>
        /// Gets the project custom fileds asynchronous.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="isHidden">if set to <c>true</c> [is hidden].</param>
        /// <returns></returns>
        Task<List<ProjectCustomField>> GetProjectCustomFileds(Guid projectId, bool isHidden);

        /// <summary>
        /// Sets the project custom fields.
        /// </summary>
        /// <param name="customFields">The custom fields.</param>
        /// <returns></returns>
        Task<List<CustomField>> SetProjectCustomFields(List<CustomField> customFields);
    }
}
