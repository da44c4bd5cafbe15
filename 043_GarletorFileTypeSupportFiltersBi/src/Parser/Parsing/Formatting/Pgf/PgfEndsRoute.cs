/*
 * Finishes a paragraph format when its collection closes. The current Pgf takes properties from
 * the previously seen Pgf and from the Pgf and font catalogs, and then becomes the new last-seen
 * Pgf. The shared object-model parsing context carries that last-seen value from one Pgf to the
 * next.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfEndsRoute : FilterRoute<MifEntity>
	{
		private readonly PgfParsingContext _pgfParsingContext;
		private readonly MifObjectModelParsingContext _mifObjectModelParsingContext;
		private readonly MifObjectModelContext _mifObjectModelContext;
		private readonly EntityScopeContext _entityScopeContext;

		public PgfEndsRoute(PgfParsingContext pgfParsingContext, MifObjectModelParsingContext mifObjectModelParsingContext, MifObjectModelContext mifObjectModelContext,
			EntityScopeContext entityScopeContext)
		{
			_pgfParsingContext = pgfParsingContext;
			_mifObjectModelParsingContext = mifObjectModelParsingContext;
			_mifObjectModelContext = mifObjectModelContext;
			_entityScopeContext = entityScopeContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			if (message.Type != EntityType.CollectionEndTag)
			{
				return false;
			}

			// Only end tags count. They must be in a Pgf scope or a table-format Pgf container,
			// and they are rejected when the parent scope is Para, so a Pgf closing inside a
			// paragraph is not finished here.
			var shouldHandle = _entityScopeContext.CurrentScope.Name == "Pgf" ||
			                   MifConstants.Tables.PgfContainersInTableFormat.Contains(_entityScopeContext.CurrentScope.Name);
			var notStartsWithPara = _entityScopeContext.ParentScope.Name == "Para";

			return shouldHandle && !notStartsWithPara;
		}

		protected override void Handle(MifEntity message)
		{
			// Nothing happens when no Pgf is current. Properties are applied before LastSeenPgf is
			// overwritten; if the two steps were swapped, the Pgf would inherit from itself.
			if (_pgfParsingContext.CurrentPgf != null)
			{
				_pgfParsingContext.CurrentPgf.ApplyPropertiesFromLastSeen(_mifObjectModelParsingContext.LastSeenPgf, 
					_mifObjectModelContext.PgfCatalog, _mifObjectModelContext.FontCatalog);
				_mifObjectModelParsingContext.LastSeenPgf = _pgfParsingContext.CurrentPgf;
			}
		}
	}
}
