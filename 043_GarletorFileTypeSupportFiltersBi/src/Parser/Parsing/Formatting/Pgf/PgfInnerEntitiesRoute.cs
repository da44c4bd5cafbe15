/*
 * Copies the values of leaf tags into the Pgf that is current in the shared Pgf parsing context.
 * Leaf names other than the five in the switch are ignored.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly PgfParsingContext _pgfParsingContext;

		public PgfInnerEntitiesRoute(PgfParsingContext pgfParsingContext)
		{
			_pgfParsingContext = pgfParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			// CurrentPgf is written without a null check, so a Pgf must be current whenever this
			// route receives a leaf tag.
			switch (message.Name)
			{
				case "PgfTag":
					_pgfParsingContext.CurrentPgf.Tag = message.Value;
					break;
				case "PgfDir":
					_pgfParsingContext.CurrentPgf.PgfDir = message.Value;
					break;
				case "PgfLanguage":
					_pgfParsingContext.CurrentPgf.PgfLanguage = message.Value;
					break;
				case "PgfAutoNum":
					// Only the exact, case-sensitive value "Yes" sets the flag. "No" or "yes"
					// leave it false.
					_pgfParsingContext.CurrentPgf.IsAutoNum = message.Value == "Yes";
					break;
				case "PgfNumFormat":
					// Each PgfNumFormat builds a new definition that replaces any earlier one and
					// records the location where the tag started.
					var autoNumberDef = new AutoNumberDefinition { Format = message.Value, StartLocation = message.Location };
					_pgfParsingContext.CurrentPgf.AutoNumberDefinition = autoNumberDef;
					break;
			}
		}
	}
}
