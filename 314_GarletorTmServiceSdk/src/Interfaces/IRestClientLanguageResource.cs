using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing language resources.
    /// </summary>
    public interface IRestClientLanguageResource
    {
        /// <summary>
        /// Gets the list of language resources in a specific language resource template.
        /// </summary>
        /// <param name="languageResourceTemplateId">The ID of the template to get the language resources from.</param>
        /// <returns>The list of language resources.</returns>
        List<RestLanguageResource> GetLanguageResources(Guid languageResourceTemplateId);

        /// <summary>
        /// Gets the specified language resource from a specified template in the TM Service.
        /// </summary>
        /// <param name="languageResourceTemplateId">The ID of the template to get the language resource from.</param>
        /// <param name="languageResourceId">The ID of the language resource to get.</param>
        /// <returns>The language resource.</returns>
        RestLanguageResource GetLanguageResource(Guid languageResourceTemplateId, Guid languageResourceId);

        /// <summary>
        /// Instructs the TM Service to add a new language resource to a language resource template.
        /// </summary>
        /// <param name="languageResourceTemplateId">The ID of the template to add the language resource to.</param>
        /// <param name="languageResource">The language resource to be added.</param>
        /// <returns>The language resource to be added.</returns>
        RestLanguageResource AddLanguageResource(Guid languageResourceTemplateId, RestLanguageResource languageResource);

        /// <summary>
        /// Updates the specified language resource.
        /// </summary>
        /// <param name="languageResourceTemplateId">The ID of the template which contains the language resource to be updated.</param>
        /// <param name="languageResource">The language resource to be updated.</param>
        /// <returns>The updated language resource.</returns>
        RestLanguageResource UpdateLanguageResource(Guid languageResourceTemplateId, RestLanguageResource languageResource);

        /// <summary>
        /// Deletes the specified language resource.
        /// </summary>
        /// <param name="languageResourceTemplateId">the ID of the template which contains the language resource to be deleted.</param>
        /// <param name="languageResourceId">The ID of the language resource to be deleted.</param>
        void DeleteLanguageResource(Guid languageResourceTemplateId, Guid languageResourceId);
    }
}
