/*
 * Adapts a TMX file, set up through ILegacyTranslationMemorySetup, to the IFileBasedTmSource shape
 * that the migration uses. The name comes from the file path, and the language pairs are collected
 * once from the setup's directions. The other values are read from the setup on every access.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model
{
    public class TmxSource : IFileBasedTmSource
    {
        private readonly ILegacyTranslationMemorySetup _tmxSetup;

        public TmxSource(string fileName, ILegacyTranslationMemorySetup tmxSetup)
        {
            FileName = fileName;
            _tmxSetup = tmxSetup;
            LanguagePairs = GetLanguageDirections();
        }

        public string FileName { get; }

        /// <summary>
        /// Drops the folder and the extension, so a file named legal.tmx in any folder gives legal.
        /// </summary>
        public string Name => Path.GetFileNameWithoutExtension(FileName);

        public string Description => _tmxSetup.Description;

        public string Copyright => _tmxSetup.Copyright;

        public int TranslationUnits => _tmxSetup.TotalTranslationUnitCount;

        public List<LanguagePair> LanguagePairs { get; }

        public List<FieldDefinition> Fields => _tmxSetup.Fields.Select(f => (FieldDefinition)f).ToList();

        public BuiltinRecognizers Recognizers => _tmxSetup.Recognizers;

        public WordCountFlags WordCountFlags => _tmxSetup.WordCountFlags;

        private List<LanguagePair> GetLanguageDirections()
        {
            var languagePairs = new List<LanguagePair>();
            // The typed loop variable casts each direction to ILegacyLanguageDirectionData. One
            // pair is added per direction, in the setup's order, so a setup with no directions
            // gives an empty list.
            foreach (ILegacyLanguageDirectionData languageDirectionData in _tmxSetup.LanguageDirections)
            {
                languagePairs.Add(new LanguagePair(languageDirectionData.SourceLanguage, languageDirectionData.TargetLanguage));
            }

            return languagePairs;
        }
    }
}
