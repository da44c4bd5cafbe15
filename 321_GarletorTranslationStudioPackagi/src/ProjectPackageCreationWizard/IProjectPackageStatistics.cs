/*
 * Gives word counts for one translatable file: the total, unreviewed and untranslated words.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public interface IProjectPackageStatistics
    {
        int GetTotalWords(ITranslatableFile tf);
        int GetUnreviewedWords(ITranslatableFile tf);
        int GetUntranslatedWords(ITranslatableFile tf);
    }
}
