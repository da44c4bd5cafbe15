/*
 * Builds the culture metadata service from files on disk. The registry file is read twice: once to
 * keep the raw language list and once to load the languages. Then the language, number and unit
 * metadata folders are loaded, and finally the data version file. This order is needed because
 * metadata loading and unit validation depend on the languages, and unit validation reads the
 * number metadata.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.Async.CultureMetadataService
{
    internal class FileBasedCultureMetadataService : AbstractCultureMetadataService
    {
        public readonly IEnumerable<LanguageData> RawLanguageData;

        public FileBasedCultureMetadataService(string languageRegistryFilename, string languageMetadataFolder, string unitDefinitionFilename, string unitMetadataFolder, string numberMetadataFolder, string dataVersionFilename)
        {
            string contents = File.ReadAllText(languageRegistryFilename);
            var container = JsonConvert.DeserializeObject<LanguageDataContainer>(contents);
            RawLanguageData = container.AllLanguages;

            LoadLanguagesFromJson(File.ReadAllText(languageRegistryFilename));

            LoadLanguageMetadata(GetMultipleJson(languageMetadataFolder, nameof(LanguageMetadata)));
            LoadNumberMetadata(GetMultipleJson(numberMetadataFolder, nameof(NumberMetadata)));
            LoadUnitDefinitionsAndMetadata(File.ReadAllText(unitDefinitionFilename), GetMultipleJson(unitMetadataFolder, nameof(UnitMetadata)));
            
            SetDataVersion(File.ReadAllText(dataVersionFilename));
        }

        /// <summary>
        /// Lazily yields the text of each file in the folder matching the prefix followed by
        /// "*.json", for example NumberMetadata*.json. Files are read only as the caller
        /// enumerates.
        /// </summary>
        internal static IEnumerable<string> GetMultipleJson(string folder, string prefix)
        {
            foreach (string file in Directory.EnumerateFiles(folder, prefix + "*.json"))
            {
                yield return File.ReadAllText(file);
            }
        }
    }
}
