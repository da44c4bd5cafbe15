using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing field templates within the TM Service.
    /// </summary>
    public interface IRestClientFieldTemplate
    {
        /// <summary>
        /// Gets the specified field template from the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template to get.</param>
        /// <returns>The field template.</returns>
        RestFieldTemplate GetFieldTemplate(Guid fieldTemplateId);

        /// <summary>
        /// Gets the list of field templates that exist on the TM Service.
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Indicates whether TmSpecificFields templates should be returned or not</param>
        /// <param name="top">The maximum number of field templates to return.</param>
        /// <param name="skip">The number of field templates to skip from the front of the list.</param>
        /// <returns>The list of field templates.</returns>
        List<RestFieldTemplate> GetFieldTemplates(bool includeTmSpecificTemplates = true, int top = TmServiceRestClientConstants.PageSize, int skip = 0);

        /// <summary>
        /// Instructs the TM Service to create a new field template.
        /// </summary>
        /// <param name="fieldTemplate">
        /// The configuration information to use when configuring the new field template.
        /// </param>
        /// <returns>The created field template.</returns>
        RestFieldTemplate CreateFieldTemplate(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// Updates a field template, or if it does not exist, instructs the TM Service to create a new field template.
        /// </summary>
        /// <param name="fieldTemplate">
        /// The field template to be updated, or the configuration information
        /// to use when configuring the new field template.
        /// </param>
        /// <returns>The updated or new created field template.</returns>
        RestFieldTemplate UpdateFieldTemplate(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// Partially updates an existing field template.
        /// </summary>
        /// <param name="fieldTemplate">
        /// The patch document containing the patch operations to apply to the field template.
        /// </param>
        /// <returns>The updated field template.</returns>
        RestFieldTemplate PatchFieldTemplate(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// Deletes a field template from the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template to be deleted.</param>
        void DeleteFieldTemplate(Guid fieldTemplateId);
    }
}
