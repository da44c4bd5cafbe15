/*
 * Holds a language pair as two code attributes; a pair built from a missing language has a null
 * code, which XmlSerializer leaves out of the written element.
 */
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    /// <summary>
    /// A source and a target language, by their codes.
    /// </summary>
    public class LanguagePair : PackageObject
    {
        [XmlAttribute]
        public string SourceLanguage
        {
            get { return _sourceLanguage; }
            set { _sourceLanguage = value; }
        }

        [XmlAttribute]
        public string TargetLanguage
        {
            get { return _targetLanguage; }
            set { _targetLanguage = value; }
        }

        #region private fields

        private string _sourceLanguage;
        private string _targetLanguage;

        #endregion
    }
}
