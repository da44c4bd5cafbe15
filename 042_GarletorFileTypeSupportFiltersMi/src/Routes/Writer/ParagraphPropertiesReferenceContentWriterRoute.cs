/*
 * Writes a paragraph unit's "ReferenceContent" metadata straight to the output writer. When the
 * unit carries revision-marker metadata, the content is first wrapped in a revision element. The
 * write is skipped when the "ReferenceContentProcessedKey" metadata shows the content was already
 * emitted as a tag pair.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ParagraphPropertiesReferenceContentWriterRoute : IRoute<ParagraphUnitFound>
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly DocxWriterContext _docxWriterContext;

        public ParagraphPropertiesReferenceContentWriterRoute(Func<TextWriter> writerFactory, DocxWriterContext docxWriterContext)
        {
            _writerFactory = writerFactory;
            _docxWriterContext = docxWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return paragraphUnitFound.ContainsMetadata("ReferenceContent");
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // CanHandle admits only units that hold this key, so Handle always has a key to look
            // up here.
            string referenceContent = paragraphUnitFound.GetMetadata("ReferenceContent");
            referenceContent = AddRevisionMarkerToReferenceContentIfNeeded(paragraphUnitFound, referenceContent);
            // The wrapping above runs before this check, so the revision id is read from the
            // context even when nothing is written.
            if (!ContentWasProcessedAsTagPair(paragraphUnitFound))
            {
                // A writer is fetched from the factory on every write instead of being kept in a
                // field.
                _writerFactory().Write(referenceContent);
            }
        }

        private bool ContentWasProcessedAsTagPair(ParagraphUnitFound paragraphUnitFound)
        {
            return paragraphUnitFound.ContainsMetadata("ReferenceContentProcessedKey");
        }

        private string AddRevisionMarkerToReferenceContentIfNeeded(ParagraphUnitFound paragraphUnitFound, string referenceContent)
        {
            string revisionMarkerTagName = paragraphUnitFound.GetMetadata("RevisionMarkerTagName");
            // A null, empty or whitespace-only tag name means no revision, and the content is
            // returned unchanged.
            bool referenceContentIsPartOfRevision = !string.IsNullOrWhiteSpace(revisionMarkerTagName);
            if (referenceContentIsPartOfRevision)
            {
                string author = paragraphUnitFound.GetMetadata("RevisionMarkerAuthor");
                string date = paragraphUnitFound.GetMetadata("RevisionMarkerDate");
                string startRevisionTag = $"<{revisionMarkerTagName} w:id=\"{_docxWriterContext.GetNextRevisionMarkerId}\" w:author=\"{author}\" w:date=\"{date}\">";
                string endRevisionTag = $"</{revisionMarkerTagName}>";
                // Example: tag name "w:ins", author "A", date "D", id 5 and content "X" give
                // <w:ins w:id="5" w:author="A" w:date="D">X</w:ins>.
                referenceContent = $"{startRevisionTag}{referenceContent}{endRevisionTag}";
            }

            return referenceContent;
        }
    }
}
