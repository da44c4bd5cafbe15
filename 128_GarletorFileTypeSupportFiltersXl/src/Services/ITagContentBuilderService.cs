/*
 * Builds the text content of tags that stand for XLIFF inline elements: code points from a hex
 * code, standalone and spanning codes, spanning code starts and ends, marked spans and their
 * starts, and generic empty, start and end tags built from a tag name and id.
 */
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface ITagContentBuilderService
    {
        string BuildCodePointTagContent(string hexCode);

        string BuildStandaloneCodeTagContent(StandaloneCode standaloneCode);
        
        string BuildSpanningCodeTagPairContent(SpanningCode spanningCode);

        string BuildSpanningCodeStartTagContent(SpanningCodeStart spanningCodeStart);

        string BuildSpanningCodeEndTagContent(SpanningCodeEnd spanningCodeEnd);
        
        /// <summary>
        /// Unlike the other spanning code builders, this one takes only an id and an isolated flag
        /// instead of an element.
        /// </summary>
        string BuildSimpleSpanningCodeEndTagContent(string id, bool isolated);

        string BuildMarkedSpanTagContent(MarkedSpan markedSpan);
        
        string BuildMarkedSpanStartTagContent(MarkedSpanStart markedSpanStart);

        /// <summary>
        /// The attribute name defaults to "id" when the caller omits it.
        /// </summary>
        string BuildSimpleEmptyTagContent(string tagName, string id, string attributeName = "id");

        string BuildSimpleStartTag(string tagName, string id);

        string BuildSimpleEndTag(string tagName);
    }
}
