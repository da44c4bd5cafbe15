/*
 * Reads the presentation part's relationships and records a SlideReference in the parser context
 * for each relationship that points to a slide. The file path comes from PowerPointParserContext
 * and the relationships from RelationshipsFileProcessor, and the references are stored back into
 * the same context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PresentationRelationshipsIdentifier
    {
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public PresentationRelationshipsIdentifier(PowerPointParserContext powerPointParserContext,
                                                   RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _powerPointParserContext = powerPointParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public virtual void LoadPresentationRelationships()
        {
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_powerPointParserContext.PresentationFilePath);
            // Keeps only slide relationships, accepting both the transitional and the strict Open
            // XML namespace form of the slide type, so presentations saved in either form yield
            // references. Relationships of any other type are skipped.
            var presentationRelationships = relationships.OfTypes(PresentationRelationshipTypes.ToArray());
            foreach (var presentationRelationship in presentationRelationships)
            {
                // Each reference carries the relationship id together with both the full target
                // path and the raw Target value.
                var slideReference = new SlideReference(presentationRelationship.Id, 
                    presentationRelationship.FullTargetPath, presentationRelationship.Target);
                _powerPointParserContext.Store(slideReference);
            }
        }

        private static readonly IReadOnlyCollection<string> PresentationRelationshipTypes = new[]{
                                                                                        "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide",
                                                                                        "http://purl.oclc.org/ooxml/officeDocument/relationships/slide"
                                                                                    };
    }
}
