using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel
{
    public class LocalTranslationMemoryGridViewModel : ViewModelBase
    {
        public LocalTranslationMemoryGridViewModel(IFileBasedTmSource fileBasedTmSource, LanguageItem sourceLanguage, LanguageItem targetLanguage)
        {
            FileBasedTmSource = fileBasedTmSource;
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
            // Takes the source's first language pair, or null when it has none; any further pairs
            // are not exposed.
            LanguagePair = FileBasedTmSource.LanguagePairs.FirstOrDefault();
            // The icon type is computed once, from FileName. EndsWith here is case-sensitive, so
            // "a.tmx" gives Tmx, while "a.TMX" or "a.sdltm" gives Sdltm. A null FileName would
            // throw here.
            TmIconType = FileName.EndsWith(".tmx") ? LocalTmType.Tmx : LocalTmType.Sdltm;
        }


        public IFileBasedTmSource FileBasedTmSource { get; }

        public string Name => FileBasedTmSource.Name;
        public string FileName => FileBasedTmSource.FileName;
        public string Description => FileBasedTmSource.Description;
        public string Copyright => FileBasedTmSource.Copyright;
        public LanguagePair LanguagePair { get; }
        public LanguageItem SourceLanguage { get; }
        public LanguageItem TargetLanguage { get; }
        public LocalTmType TmIconType { get; set; }

        /// <summary>
        /// These are pass-through properties: each access reads the current value from the wrapped
        /// source.
        /// </summary>
        public BuiltinRecognizers Recognizers => FileBasedTmSource.Recognizers;
        public WordCountFlags WordCountFlags => FileBasedTmSource.WordCountFlags;
    }
}
