/*
 * Declares the factory calls that create bilingual document objects: paragraph units, segments
 * with their pair properties, text, placeholders, tag pairs, comments, comment markers, locked
 * content, and context and structure information.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IGarletorFrameworkService
    {
        IParagraphUnit CreateParagraphUnit();

        ISegmentPairProperties CreateSegmentPairProperties();

        ISegment CreateSegment(ISegmentPairProperties segmentPairProperties);

        IText CreateText(string inputText);

        IContextInfo CreateContextInfo(string contextType);

        /// <summary>
        /// The parent argument links each new structure info to the structure that encloses it, so
        /// the nesting has to be built outward in.
        /// </summary>
        IStructureInfo CreateStructureInfo(IContextInfo contextInfo, IStructureInfo parent);

        IPlaceholderTag CreatePlaceholder(string tagContent);

        ITagPair CreateTagPair(string startTagContent, string endTagContent);

        /// <summary>
        /// When no severity is given, the comment marker is created with Severity.Low.
        /// </summary>
        ICommentMarker CreateCommentMarker(string commentText, Severity severity = Severity.Low);

        ICommentProperties CreateCommentProperties();

        IComment CreateComment(string commentText, Severity severity);

        ILockedContent CreateLockedContent();
    }
}
