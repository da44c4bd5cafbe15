/*
 * Marks the current table run as non-translatable when a run-properties end tag appears inside an
 * open table and the visibility service reports the run as non-translatable or hidden. CanHandle
 * requires the element to have a run and paragraph, or a content-control content and content
 * control, in its parents. It also skips the check once the flag is already set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableRunPropertiesEndRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly TextVisibilityService _styleService;

		public TableRunPropertiesEndRoute(TableParserContext tableParserContext, EntityScopeContext scopeContext, TextVisibilityService styleService)
		{
			_tableParserContext = tableParserContext;
			_entityScopeContext = scopeContext;
			_styleService = styleService;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != Constants.w_rPr || 
				!entity.IsEndTag() ||
				!HasSequenceInParents())
			{
				return false;
			}

			// Once IsNonTranslatableRun is true this route stops matching. Handle only ever sets
			// the flag to true, so it is never cleared here.
			if (_tableParserContext.AllTablesAreClosed() || _tableParserContext.IsNonTranslatableRun)
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Either condition is enough: a run that is hidden but otherwise translatable is still
			// flagged.
			var isCurrentRunNonTranslatable = _styleService.IsCurrentRunNonTranslatable() || _styleService.IsCurrentRunHidden();

			if (isCurrentRunNonTranslatable)
			{
				_tableParserContext.IsNonTranslatableRun = true;
			}
		}

		private bool HasSequenceInParents()
		{
			var hasInSimpleText = _entityScopeContext.HasSequenceInParents(Constants.w_r, Constants.w_p);
			var hasInContentControl = _entityScopeContext.HasSequenceInParents(Constants.w_sdtContent, Constants.w_sdt);

			// Either nesting is enough, and both sequences are checked on every call.
			return hasInSimpleText || hasInContentControl;
		}
	}
}
