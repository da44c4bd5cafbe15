/*
 * Immutable value returned by field template saves and updates, holding the template token and its
 * initial and current revision numbers, either of which may be null.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    public struct FieldTemplateSaveResult
    {
        public Nullable<int> InitialRevision { get; private set; }

        public Nullable<int> CurrentRevision { get; private set; }

        public PersistentObjectToken Id { get; private set; }

        public FieldTemplateSaveResult(Nullable<int> initialRevision, Nullable<int> currentRevision, PersistentObjectToken id)
        {
            InitialRevision = initialRevision;
            CurrentRevision = currentRevision;
            Id = id;
        }
    }
}
