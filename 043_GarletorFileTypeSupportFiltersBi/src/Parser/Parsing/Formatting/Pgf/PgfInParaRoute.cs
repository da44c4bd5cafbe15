/*
 * On a Pgf start tag inside a paragraph, creates a new paragraph format, attaches it to the
 * paragraph being built and makes it current, so the following format entities fill it.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfInParaRoute : FilterRoute<MifEntity>
	{
		private readonly ParaCreationContext _paraCreationContext;
		private readonly PgfParsingContext _pgfParsingContext;

		public PgfInParaRoute(ParaCreationContext paraCreationContext, PgfParsingContext pgfParsingContext)
		{
			_paraCreationContext = paraCreationContext;
			_pgfParsingContext = pgfParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "Pgf";
		}

		protected override void Handle(MifEntity message)
		{
			MifObjectModel.Pgf pgf = new MifObjectModel.Pgf();
			// ParagraphInProgress must be non-null. The assignment replaces any Pgf the paragraph
			// already had, so a second Pgf in one paragraph wins.
			_paraCreationContext.ParagraphInProgress.Pgf = pgf;
			_pgfParsingContext.CurrentPgf = pgf;
		}
	}
}
