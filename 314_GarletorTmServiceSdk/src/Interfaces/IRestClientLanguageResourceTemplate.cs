using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing language resource templates.
    /// </summary>
    public interface IRestClientLanguageResourceTemplate
    {
        /// <summary>
        /// Gets the list of language resource templates stored in the TM Service.
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Indicates whether TmSpecificFields templates should be returned or not</param>
        /// <param name="top">The maximum number of templates to return.</param>
        /// <param name="skip">The number of templates to skip from the front of the list.</param>
        /// <returns>The list of language resource templates</returns>
        List<RestLanguageResourceTemplate> GetLanguageResourceTemplates(bool includeTmSpecificTemplates = true, int top = TmServiceRestClientConstants.PageSize, int skip = 0);

        /// <summary>
        /// Gets the specified language resource template from the TM Service.
        /// </summary>
        /// <param name="languageResourceTemplateId">The ID of the language resource template to get.</param>
        /// <returns>The language resource template.</returns>
        RestLanguageResourceTemplate GetLanguageResourceTemplate(Guid languageResourceTemplateId);

        /// <summary>
        /// Instructs a TM Service to create a new language resource template.
        /// </summary>
        /// <param name="template">The template to be created.</param>
        /// <returns>The created template.</returns>
        RestLanguageResourceTemplate CreateLanguageResourceTemplate(RestLanguageResourceTemplate template);

        /// <summary>
        /// Updates a language resource template, or if it does not exist, instructs the TM Service to create a new
        /// language resource template.
        /// </summary>
        /// <param name="template">The template to be updated</param>
        /// <returns>The updated or new created template.</returns>
        RestLanguageResourceTemplate UpdateLanguageResourceTemplate(RestLanguageResourceTemplate template);

        /// <summary>
        /// Partially updates a TM language resource template.
        /// </summary>
        /// <param name="template">
        /// The patch document containing the patch operations to apply to the TM language resource template.
        /// </param>
        /// <returns>The updated language resource template.</returns>
        RestLanguageResourceTemplate PatchLanguageResourceTemplate(RestLanguageResourceTemplate template);

        /// <summary>
        /// Deletes a language resource template from the TM Service.
        /// </summary>
        /// <param name="templateId">The ID of the template to be deleted.</param>
        void DeleteLanguageResourceTemplate(Guid templateId);
    }
}
