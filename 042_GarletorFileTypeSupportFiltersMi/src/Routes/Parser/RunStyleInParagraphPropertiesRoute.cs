/*
 * Throws FileTypeSupportException when a run style named in a w:val attribute is in the document's
 * style dictionary and also appears, ignoring case, in WordFormattingConstants.NotSupportedStyles,
 * unless the Processtw4WinMarkstyle setting is on. In every other case Handle returns without
 * changing any state.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class RunStyleInParagraphPropertiesRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly EntityScopeContext _scopeContext;
		private readonly StyleContext _stylesContext;


		public RunStyleInParagraphPropertiesRoute(StyleContext stylesContext, EntityScopeContext scopeContext, DocxParserContext docxParserContext)
		{
			_stylesContext = stylesContext;
			_scopeContext = scopeContext;
			_docxParserContext = docxParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:rStyle" || _scopeContext.PreviousScope("w:pPr") != null;
		}

		public void Handle(Entity entity)
		{
			var runStyle = entity.Attributes.FirstOrDefault(a => a.Name == "w:val");
			// The emptiness check and the dictionary lookup run first, so an unsupported style id
			// that the style dictionary does not contain passes without error.
			if (runStyle.IsEmpty() || !_stylesContext.StyleDictionaryContainsKey(runStyle.Value))
			{
				return;
			}
			// OrdinalIgnoreCase makes "abc" match a list entry "ABC"; when Processtw4WinMarkstyle
			// is true the list is never consulted and no style is rejected.
			if (!_docxParserContext.CommonSettings.Processtw4WinMarkstyle && 
				WordFormattingConstants.NotSupportedStyles.Any(notSupportedStyle => string.Compare(notSupportedStyle, runStyle.Value, System.StringComparison.OrdinalIgnoreCase) == 0))
			{
				throw new FileTypeSupportException(StringResources.StyleNotSupported);
			}
		}
	}
}
