using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    /// <summary>
    /// HTML pieces of the PO preview: escaped text, and the PO keywords and quotes highlighted.
    /// </summary>
    internal static class HtmlUtils
    {
        public static string EscapeHtml(string text)
        {
            return SegmentTransformerHelpers.EscapeHtmlSpecialCharacters(text ?? string.Empty);
        }

        public static string Highlight(string text)
        {
            return "<span class=\"highlight\">" + EscapeHtml(text) + "</span>";
        }
    }
}
