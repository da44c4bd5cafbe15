/*
 * Local TM file kinds, with Unknown as 0 and therefore the default value.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel
{
    public enum LocalTmType
    {
        Unknown = 0,
        Tmx = 1,
        Sdltm = 2
    }
}
