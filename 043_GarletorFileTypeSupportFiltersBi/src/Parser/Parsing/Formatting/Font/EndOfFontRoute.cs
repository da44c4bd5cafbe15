/*
 * Closes a Font collection. When the font sat directly inside a TextLine, it fills in the
 * properties it lacks and becomes the reference for the next TextLine font; in every case the
 * current font in FontParsingContext is then cleared.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class EndOfFontRoute : FilterRoute<MifEntity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly MifObjectModelParsingContext _mifObjectModelParsingContext;
		private readonly MifObjectModelContext _mifObjectModelContext;
		private readonly FontParsingContext _fontParsingContext;

		public EndOfFontRoute(EntityScopeContext entityScopeContext,
			MifObjectModelParsingContext mifObjectModelParsingContext, FontParsingContext fontParsingContext,
			MifObjectModelContext mifObjectModelContext)
		{
			_entityScopeContext = entityScopeContext;
			_mifObjectModelParsingContext = mifObjectModelParsingContext;
			_fontParsingContext = fontParsingContext;
			_mifObjectModelContext = mifObjectModelContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			// Matches only when the closing scope is Font, so the end of a PgfFont is not handled
			// here.
			return message.Type == EntityType.CollectionEndTag
				&& _entityScopeContext.CurrentScope.Name == "Font";
		}

		protected override void Handle(MifEntity message)
		{
			// ParentScope may be null, and the ?. turns that into a failed comparison rather than
			// an exception.
			if (_entityScopeContext.ParentScope?.Name == "TextLine")
			{
				var font = _fontParsingContext.CurrentFont;
				// Missing properties are taken from the previous TextLine font and the font
				// catalog before this font replaces it as LastSeenTextLineFont, so each TextLine
				// font builds on the one before it.
				font.ApplyMissingPropertiesOnly(_mifObjectModelParsingContext.LastSeenTextLineFont, _mifObjectModelContext.FontCatalog);
				_mifObjectModelParsingContext.LastSeenTextLineFont = font;
			}
			_fontParsingContext.Reset();
		}
	}
}
