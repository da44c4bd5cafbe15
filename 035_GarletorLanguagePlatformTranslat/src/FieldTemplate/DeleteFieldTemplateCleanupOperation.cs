/*
 * Describes a cleanup result in which a field template is deleted. It keeps the no-reference start
 * date from the set-no-reference operation and adds the names and descriptions of the removed
 * schema objects.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public class DeleteFieldTemplateCleanupOperation : SetNoReferenceFieldTemplateCleanupOperation
    {
        public DeleteFieldTemplateCleanupOperation(
            PersistentObjectToken fieldTemplateId,
            DateTime noReferenceStartDate,
            IReadOnlyCollection<(string Name, string Description)> deletedSchemaObjects)
            : base(fieldTemplateId, noReferenceStartDate)
        {
            DeletedSchemaObjects = deletedSchemaObjects;
        }

        /// <summary>
        /// The setter is internal, so code in this assembly can replace the collection after
        /// construction.
        /// </summary>
        public IReadOnlyCollection<(string Name, string Description)> DeletedSchemaObjects { get; internal set; }
    }
}
