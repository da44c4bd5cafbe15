/*
 * Captures DrawingML paragraph properties. It takes the a:pPr element itself and any entity seen
 * while an a:pPr scope is open, marks each one handled and appends its tag content to the
 * context's ParagraphProperties. Along the way, an a:pPr whose rtl attribute is true sets the
 * right-to-left flag on the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingParagraphPropertiesRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;

		public DrawingParagraphPropertiesRoute(DocxParserProcessingContext docxParserContext, EntityScopeContext entityScopeContext)
		{
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
		}

		public void Handle(Entity entity)
		{
			if (!CanHandle(entity))
			{
				return;
			}

			_docxParserContext.SetEntityHandled();
			SetRightToLeftAlignmentIfPresent(entity);
			_docxParserContext.ParagraphProperties.Append(entity.ToTagContent());
		}

		private void SetRightToLeftAlignmentIfPresent(Entity entity)
		{
			if (entity.Name == "a:pPr")
			{
				var rightToLeftAttribute = entity.GetAttributeByName("rtl");
				// A null boolean value counts as false. The flag is only ever set to true here and
				// never cleared, so one rtl="true" paragraph is enough to set it.
				if (rightToLeftAttribute.GetBooleanValue() ?? false)
				{
					_docxParserContext.HasRightToLeftAlignment = true;
				}
			}
		}

		private bool CanHandle(Entity entity)
		{
			// A non-null result from PreviousScope("a:pPr") is taken as being inside a:pPr, so
			// nested entities are captured as well as the element itself.
			return entity.Name == "a:pPr" || _entityScopeContext.PreviousScope("a:pPr") != null;
		}
	}
}
