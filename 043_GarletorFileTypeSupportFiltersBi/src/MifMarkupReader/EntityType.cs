/*
 * Kinds of entity a MIF markup reader can report, including None.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader
{
	public enum EntityType
	{
		None,
		Whitespace,
		Comment,
		CollectionStartTag,
		CollectionEndTag,
		LeafTag,
		Facet
	}
}
