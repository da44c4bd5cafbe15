/*
 * Builds the concrete bilingual items and property objects behind the framework's interfaces, so
 * callers create content without naming the classes. Most methods wrap their argument in a new
 * object. Paragraph units and location markers get a new GUID string as their id on each call, and
 * revision properties come from the replaceable properties factory.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Creates the items of bilingual content, with a properties factory of its own unless it is given one. A new
    /// paragraph unit and a new location marker get ids of their own.
    /// </summary>
    public class DocumentItemFactory : IDocumentItemFactory
    {
        /// <summary>
        /// Replacing this changes what CreateRevisionProperties returns; none of the other create
        /// methods use it.
        /// </summary>
        public IPropertiesFactory PropertiesFactory { get; set; } = new PropertiesFactory();

        public IDocumentProperties CreateDocumentProperties() => new DocumentProperties();

        public IFileProperties CreateFileProperties() => new FileProperties();

        public IParagraphUnit CreateParagraphUnit(LockTypeFlags flags)
        {
            // Each call gives the unit a new GUID string as its id, and the given flags become its
            // lock type.
            return new ParagraphUnit(new ParagraphUnitProperties { ParagraphUnitId = new ParagraphUnitId(Guid.NewGuid().ToString()), LockType = flags });
        }

        public ISegment CreateSegment(ISegmentPairProperties properties) => new Segment(properties);

        public ISegmentPair CreateSegmentPair(ISegment source, ISegment target) => new SegmentPair(source, target);

        public ISegmentPairProperties CreateSegmentPairProperties() => new SegmentPairProperties();

        public ITranslationOrigin CreateTranslationOrigin() => new TranslationOrigin();

        public IText CreateText(ITextProperties textProperties) => new Text(textProperties);

        public ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties)
        {
            return new TagPair(startTagProperties, endTagProperties);
        }

        public IPlaceholderTag CreatePlaceholderTag(IPlaceholderTagProperties tagProperties) => new PlaceholderTag(tagProperties);

        public ILockedContent CreateLockedContent(ILockedContentProperties lockedContentProperties) => new LockedContent(lockedContentProperties);

        public ICommentMarker CreateCommentMarker(ICommentProperties comments) => new CommentMarker(comments);

        /// <summary>
        /// Like a paragraph unit, each marker gets a new GUID string as its id.
        /// </summary>
        public ILocationMarker CreateLocationMarker() => new LocationMarker(new LocationMarkerId(Guid.NewGuid().ToString()));

        public IOtherMarker CreateOtherMarker() => new OtherMarker();

        public IRevisionProperties CreateRevisionProperties(RevisionType type) => PropertiesFactory.CreateRevisionProperties(type);

        public IRevisionMarker CreateRevision(IRevisionProperties revisionProperties) => new RevisionMarker(revisionProperties);

        /// <summary>
        /// Feedback takes the same revision properties type, so a feedback marker carries a
        /// category, severity or comment only when it is given FeedbackProperties.
        /// </summary>
        public IRevisionMarker CreateFeedback(IRevisionProperties revisionProperties) => new FeedbackMarker(revisionProperties);
    }
}
