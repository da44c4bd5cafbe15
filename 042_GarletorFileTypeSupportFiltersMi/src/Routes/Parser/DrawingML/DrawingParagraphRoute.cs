/*
 * Builds a paragraph from each a:p element of diagram text. On every a:p entity it may first apply
 * the diagram style, then calls the output service. A start tag saves formatting state, opens a
 * paragraph container and attaches diagram metadata. An end tag closes the container and restores
 * formatting. The style is applied before the pop, and output runs before the container changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingParagraphRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ParagraphUnitOutputService _output;
		private readonly DiagramParserContext _diagramParserContext;

		public DrawingParagraphRoute(DocxParserContext context, ParagraphUnitOutputService output, DiagramParserContext diagramParserContext)
		{
			_docxParserContext = context;
			_output = output;
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "a:p";
		}

		public void Handle(Entity entity)
		{
			ApplyDiagramStyleIfSpecified(entity);
			// Output runs on every a:p entity, before the container is opened or closed.
			_output.Output();

			// Empty a:p tags fall through both branches, so they get output but no container,
			// state change or metadata.
			if (entity.EntityType == EntityType.StartTag)
			{
				_docxParserContext.PushFormattingState();
				_docxParserContext.SetParagraphWithChildrenAsCurrentContainer();
				SetDiagramMetadata();
			}
			else if (entity.EntityType == EntityType.EndTag)
			{
				_docxParserContext.ExitCurrentContainer();
				_docxParserContext.PopFormattingState();
			}
		}

		/// <summary>
		/// The metadata records the current diagram id and the data model file from the diagram
		/// relationship. It is added after the container is set, so it goes onto the newly opened
		/// paragraph.
		/// </summary>
		private void SetDiagramMetadata()
		{
			_docxParserContext.AddMetaDataToParagraph("DiagramParagraphId", _diagramParserContext.CurrentProcessedDiagramId);
			var diagramFiles = _diagramParserContext.DiagramRelationship;
			_docxParserContext.AddMetaDataToParagraph("DiagramDataModelFile", diagramFiles.DataModel);
		}
		
		/// <summary>
		/// A style is applied only on end tags, and only when the diagram context has one. A null
		/// group leaves paragraph formatting unchanged.
		/// </summary>
		private void ApplyDiagramStyleIfSpecified(Entity entity)
		{
			if (entity.EntityType == EntityType.EndTag)
			{
				var style = _diagramParserContext.DiagramStyleFormattingGroup;
				if (style == null)
				{
					return;
				}
				// Dependency: Update diagram style before popping Formatting state
				_docxParserContext.ParagraphFormatting = style;
			}
		}
	}
}
