using System.Xml.Serialization;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// One word list of a language: its file name root (the name without ".dic", in the custom dictionary
    /// directory, or a full path without the extension) and whether new words go into it.
    /// </summary>
    public class CustomDictionaryInfo
    {
        [XmlAttribute(AttributeName = "fileRoot")]
        public string FileNameRoot { get; set; }

        [XmlAttribute(AttributeName = "default")]
        public bool IsDefault { get; set; }

        [XmlIgnore]
        public CustomDictionaryLanguageInfo LanguageInfo { get; private set; }

        public void Initialise(CustomDictionaryLanguageInfo languageInfo)
        {
            LanguageInfo = languageInfo;
        }
    }
}
