using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class ParagraphExtensions
    {
        /// <summary>
        /// The paragraph belongs to a unit of a diagram (one that carries "DiagramParagraphId").
        /// </summary>
        public static bool HasDiagramParagraphParent(this IParagraph paragraph)
        {
            return paragraph?.Parent != null && paragraph.Parent.DefaultContextContainsMetadata("DiagramParagraphId");
        }
    }
}
