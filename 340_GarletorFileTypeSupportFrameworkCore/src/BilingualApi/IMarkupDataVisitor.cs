namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Visits the kinds of markup data items (double dispatch through <see cref="IAbstractMarkupData.AcceptVisitor"/>).
    /// </summary>
    public interface IMarkupDataVisitor
    {
        void VisitTagPair(ITagPair tagPair);

        void VisitPlaceholderTag(IPlaceholderTag tag);

        void VisitText(IText text);

        void VisitSegment(ISegment segment);

        void VisitLocationMarker(ILocationMarker location);

        void VisitCommentMarker(ICommentMarker commentMarker);

        void VisitOtherMarker(IOtherMarker marker);

        void VisitLockedContent(ILockedContent lockedContent);

        void VisitRevisionMarker(IRevisionMarker revisionMarker);
    }
}
