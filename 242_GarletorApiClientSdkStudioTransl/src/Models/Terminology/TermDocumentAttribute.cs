/*
 * One attribute value on a term, tagged with its termbase attribute id and the AttributeLevel it
 * belongs to.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class TermDocumentAttribute
    {
        public string TermbaseAttributeId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public AttributeLevel AttributeLevel { get; set; }
    }
}
