/*
 * Rewrites the pivotCacheDefinition element of a cache whose source is not external, forcing
 * refreshOnLoad on and missingItemsLimit to "0". It writes the modified copy through the
 * pivot-table markup writer in the SpreadsheetML main namespace. It sets IsEntityHandled, so
 * PivotTableFallbackWriterRoute, which checks and clears that flag, skips the unmodified entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotCacheDefinitionRoute : IRoute<Entity>
	{
		private const string RefreshOnLoadAttribute = "refreshOnLoad";
		private const string MissingItemLimit = "missingItemsLimit";
		private readonly EntityScopeContext _entityScopeContext;
		private readonly PivotTableWriterContext _pivotTableWriterContext;

		public PivotCacheDefinitionRoute(
			EntityScopeContext entityScopeContext,
			PivotTableWriterContext pivotTableWriterContext)
		{
			_entityScopeContext = entityScopeContext;
			_pivotTableWriterContext = pivotTableWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Every tag kind except an end tag passes this check, and end tags are left to other
			// routes.
			if (!entity.LocalNameIs("pivotCacheDefinition") || entity.IsEndTag())
			{
				return false;
			}

			if (_entityScopeContext.HasParents(entity, "ext"))
			{
				return false;
			}

			// CurrentPivotCache is read without a null check, so it must already be set when this
			// element is reached; external caches are left to other routes.
			if (_pivotTableWriterContext.CurrentPivotCache.Source.IsExternal())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The flag is set before writing, and the entity is cloned so the attribute changes
			// affect only the written copy, not the entity other routes may still see.
			_pivotTableWriterContext.IsEntityHandled = true;
			var writtenEntity = entity.Clone();
			SetAutoCacheUpdate(writtenEntity);
			SetMissingItemsLimitToZero(writtenEntity);
			WriteEntity(writtenEntity);
		}

		private static void SetAutoCacheUpdate(Entity entity)
		{
			// Adds the attribute when it is absent and overwrites it when it is present.
			entity.AddOrSetNumericBooleanAttribute(RefreshOnLoadAttribute, true);
		}

		private static void SetMissingItemsLimitToZero(Entity entity)
		{
			// Stored as the literal string "0", whatever value the source had.
			entity.AddOrSetAttribute(MissingItemLimit, "0");
		}

		private void WriteEntity(Entity writtenEntity)
		{
			//write the entity in the default namespace
			_pivotTableWriterContext.MarkupWriter.WriteEntity(writtenEntity, "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		}
	}
}
