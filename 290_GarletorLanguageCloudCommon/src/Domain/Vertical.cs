/*
 * Domain entry for a language pair: the pair plus a domain code and its description.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Domain
{
    public class Vertical
    {
        public LanguagePair LanguagePair { get; set; }

        public string DomainCode { get; set; }

        public string DomainDescription { get; set; }
    }
}
