/*
 * Reads a configuration's content types and language pairs from its XML lists as objects made by
 * the package's factory, and appends new entries to those lists. Each property read builds a new
 * array, so an addition shows only on the next read.
 */
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A configuration of an organization: the language pairs and content types its projects use.
    /// </summary>
    public class Configuration : PackageObject, IConfiguration
    {
        /// <summary>
        /// The same XML object the base class gets, kept typed so its lists can be changed.
        /// </summary>
        private readonly Xml.Configuration _xml;

        internal Configuration(Organization organization, Xml.Configuration configurationXml)
            : base(organization.Package, configurationXml)
        {
            _xml = configurationXml;
        }

        public IContentType[] ContentTypes
        {
            get { return _xml.ContentTypes.Select(c => (IContentType)this.Package.Factory.CreateContentType(this.Package, c)).ToArray(); }
        }

        public ILanguagePair[] LanguagePairs
        {
            get { return _xml.LanguagePairs.Select(l => (ILanguagePair)this.Package.Factory.CreateLanguagePair(this.Package, l)).ToArray(); }
        }

        public IContentType AddContentType(string Name)
        {
            Xml.ContentType contentTypeXml = new Xml.ContentType { Name = Name };
            // The name is not checked, so adding the same name twice gives two content types.
            _xml.ContentTypes.Add(contentTypeXml);
            return this.Package.Factory.CreateContentType(this.Package, contentTypeXml);
        }

        public ILanguagePair AddLanguagePair(Language sourceLanguage, Language targetLanguage)
        {
            // Both languages are stored as codes through the base class's conversion, and an
            // existing pair is not looked for.
            Xml.LanguagePair languagePairXml = new Xml.LanguagePair { SourceLanguage = ToLanguageCode(sourceLanguage), TargetLanguage = ToLanguageCode(targetLanguage) };
            _xml.LanguagePairs.Add(languagePairXml);
            return this.Package.Factory.CreateLanguagePair(this.Package, languagePairXml);
        }
    }
}
