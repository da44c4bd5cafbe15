using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A translation memory of the package, local or remote, with its language pairs.
    /// </summary>
    public abstract class TM : PackageObject, ITM
    {
        private readonly Xml.TM _xml;

        internal TM(Package package, Xml.TM tmXml)
            : base(package, tmXml)
        {
            _xml = tmXml;
        }

        public ILanguagePair[] LanguagePairs
        {
            get { return _xml.LanguagePairs.Select(l => (ILanguagePair)this.Package.Factory.CreateLanguagePair(this.Package, l)).ToArray(); }
        }

        /// <summary>
        /// The memory takes a pair of the same languages.
        /// </summary>
        public void AddLanguagePair(ILanguagePair languagePair)
        {
            _xml.LanguagePairs.Add(new Xml.LanguagePair
            {
                Name = languagePair.Name,
                SourceLanguage = ToLanguageCode(languagePair.SourceLanguage),
                TargetLanguage = ToLanguageCode(languagePair.TargetLanguage)
            });
        }
    }
}
