/*
 * Collects entities into the content-control table metadata list while no table scope sits deeper
 * than the nearest content-control content scope. Handle starts the list only with a
 * cell-properties entity and stops adding once a self-closing one is last.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableCellPropertiesCollectorRoute : IRoute<Entity>
	{
		private readonly ContentControlParserContext _contentControlContext;
		private readonly EntityScopeContext _scopeContext;

		public TableCellPropertiesCollectorRoute(ContentControlParserContext contentControlContext, EntityScopeContext scopeContext)
		{
			_contentControlContext = contentControlContext;
			_scopeContext = scopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			var parentTagNames = _scopeContext.Scopes
				.Select(p => p.Name).ToList();

			// LastIndexOf gives -1 for a missing name. With sdtContent at index 0 and tbl at 1, 0
			// < 1 rejects; with no table at all, the table index is -1 and any entity passes.
			if (parentTagNames.LastIndexOf(Constants.w_sdtContent) < parentTagNames.LastIndexOf(Constants.w_tbl))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var lastItem = _contentControlContext.TableMetadata.LastOrDefault();

			// A self-closing cell-properties entity at the end closes the collection, and nothing
			// more is added after it.
			if (lastItem != null && lastItem.Name == Constants.w_tcPr && lastItem.EntityType == EntityType.EmptyTag)
			{
				return;
			}

			// An empty list accepts only a cell-properties entity as its first item.
			if (lastItem == null && entity.Name != Constants.w_tcPr)
			{
				return;
			}

			_contentControlContext.TableMetadata.Add(entity);
		}
	}
}
