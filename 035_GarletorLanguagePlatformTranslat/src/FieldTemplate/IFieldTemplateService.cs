/*
 * Asynchronous operations on field templates in a container: saving a new template, updating an
 * existing one, and a cleanup that returns the operations it produced for a given delete interval.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public interface IFieldTemplateService
    {
        Task<FieldTemplateSaveResult> SaveFieldTemplateAsync(Container container, IFieldTemplate fieldTemplate);

        Task<FieldTemplateSaveResult> UpdateFieldTemplateAsync(Container container, IFieldTemplate fieldTemplate);

        Task<IReadOnlyCollection<FieldTemplateCleanupOperation>> CleanupFieldTemplatesAsync(Container container, TimeSpan deleteInterval);
    }
}
