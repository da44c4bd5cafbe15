using System;
using System.Collections.Generic;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing fields.
    /// </summary>
    public interface IRestClientField
    {
        /// <summary>
        /// Gets the list of fields in a field template from the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template containing the fields.</param>
        /// <returns>The list of fields.</returns>
        List<RestField> GetFields(Guid fieldTemplateId);

        /// <summary>
        /// Gets a particular field from the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template containing the field.</param>
        /// <param name="fieldId">The ID of the field to get from the TM Service.</param>
        /// <returns>The field.</returns>
        RestField GetField(Guid fieldTemplateId,Guid fieldId);

        /// <summary>
        /// Adds a new field to the specified field template on the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template to add the field to.</param>
        /// <param name="field">The field to be added.</param>
        /// <returns>The added field</returns>
        RestField AddField(Guid fieldTemplateId, RestField field);

        /// <summary>
        /// Updates the specified field on the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template containing the field.</param>
        /// <param name="field">The field to be updated.</param>
        /// <returns>The updated field</returns>
        RestField UpdateField(Guid fieldTemplateId, RestField field);

        /// <summary>
        /// Deletes the specified field from the TM Service.
        /// </summary>
        /// <param name="fieldTemplateId">The ID of the field template containing the field.</param>
        /// <param name="fieldId">The ID of the field to delete.</param>
        void DeleteField(Guid fieldTemplateId, Guid fieldId);
    }
}
