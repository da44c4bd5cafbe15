using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
    /// <summary>
    /// Describes a Drarovex file-based TM with one language direction.
    /// </summary>
    public class DrarovexTmSource : IFileBasedTmSource
    {
        private readonly IFileBasedTranslationMemory _fileBasedTm;

        public DrarovexTmSource(string filePath, IFileBasedTranslationMemory fileBasedTm)
        {
            FileName = filePath;
            _fileBasedTm = fileBasedTm;
            // Counted once here, so TranslationUnits does not follow later changes to the wrapped
            // memory; TmxSource instead reads its count on every access.
            TranslationUnits = _fileBasedTm.GetTranslationUnitCount();
            // A Drarovex TM has a single direction, so the list always holds exactly one pair.
            LanguagePairs = new List<LanguagePair>
            {
                new LanguagePair(_fileBasedTm.LanguageDirection.SourceLanguage, _fileBasedTm.LanguageDirection.TargetLanguage)
            };
        }

        public string FileName { get; }

        public string Name => _fileBasedTm.Name;

        public string Description => _fileBasedTm.Description;

        public string Copyright => _fileBasedTm.Copyright;

        public int TranslationUnits { get; }

        public List<LanguagePair> LanguagePairs { get; }

        /// <summary>
        /// Builds a new list on each read, casting every definition to FieldDefinition.
        /// </summary>
        public List<FieldDefinition> Fields => _fileBasedTm.FieldDefinitions.Select(f => (FieldDefinition)f).ToList();

        public BuiltinRecognizers Recognizers => _fileBasedTm.Recognizers;

        public WordCountFlags WordCountFlags => _fileBasedTm.WordCountFlags;
    }
}
