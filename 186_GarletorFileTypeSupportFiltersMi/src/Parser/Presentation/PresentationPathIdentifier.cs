/*
 * Finds the main presentation part of an extracted package. It reads the package's top-level
 * relationships and takes the first one whose type is one of the office-document relationship
 * namespaces. That target's full path is stored in PowerPointParserContext.PresentationFilePath,
 * which the handout and notes master routes later use to load the presentation file's
 * relationships.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PresentationPathIdentifier
    {
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public PresentationPathIdentifier(PowerPointParserContext powerPointParserContext, 
            RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _powerPointParserContext = powerPointParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public virtual void LoadData(string extractedArchiveFilePath)
        {
            Relationships relationships = _relationshipsFileProcessor.ExtractTopLevelRelationships(extractedArchiveFilePath);

            // First throws if no relationship has an office-document type; if more than one does,
            // only the first is used.
            Relationship presentationRelationship = relationships.OfTypes(OfficeOpenXmlSchemas.OfficeDocumentRelationshipNamespaces.ToArray()).First();
            _powerPointParserContext.PresentationFilePath = presentationRelationship.FullTargetPath;
        }
    }
}
