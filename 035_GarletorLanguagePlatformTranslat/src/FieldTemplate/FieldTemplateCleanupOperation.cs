/*
 * Abstract base for the results returned by field template cleanup; each operation names its field
 * template by persistent token.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public abstract class FieldTemplateCleanupOperation
    {
        protected FieldTemplateCleanupOperation(PersistentObjectToken fieldTemplateId)
        {
            FieldTemplateId = fieldTemplateId;
        }

        public PersistentObjectToken FieldTemplateId { get; private set; }
    }
}
