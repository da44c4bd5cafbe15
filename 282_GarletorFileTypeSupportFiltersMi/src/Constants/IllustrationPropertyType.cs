/*
 * Kinds of illustration text properties, including hyperlink tooltips, fallback variants, and
 * titles and descriptions for diagrams and diagram points.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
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
