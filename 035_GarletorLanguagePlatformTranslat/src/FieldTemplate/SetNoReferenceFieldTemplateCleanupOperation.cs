/*
 * Cleanup operation that records a field template and the date from which it had no references;
 * the delete operation extends it with the removed schema objects.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public class SetNoReferenceFieldTemplateCleanupOperation : FieldTemplateCleanupOperation
    {
        public SetNoReferenceFieldTemplateCleanupOperation(PersistentObjectToken fieldTemplateId, DateTime noReferenceStartDate)
            : base(fieldTemplateId)
        {
            NoReferenceStartDate = noReferenceStartDate;
        }

        public DateTime NoReferenceStartDate { get; private set; }
    }
}
