/*
 * Writes a paragraph unit's stored "ReferenceContent" metadata to the output, unchanged or wrapped
 * in a revision element. Handle gets a fresh writer from the factory on each call, and the helper
 * builds the wrapper from the unit's other revision metadata and the id taken from the shared
 * writer context.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class ParagraphPropertiesReferenceContentWriterRoute
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly DocxWriterProcessingContext _docxWriterContext;

        public ParagraphPropertiesReferenceContentWriterRoute(Func<TextWriter> writerFactory, DocxWriterProcessingContext docxWriterContext)
        {
            _writerFactory = writerFactory;
            _docxWriterContext = docxWriterContext;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // Units without reference content produce no output, and the writer factory is not
            // called for them.
            if (!paragraphUnitFound.ContainsMetadata("ReferenceContent"))
            {
                return;
            }

            var writer = _writerFactory();
            var referenceContent = paragraphUnitFound.GetMetadata("ReferenceContent");
            referenceContent = AddRevisionMarkerToReferenceContentIfNeeded(paragraphUnitFound, referenceContent);
            writer.Write(referenceContent);
        }

        /// <summary>
        /// Wrapping happens only when "RevisionMarkerTagName" is non-blank; otherwise the content
        /// is returned unchanged. For a tag name "w:ins" the result is &lt;w:ins w:id="…"
        /// w:author="…" w:date="…"&gt;content&lt;/w:ins&gt;, with author and date taken verbatim
        /// from metadata.
        /// </summary>
        private string AddRevisionMarkerToReferenceContentIfNeeded(ParagraphUnitFound paragraphUnitFound, string referenceContent)
        {
            var revisionMarkerTagName = paragraphUnitFound.GetMetadata("RevisionMarkerTagName");
            var isRevisionInserMarker = !string.IsNullOrWhiteSpace(revisionMarkerTagName);

            if (isRevisionInserMarker)
            {
                var revisionMarkerAuthor = paragraphUnitFound.GetMetadata("RevisionMarkerAuthor");
                var revisionMarkerDate = paragraphUnitFound.GetMetadata("RevisionMarkerDate");

                // The id comes from the context's GetNextRevisionMarkerId property, which is read
                // once for each wrapped paragraph.
                var openRevisionTag = $"<{revisionMarkerTagName} w:id=\"{_docxWriterContext.GetNextRevisionMarkerId}\" w:author=\"{revisionMarkerAuthor}\" w:date=\"{revisionMarkerDate}\">";
                var closeRevisionTag = $"</{revisionMarkerTagName}>";
                referenceContent = $@"{openRevisionTag}{referenceContent}{closeRevisionTag}";
            }
            return referenceContent;
        }
    }
}
