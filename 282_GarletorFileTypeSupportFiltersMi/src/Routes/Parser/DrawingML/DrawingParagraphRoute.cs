/*
 * Turns each DrawingML a:p into a paragraph container that carries diagram metadata. On the end
 * tag it first applies any diagram style, and on both start and end tags it then calls the output
 * service's Output. A start tag pushes formatting state, enters a paragraph-with-children
 * container and attaches the diagram id and relationship part references as metadata. An end tag
 * exits the container and pops the formatting state. Unlike the dispatch routes, it never calls
 * SetEntityHandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingParagraphRoute
	{
		private readonly DocxParserProcessingContext _docxParserProcessingContext;
		private readonly ParagraphUnitOutputService _output;
		private readonly DiagramParserContext _diagramParserContext;

		public DrawingParagraphRoute(
			DocxParserProcessingContext context, 
			ParagraphUnitOutputService output,
			DiagramParserContext diagramParserContext)
		{
			_docxParserProcessingContext = context;
			_output = output;
			_diagramParserContext = diagramParserContext;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "a:p")
			{
				return;
			}

			ApplyDiagramStyleIfSpecified(entity);

			// Called on both tags before the container changes, so it always runs against the
			// container state from before this tag.
			_output.Output();
			if (entity.EntityType == EntityType.StartTag)
			{
				// This push pairs with the pop on the end tag, and the container entered here is
				// the one ExitCurrentContainer leaves later.
				_docxParserProcessingContext.PushFormattingState();
				_docxParserProcessingContext.SetParagraphWithChildrenAsCurrentContainer();
				SetDiagramMetadata();
				return;
			}
			if (entity.EntityType == EntityType.EndTag)
			{
				// Exit comes before the pop, which reverses the start tag's order of push and then
				// enter.
				_docxParserProcessingContext.ExitCurrentContainer();
				_docxParserProcessingContext.PopFormattingState();
			}
		}

		private void SetDiagramMetadata()
		{
			// The paragraph id and the order group both take the same current diagram id, so all
			// paragraphs of one diagram share one group value.
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramParagraphId", _diagramParserContext.CurrentProcessedDiagramId);
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramOrderGroup", _diagramParserContext.CurrentProcessedDiagramId);

			var diagramRelationship = _diagramParserContext.DiagramRelationship;
			// DiagramRelationship must already be set when an a:p start tag arrives. Each of its
			// four part references is stored on the paragraph that was just opened.
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramDataModelFile", diagramRelationship.DataModel);
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramColorsFile", diagramRelationship.Colors);
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramQuickStyleFile", diagramRelationship.QuickStyle);
			_docxParserProcessingContext.AddMetaDataToParagraph("DiagramLayoutFile", diagramRelationship.Layout);
		}

		private void ApplyDiagramStyleIfSpecified(Entity entity)
		{
			// Only an end tag with a non-null diagram style group replaces ParagraphFormatting.
			// Handle calls this before Output, so the replacement is in place when Output runs.
			if (entity.EntityType == EntityType.EndTag)
			{
				var diagramStyle = _diagramParserContext.DiagramStyleFormattingGroup;
				if (diagramStyle is null)
				{
					return;
				}

				_docxParserProcessingContext.ParagraphFormatting = diagramStyle;
			}
		}
	}
}
