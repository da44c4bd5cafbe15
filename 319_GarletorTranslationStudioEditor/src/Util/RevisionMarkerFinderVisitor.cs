using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges;

namespace Garletor.TranslationStudio.Editor.Util
{
    /// <summary>
    /// Finds the revision markers of a document's target: whether it holds quality assessments (TQAs) or tracked
    /// changes, which can't stand in one document together, and so in which review mode it opens.
    /// </summary>
    internal class RevisionMarkerFinderVisitor : IMarkupDataVisitor
    {
        private bool _foundTQA;
        private bool _foundTrackedChange;

        /// <summary>
        /// True when the document's target holds a TQA; false for no document.
        /// </summary>
        public static bool DoesDocumentContainTQAs(ITranslatableDocument document)
        {
            return Find(document)._foundTQA;
        }

        /// <summary>
        /// True when the document's target holds a tracked change (an insertion or a deletion).
        /// </summary>
        public static bool DoesDocumentContainTrackChanges(ITranslatableDocument document)
        {
            return Find(document)._foundTrackedChange;
        }

        /// <summary>
        /// Whether track changes goes on for the document: the user's review mode setting is on, or the document holds
        /// tracked changes already.
        /// </summary>
        public static bool GetReviewModeFromSettings(ITranslatableDocument document, ITrackChangesSettings settings)
        {
            var reviewMode = settings != null && settings.GetSetting<bool>(TrackChangesSettings.ReviewModeSetting).Value;
            return reviewMode || DoesDocumentContainTrackChanges(document);
        }

        private static RevisionMarkerFinderVisitor Find(ITranslatableDocument document)
        {
            var finder = new RevisionMarkerFinderVisitor();
            var target = document?.NativeBilingualDocument?.Target?.RootContainer;
            if (target != null)
            {
                foreach (var segment in TranslatableDocument.SegmentContainers(target))
                {
                    finder.VisitSegment(segment.Segment);
                }
            }
            return finder;
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container.ToList())
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitSegment(ISegment segment) => VisitChildren(segment);

        public void VisitTagPair(ITagPair tagPair) => VisitChildren(tagPair);

        public void VisitCommentMarker(ICommentMarker commentMarker) => VisitChildren(commentMarker);

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker) => VisitChildren(marker);

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            var type = revisionMarker.Properties.RevisionType;
            if (TranslatableDocument.IsTQA(type))
            {
                _foundTQA = true;
            }
            else if (type != RevisionType.Unchanged)
            {
                _foundTrackedChange = true;
            }
            VisitChildren(revisionMarker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitText(IText text)
        {
        }
    }
}
