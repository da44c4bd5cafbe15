/*
 * Writes pivotTableDefinition elements carrying the alternative text title and description stored
 * on the current pivot table, in the altText and altTextSummary attributes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotTableDefinitionExtensionRoute : IRoute<Entity>
	{
		private readonly PivotTableWriterContext _pivotTableWriterContext;

		public PivotTableDefinitionExtensionRoute(
			PivotTableWriterContext pivotTableWriterContext)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Only end tags are excluded, so this runs for every other pivotTableDefinition tag.
			if (!entity.LocalNameIs("pivotTableDefinition") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			UpdateAlternativeText(entity);
		}

		private void UpdateAlternativeText(Entity entity)
		{
			var pivotTable = _pivotTableWriterContext.CurrentPivotTable;
			// Without alternative text nothing is written and IsEntityHandled stays false, so the
			// element is left to whichever route writes unhandled entities.
			if (!pivotTable.HasAlternativeText())
			{
				return;
			}

			var writtenEntity = entity.Clone();
			// Each attribute is set only when its own value is non-empty, so a title-only table
			// keeps any altTextSummary already in the source.
			if (!string.IsNullOrEmpty(pivotTable.AlternativeTextTitle))
			{
				writtenEntity.SetAttribute("altText", pivotTable.AlternativeTextTitle);
			}
			if (!string.IsNullOrEmpty(pivotTable.AlternativeTextDescription))
			{
				writtenEntity.SetAttribute("altTextSummary", pivotTable.AlternativeTextDescription);
			}

			_pivotTableWriterContext.MarkupWriter.Write(writtenEntity.ToString());
			_pivotTableWriterContext.IsEntityHandled = true;
		}
	}
}
