/*
 * Walks a segment's markup tree with the visitor pattern. Each element's AcceptVisitor calls back
 * the matching Visit method, containers pass their children on through VisitChildren, and text and
 * tags become Open XML runs appended in reading order. All the work happens in the constructor, so
 * Runs and Comments are complete once it returns. Locked content is first flattened to one string
 * by the nested LockedText visitor and then added as a single run.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
    /// <summary>
    /// The runs a segment is shown with in the review document: its text as it is, its tags in the "Tag" style and its
    /// locked content in the "LockedContent" style; text a revision deleted is left out. The comments found in the
    /// segment are collected.
    /// </summary>
    internal class ReviewContentBuilder : IMarkupDataVisitor
    {
        /// <summary>
        /// A null segment leaves Runs and Comments empty; WordSuperWriter passes a missing target
        /// here, so that target cell holds only its segment marks.
        /// </summary>
        public ReviewContentBuilder(ISegment segment)
        {
            if (segment != null)
            {
                VisitChildren(segment);
            }
        }

        public List<Run> Runs { get; } = new List<Run>();

        public List<string> Comments { get; } = new List<string>();

        public void VisitSegment(ISegment segment) => VisitChildren(segment);

        public void VisitText(IText text) => Add(text.Properties.Text, null);

        public void VisitTagPair(ITagPair tagPair)
        {
            // Display text is preferred over raw tag content, and if both are null or empty, Add
            // emits nothing. Adding the start run, then the children, then the end run keeps the
            // tag pair around its content.
            Add(tagPair.StartTagProperties.DisplayText ?? tagPair.StartTagProperties.TagContent, "Tag");
            VisitChildren(tagPair);
            Add(tagPair.EndTagProperties.DisplayText ?? tagPair.EndTagProperties.TagContent, "Tag");
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag) => Add(tag.Properties.DisplayText ?? tag.Properties.TagContent, "Tag");

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Flattening keeps locked content as one styled run, so its inner tags and text are
            // not styled separately.
            var text = new LockedText();
            foreach (var item in lockedContent.Content)
            {
                item.AcceptVisitor(text);
            }
            Add(text.Text, "LockedContent");
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // Comments are taken before the children are visited, so an outer marker's comments
            // come before those of markers nested in it.
            Comments.AddRange(WordSuperWriter.GetComments(commentMarker.Comments));
            VisitChildren(commentMarker);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Only deletions are dropped; inserted and other revision content stays.
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker) => VisitChildren(marker);

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        private void Add(string text, string style)
        {
            // An empty text element, or a tag with no text, adds no run at all.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // Preserve keeps leading and trailing spaces, as in " of ", which Word would otherwise
            // trim.
            var run = new Run(new Text(text) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
            if (style != null)
            {
                // In WordprocessingML, run properties must be the run's first child, so they are
                // prepended rather than appended.
                run.PrependChild(new RunProperties(new RunStyle { Val = style }));
            }
            Runs.Add(run);
        }

        /// <summary>
        /// The text of locked content, its tags as they read.
        /// </summary>
        private class LockedText : IMarkupDataVisitor
        {
            public string Text { get; private set; } = string.Empty;

            public void VisitText(IText text) => Text += text.Properties.Text;

            public void VisitTagPair(ITagPair tagPair)
            {
                // Tags inside locked content read as their raw TagContent, not the display text
                // the outer builder uses.
                Text += tagPair.StartTagProperties.TagContent;
                foreach (var item in tagPair)
                {
                    item.AcceptVisitor(this);
                }
                Text += tagPair.EndTagProperties.TagContent;
            }

            public void VisitPlaceholderTag(IPlaceholderTag tag) => Text += tag.Properties.TagContent;

            public void VisitLockedContent(ILockedContent lockedContent)
            {
                foreach (var item in lockedContent.Content)
                {
                    item.AcceptVisitor(this);
                }
            }

            /// <summary>
            /// A nested segment contributes no text.
            /// </summary>
            public void VisitSegment(ISegment segment)
            {
            }

            public void VisitLocationMarker(ILocationMarker location)
            {
            }

            /// <summary>
            /// Text under comment markers is kept, but their comments are not collected here.
            /// </summary>
            public void VisitCommentMarker(ICommentMarker commentMarker)
            {
                foreach (var item in commentMarker)
                {
                    item.AcceptVisitor(this);
                }
            }

            public void VisitOtherMarker(IOtherMarker marker)
            {
                foreach (var item in marker)
                {
                    item.AcceptVisitor(this);
                }
            }

            public void VisitRevisionMarker(IRevisionMarker revisionMarker)
            {
                if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
                {
                    foreach (var item in revisionMarker)
                    {
                        item.AcceptVisitor(this);
                    }
                }
            }
        }
    }
}
