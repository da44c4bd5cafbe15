/*
 * Handles the on-click hyperlink of a diagram point by giving the most recent diagram illustration
 * property new hyperlink metadata and emitting a structure paragraph unit that describes it. The
 * data model taken from that metadata is also written into the DiagramParserContext's
 * DiagramRelationship. This is the same object whose Drawing member
 * DrawingDataModelExtensionBlockConsumer fills. The paragraph is output through
 * ParagraphUnitOutputService after the docx parser context is asked to remove entities before this
 * one.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML
{
    internal class DiagramPointHyperlinkOnClickConsumer 
    {
        private readonly IllustrationParserProcessingContext _illustrationParserContext;
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly DiagramParserContext _diagramParserContext;
        private readonly IllustrationHyperlinkProcessorService _illustrationHyperlinkService;
        private readonly GarletorFrameworkService _framework;
        private readonly ParagraphUnitOutputService _output;

        public DiagramPointHyperlinkOnClickConsumer(IllustrationParserProcessingContext illustrationParserContext, 
            DiagramParserContext diagramParserContext, DocxParserProcessingContext docxParserContext,
            IllustrationHyperlinkProcessorService illustrationHyperlinkProcessorService, GarletorFrameworkService framework,
            ParagraphUnitOutputService output)
        {
            _illustrationParserContext = illustrationParserContext;
            _docxParserContext = docxParserContext;
            _diagramParserContext = diagramParserContext;
            _illustrationHyperlinkService = illustrationHyperlinkProcessorService;
            _framework = framework;
            _output = output;
        }

        public virtual void Consume(Entity entity)
        {
            // Only start and empty tags are handled, so the end tag of the same element does not
            // produce a second paragraph.
            if (entity.EntityType != EntityType.StartTag && entity.EntityType != EntityType.EmptyTag)
                return;

			CreateAndOutputStructureParagraph(entity);
        }

		private void CreateAndOutputStructureParagraph(Entity entity)
        {
		    var lastDiagramIllustrationProperty = UpdateAndGetLastDiagramIllustrationProperty(entity);

            // The HFILE entry comes from the metadata just created in
            // UpdateAndGetLastDiagramIllustrationProperty, so that update must run first.
            var dataModel = lastDiagramIllustrationProperty.HyperlinkMetadata["HFILE"];

			var paragraph = _framework.CreateStructureParagraphUnit(0);

			paragraph.SetDefaultContextMetadata("DiagramPropertyContent", entity.ToTagContent());
            // The property Id is used as both the paragraph id and the order group, which ties
            // this paragraph to its diagram point.
            paragraph.SetDefaultContextMetadata("DiagramParagraphId", lastDiagramIllustrationProperty.Id);
			paragraph.SetDefaultContextMetadata("DiagramOrderGroup", lastDiagramIllustrationProperty.Id);
			paragraph.SetDefaultContextMetadata("DiagramPointHyperlinkTooltip", bool.TrueString);
            
            var diagramDataModelFile = _diagramParserContext.DiagramRelationship;

            // DataModel on the shared relationship object is overwritten for each hyperlink
            // processed, and the paragraph metadata records the value just set.
            diagramDataModelFile.DataModel = dataModel;
            paragraph.SetDefaultContextMetadata("DiagramDataModelFile", diagramDataModelFile.DataModel);

            _docxParserContext.RemoveEntitiesBeforeFoundItem(entity);

            _output.OutputStructureParagraphUnitAndSubParagraphsUnits(paragraph, null, true);
		}

	    private Common.Illustration.IllustrationProperty UpdateAndGetLastDiagramIllustrationProperty(Entity entity)
	    {
	        var lastDiagramIllustrationProperty = LastDiagramIllustrationProperty();

	        // Any existing HyperlinkMetadata on the property is replaced rather than merged.
	        lastDiagramIllustrationProperty.HyperlinkMetadata = _illustrationHyperlinkService.CreateHyperlinkMetadata(entity, true);

			return lastDiagramIllustrationProperty;
	    }

	    private Common.Illustration.IllustrationProperty LastDiagramIllustrationProperty()
	    {
	        // The illustration context's property is used when it is set; otherwise the last of
	        // the diagram point properties is used.
	        return _illustrationParserContext.LastDiagramIllustrationProperty 
	            ?? _diagramParserContext.DiagramPointIllustrationProperties.Last();
	    }
	}
}
