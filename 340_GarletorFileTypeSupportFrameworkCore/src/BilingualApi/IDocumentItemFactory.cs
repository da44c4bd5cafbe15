/*
 * Declares the factory that builds the items of bilingual content, from document and file
 * properties down to segments, text, tags and markers. The properties objects passed to the item
 * methods come from PropertiesFactory. Revisions take two calls: first CreateRevisionProperties
 * with a type, then CreateRevision or CreateFeedback with the result.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Creates the items of bilingual content.
    /// </summary>
    public interface IDocumentItemFactory
    {
        /// <summary>
        /// Creates the properties the items are made with.
        /// </summary>
        IPropertiesFactory PropertiesFactory { get; set; }

        IDocumentProperties CreateDocumentProperties();

        IFileProperties CreateFileProperties();

        IParagraphUnit CreateParagraphUnit(LockTypeFlags flags);

        /// <summary>
        /// Source and target segments share their pair's properties. To make a target segment for
        /// an existing source segment, pass the source segment's Properties here, as
        /// SourceToTargetCopier does.
        /// </summary>
        ISegment CreateSegment(ISegmentPairProperties properties);

        ISegmentPair CreateSegmentPair(ISegment source, ISegment target);

        ISegmentPairProperties CreateSegmentPairProperties();

        ITranslationOrigin CreateTranslationOrigin();

        IText CreateText(ITextProperties textProperties);

        ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties);

        IPlaceholderTag CreatePlaceholderTag(IPlaceholderTagProperties tagProperties);

        ILockedContent CreateLockedContent(ILockedContentProperties lockedContentProperties);

        ICommentMarker CreateCommentMarker(ICommentProperties comments);

        ILocationMarker CreateLocationMarker();

        IOtherMarker CreateOtherMarker();

        IRevisionProperties CreateRevisionProperties(RevisionType type);

        IRevisionMarker CreateRevision(IRevisionProperties revisionProperties);

        IRevisionMarker CreateFeedback(IRevisionProperties revisionProperties);
    }
}
