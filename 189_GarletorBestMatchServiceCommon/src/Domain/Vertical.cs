/*
 * Describes a domain by code and description for one language pair.
 */
namespace Garletor.BestMatchService.Common.Domain
{
    public class Vertical
    {
        public LanguagePair LanguagePair { get; set; }
        public string DomainCode { get; set; }
        public string DomainDescription { get; set; }
    }
}
