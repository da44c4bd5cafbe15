/*
 * Kinds of illustration text property: alt text, title, description, hyperlink and tooltip, plus
 * fallback, diagram and diagram-point variants.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	public enum IllustrationPropertyType
	{
		Alt,

		Title,

		Description,

		Hyperlink,

		HyperlinkTooltip,

		FallbackHyperlink,

		FallbackHyperlinkTooltip,

		DiagramTitle,

		DiagramDescription,

		DiagramPointTitle,

		DiagramPointDescription,

		DiagramPointHyperlinkTooltip
	}
}
