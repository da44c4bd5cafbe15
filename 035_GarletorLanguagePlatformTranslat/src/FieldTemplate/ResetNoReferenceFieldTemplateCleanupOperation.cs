/*
 * Cleanup operation that carries only the field template token, with no date, unlike the
 * set-no-reference and delete operations.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public class ResetNoReferenceFieldTemplateCleanupOperation : FieldTemplateCleanupOperation
    {
        public ResetNoReferenceFieldTemplateCleanupOperation(PersistentObjectToken fieldTemplateId)
            : base(fieldTemplateId)
        {
        }
    }
}
