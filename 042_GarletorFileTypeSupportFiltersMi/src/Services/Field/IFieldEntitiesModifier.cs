/*
 * Implementers receive the caller's List of Entity and return nothing, so any changes they make to
 * that list stay visible to the caller.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal interface IFieldEntitiesModifier
	{
        void ModifyFieldEntities(List<Entity> entities);
    }
}
