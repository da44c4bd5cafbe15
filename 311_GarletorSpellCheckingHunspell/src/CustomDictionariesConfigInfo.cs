/*
 * Reads and writes the custom word list configuration as XML through one shared serializer: a
 * customDictionaries root holding a language element for each entry of Languages. Loading
 * deserializes the whole document and then calls Initialise on each language before handing the
 * result back, so callers get entries that are already initialised.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// The custom word lists of every language, as kept in the custom dictionary configuration file.
    /// </summary>
    [XmlRoot("customDictionaries")]
    public class CustomDictionariesConfigInfo
    {
        /// <summary>
        /// Built once and shared by SaveConfig and LoadConfig.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CustomDictionariesConfigInfo));

        public CustomDictionariesConfigInfo()
        {
            Languages = new List<CustomDictionaryLanguageInfo>();
        }

        [XmlElement("language")]
        public List<CustomDictionaryLanguageInfo> Languages { get; set; }

        public static void SaveConfig(Stream stream, CustomDictionariesConfigInfo configInfo)
        {
            Serializer.Serialize(stream, configInfo);
        }

        public static CustomDictionariesConfigInfo LoadConfig(Stream stream)
        {
            var configInfo = (CustomDictionariesConfigInfo)Serializer.Deserialize(stream);
            foreach (CustomDictionaryLanguageInfo languageInfo in configInfo.Languages)
            {
                languageInfo.Initialise();
            }
            return configInfo;
        }
    }
}
