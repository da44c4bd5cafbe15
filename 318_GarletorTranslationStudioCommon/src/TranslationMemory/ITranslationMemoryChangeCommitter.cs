/*
 * Commits edited or deleted translation units singly or as arrays; SupportsDelete reports whether
 * deletion is available.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public interface ITranslationMemoryChangeCommitter
    {
        bool SupportsDelete { get; }
        void CommitEdit(TranslationUnit editedTu);
        void CommitEdits(TranslationUnit[] editedTus);
        void CommitDelete(TranslationUnit deletedTu);
        void CommitDeletes(TranslationUnit[] deletedTus);
    }
}
