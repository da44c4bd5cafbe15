/*
 * Flags a content control as locked when its w:lock value is one of the configured locked values,
 * unless the ProcessLockedContentControls setting is on. Handling sets the locked flag on the
 * shared content control context and then drops the recorded title paragraph. That paragraph's
 * attribute text is targeted in the collected inner XML, and the title paragraph reference is
 * cleared.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
	internal class ContentControlLockingSettingRoute : IRoute<Entity>
	{
		private readonly ContentControlParserContext _contentControlParserContext;
		private readonly DocxParserContext _docxParserContext;

		public ContentControlLockingSettingRoute(ContentControlParserContext contentControlParserContext,
												 DocxParserContext docxParserContext)
		{
			_contentControlParserContext = contentControlParserContext;
			_docxParserContext = docxParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// This matches only when locked controls are not processed and w:val equals one of
			// ContentControlConstants.ContentLockedValues. The helper below returns true for
			// values outside that list, and the negation here turns that into a match.
			return entity.Name == "w:lock" &&
					!_docxParserContext.CommonSettings.ProcessLockedContentControls &&
					!IsNotLockedContentControl(entity);
		}

		public void Handle(Entity entity)
		{
			_contentControlParserContext.IsLockedContentControl = true;
			RemoveTitleParagraph();
		}

		private static bool IsNotLockedContentControl(Entity entity)
		{
			var valueAttribute = entity.GetAttributeByName("w:val");
			var isNotLockedContentControl =
				ContentControlConstants.ContentLockedValues.Any(v => v == valueAttribute.Value);
			return !isNotLockedContentControl;
		}

		// When fields are locked, the title of the content control is also locked
		private void RemoveTitleParagraph()
		{
			var titleParagraph = _contentControlParserContext.TitleParagraphUnit;

			// When no title paragraph was recorded, there is nothing to strip and the locked flag
			// alone stands.
			if (titleParagraph == null)
			{
				return;
			}

			// The text carries a leading space. For example, an id that formats as 7 gives
			// paragraph="7", which is handed to Replace with an empty string.
			var titleParagraphIdPropertyWithPrefix = string.Format(" {0}=\"{1}\"", "paragraph", titleParagraph.Properties.ParagraphUnitId);
			_contentControlParserContext.ContentControlInnerXml.Replace(titleParagraphIdPropertyWithPrefix, string.Empty);
			_contentControlParserContext.TitleParagraphUnit = null;
		}
	}
}
