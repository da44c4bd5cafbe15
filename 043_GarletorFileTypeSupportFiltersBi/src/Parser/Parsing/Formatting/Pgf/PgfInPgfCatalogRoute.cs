/*
 * On a Pgf start tag inside the PgfCatalog, creates a new paragraph format, appends it to the
 * catalog and makes it current for the entities that follow.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfInPgfCatalogRoute : FilterRoute<MifEntity>
	{
		private readonly MifObjectModelContext _mifObjectModelContext;
		private readonly PgfParsingContext _pgfParsingContext;

		public PgfInPgfCatalogRoute(MifObjectModelContext mifObjectModelContext, PgfParsingContext pgfParsingContext)
		{
			_mifObjectModelContext = mifObjectModelContext;
			_pgfParsingContext = pgfParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "Pgf";
		}

		protected override void Handle(MifEntity message)
		{
			MifObjectModel.Pgf pgf = new MifObjectModel.Pgf();
			// Each Pgf start tag adds a separate catalog entry; nothing here merges formats that
			// share a tag, so duplicates are kept.
			_mifObjectModelContext.PgfCatalog.Add(pgf);
			_pgfParsingContext.CurrentPgf = pgf;
		}
	}
}
