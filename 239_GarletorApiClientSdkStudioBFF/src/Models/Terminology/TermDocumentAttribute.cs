/*
 * One attribute value on a term, linked to a termbase attribute by id.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermDocumentAttribute
	{
		public string Id { get; set; }
		public string TermbaseAttributeId { get; set; }
		public string Name { get; set; }
        public string Value { get; set; }
    }
}
