/*
 * Writes a paragraph unit into the preview HTML as an inactive segment. After the base class
 * handles its segments, the given table markup is added inside a sig element whose id is the
 * paragraph unit id and whose class is inactiveSegment.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Preview.ContentProcessors;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.ContentProcessors
{
    internal class AltTransParagraphProcessor : ParagraphProcessorBase
    {
        internal void Process(IParagraphUnit paragraphUnit, string table)
        {
            HandleSegments(paragraphUnit);
            IParagraphUnitProperties paragraphUnitProperties = paragraphUnit.Properties;
            HtmlContent.AppendLine($"<sig id=\"{paragraphUnitProperties.ParagraphUnitId.Id}\" class=\"inactiveSegment\">");
            AddContent(table);
            HtmlContent.AppendLine("</sig>");
        }
    }
}
