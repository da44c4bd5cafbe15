using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A termbase of the package, local or remote, with the index of each of its languages.
    /// </summary>
    public abstract class Termbase : PackageObject, ITermbase
    {
        private readonly Xml.Termbase _xml;

        internal Termbase(Package package, Xml.Termbase termbaseXml)
            : base(package, termbaseXml)
        {
            _xml = termbaseXml;
        }

        public ITermbaseIndexMapping[] TermbaseIndexMappings
        {
            get { return _xml.TermbaseIndexMappings.Select(m => (ITermbaseIndexMapping)this.Package.Factory.CreateTermbaseIndexMapping(m)).ToArray(); }
        }

        public void AddTermbaseIndexMapping(Language language, string index)
        {
            _xml.TermbaseIndexMappings.Add(new Xml.TermbaseIndexMapping { Language = ToLanguageCode(language), Index = index });
        }
    }
}
