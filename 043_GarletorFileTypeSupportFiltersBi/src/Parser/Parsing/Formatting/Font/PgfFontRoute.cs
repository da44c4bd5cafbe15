/*
 * Opens a PgfFont inside the paragraph format being parsed and makes that font the target for the
 * following leaf tags.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class PgfFontRoute : FilterRoute<MifEntity>
	{
		private readonly PgfParsingContext _pgfParsingContext;
		private readonly FontParsingContext _fontParsingContext;

		public PgfFontRoute(PgfParsingContext pgfParsingContext, FontParsingContext fontParsingContext)
		{
			_pgfParsingContext = pgfParsingContext;
			_fontParsingContext = fontParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "PgfFont";
		}

		protected override void Handle(MifEntity message)
		{
			// CurrentPgf must already be set by a Pgf start-tag route, since it is not checked for
			// null.
			MifObjectModel.Pgf pgf = _pgfParsingContext.CurrentPgf;
			// An existing PgfFont is reused rather than replaced, so a second PgfFont in the same
			// Pgf adds to or overwrites the first one's properties instead of starting over.
			if (pgf.PgfFont == null)
			{
				pgf.PgfFont = new MifObjectModel.Font.Font();
			}
			_fontParsingContext.CurrentFont = pgf.PgfFont;
		}
	}
}
