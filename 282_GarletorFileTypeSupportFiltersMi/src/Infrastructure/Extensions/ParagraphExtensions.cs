/*
 * Tells whether a paragraph belongs to a diagram by checking for "DiagramParagraphId" in its
 * parent unit's default context.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class ParagraphExtensions
    {
        public static bool HasDiagramParagraphParent(this IParagraph paragraph)
        {
            return paragraph != null && paragraph.Parent.DefaultContextContainsMetadata("DiagramParagraphId");
        }
    }
}
