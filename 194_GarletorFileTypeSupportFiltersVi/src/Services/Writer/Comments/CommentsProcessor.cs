/*
 * ProcessCommentMarker runs while paragraphs are written and reads the writer context's current
 * page and shape, saving each comment there. WriteComments runs once afterwards on the diagram and
 * turns every saved comment into an annotation of its page. The shape ID is saved as an
 * invariant-culture string and parsed back the same way. New marker indexes continue after the
 * highest index already on any page. Reviewers are matched by name, and a reviewer is created only
 * for a name not yet present.
 */
using System;
using System.Globalization;
using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments
{
    /// <summary>
    /// Takes the comments made on the translation (those of its comment markers) with the page and shape of the text
    /// they are on, and writes them into the drawing as comments of that page and shape, by reviewers of their
    /// authors' names. A comment on text of no page (the document's properties, headers and footers) goes to the
    /// first page.
    /// </summary>
    internal class CommentsProcessor
    {
        private readonly WriterContext _writerContext;

        public CommentsProcessor(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        public void ProcessCommentMarker(ICommentMarker commentMarker)
        {
            // A marker with no comments collection adds nothing.
            if (commentMarker.Comments == null)
            {
                return;
            }

            // With no current page, the comment falls back to the first page of the current
            // diagram. With no diagram or no pages, the comment is dropped.
            var page = _writerContext.CurrentPage ?? _writerContext.CurrentDiagram?.Pages.FirstOrDefault();
            if (page == null)
            {
                return;
            }

            foreach (var comment in commentMarker.Comments.Comments)
            {
                // The shape ID is kept only when there is a current page. A comment that fell back
                // to the first page gets null, which WriteComments turns into ShapeID 0. A comment
                // without a date is stamped with the current time.
                _writerContext.AddComment(new Comment
                {
                    Content = comment.Text,
                    AuthorName = comment.Author,
                    Date = comment.DateSpecified ? comment.Date : DateTime.Now,
                    CorrespondingPageId = page.ID,
                    CorrespondingShapeId = _writerContext.CurrentPage == null ? null : _writerContext.CurrentShape?.ID.ToString(CultureInfo.InvariantCulture)
                });
            }
        }

        public void WriteComments(Diagram diagram)
        {
            // This is the highest marker index already on any page, or -1 when there is none, so
            // the first new annotation gets 0. For example, existing indexes 0, 1 and 4 give the
            // new annotations 5, 6 and so on.
            var markerIndex = diagram.Pages.SelectMany(page => page.PageSheet.Annotations).Select(annotation => annotation.MarkerIndex.Value).DefaultIfEmpty(-1).Max();
            foreach (var comment in _writerContext.Comments)
            {
                // A comment whose saved page ID no longer resolves to a page is skipped.
                var page = diagram.Pages.GetPage(comment.CorrespondingPageId);
                if (page == null)
                {
                    continue;
                }

                // A null shape ID becomes 0, which attaches the annotation to the page. Otherwise
                // the ID is parsed with the same invariant culture used to write it.
                var annotation = new Annotation
                {
                    ShapeID = comment.CorrespondingShapeId == null ? 0 : long.Parse(comment.CorrespondingShapeId, CultureInfo.InvariantCulture)
                };
                annotation.Comment.Value = comment.Content;
                // Pre-increment, so no new index repeats an existing one or another new one.
                annotation.MarkerIndex.Value = ++markerIndex;
                annotation.ReviewerID.Value = GetReviewer(diagram, comment.AuthorName).ReviewerID.Value;
                annotation.Date.Value = comment.Date;
                // A new annotation has not been edited, so its edit date equals its creation date.
                annotation.EditDate.Value = comment.Date;
                page.PageSheet.Annotations.Add(annotation);
            }
        }

        private static Reviewer GetReviewer(Diagram diagram, string authorName)
        {
            // A null author becomes the empty name, so all comments without an author share one
            // reviewer.
            var name = authorName ?? string.Empty;
            // The string == comparison is ordinal and case-sensitive, so "Ann" and "ann" become
            // two reviewers.
            var reviewer = diagram.Reviewers.FirstOrDefault(r => r.Name.Value == name);
            if (reviewer != null)
            {
                return reviewer;
            }

            reviewer = new Reviewer();
            // The next ID is the highest existing one plus 1, or 0 when there are no reviewers.
            // For example, IDs 0 and 3 give 4.
            reviewer.ReviewerID.Value = diagram.Reviewers.Select(r => r.ReviewerID.Value).DefaultIfEmpty(-1).Max() + 1;
            reviewer.Name.Value = name;
            // The new reviewer is added at once, so later comments by the same name find it and no
            // duplicate is created.
            diagram.Reviewers.Add(reviewer);
            return reviewer;
        }
    }
}
