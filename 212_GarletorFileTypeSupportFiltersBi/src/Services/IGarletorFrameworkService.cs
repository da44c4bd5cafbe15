/*
 * Declares the factory the bilingual Excel filter uses to create framework document objects: text,
 * placeholders, tags, segments, paragraph units, context, comments and formatting. Callers get
 * these objects through the interface instead of constructing them directly.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services {
    internal interface IGarletorFrameworkService {
        IText CreateText(string text);

        IPlaceholderTag CreateHyphenPlaceholderTag(string placeholderType);

        IPlaceholderTag CreatePlaceholder(string tagContent);

        /// <summary>
        /// The start and end properties can come from CreateStartTagProperties and
        /// CreateEndTagProperties, so those calls come before this one.
        /// </summary>
        ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties);

        IStartTagProperties CreateStartTagProperties(string tagContent);

        IEndTagProperties CreateEndTagProperties(string tagContent);

        ISegmentPairProperties CreateSegmentPairProperties(bool confirmExistingTranslations, bool lockExistingTranslations);

        /// <summary>
        /// The segment pair properties argument can come from CreateSegmentPairProperties.
        /// </summary>
        ISegment CreateSegment(ISegmentPairProperties segmentPairProperties);

        IContextInfo CreateContextInfo(string type, string name, string code, string description);

        IParagraphUnit CreateParagraphUnit();

        IContextProperties CreateContextProperties();

        ICommentProperties CreateCommentProperties();

        IComment CreateComment(string text);

        IFormattingGroup CreateFormatting();

        IFormattingItem CreateFormattingItem(string name, string value);
    }
}
