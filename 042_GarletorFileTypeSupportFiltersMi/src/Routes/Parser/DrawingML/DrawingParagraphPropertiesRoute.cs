using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	/// <summary>
	/// Keeps the markup of a DrawingML paragraph's properties (a:pPr and what it holds) for the
	/// paragraph, and notes a right-to-left paragraph.
	/// </summary>
	internal class DrawingParagraphPropertiesRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _entityScopeContext;

		public DrawingParagraphPropertiesRoute(DocxParserContext docxParserContext, EntityScopeContext entityScopeContext)
		{
			_docxParserContext = docxParserContext;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Nested children are taken in while a properties element is still open in the scope.
			return entity.Name == "a:pPr" || _entityScopeContext.PreviousScope("a:pPr") != null;
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();
			// Checked before the tag is appended. Only the properties element itself carries the
			// flag.
			SetRightToLeftAlignmentIfPresent(entity);
			_docxParserContext.ParagraphProperties.Append(entity.ToTagContent());
		}

		private void SetRightToLeftAlignmentIfPresent(Entity entity)
		{
			if (entity.Name == "a:pPr")
			{
				var rightToLeftAttribute = entity.GetAttributeByName("rtl");
				// A missing or unreadable attribute counts as false. The flag is only ever set
				// here and never cleared.
				if (rightToLeftAttribute.GetBooleanValue() ?? false)
				{
					_docxParserContext.HasRightToLeftAlignment = true;
				}
			}
		}
	}
}
