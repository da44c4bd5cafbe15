/*
 * Reads and writes the source and target languages straight in the pair's XML, turning the stored
 * codes into languages and back through the base class's conversions; nothing is cached, so a
 * change shows at once to every object over the same XML.
 */
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A source and a target language of a configuration or translation memory.
    /// </summary>
    public class LanguagePair : PackageObject, ILanguagePair
    {
        private readonly Xml.LanguagePair _xml;

        internal LanguagePair(Package package, Xml.LanguagePair languagePairXml)
            : base(package, languagePairXml)
        {
            _xml = languagePairXml;
        }

        public Language SourceLanguage
        {
            get { return ToLanguage(_xml.SourceLanguage); }
            set { _xml.SourceLanguage = ToLanguageCode(value); }
        }

        public Language TargetLanguage
        {
            get { return ToLanguage(_xml.TargetLanguage); }
            set { _xml.TargetLanguage = ToLanguageCode(value); }
        }
    }
}
