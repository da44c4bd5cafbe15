/*
 * Replaces the name attribute of pivotField elements with the translation held by the current
 * pivot table for that name. It writes the element directly to the pivot-table markup writer and
 * marks it handled, so the fallback route does not write it a second time.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotFieldRoute : IRoute<Entity>
	{
		private const string NameAttribute = "name";
		private readonly PivotTableWriterContext _pivotTableWriterContext;

		public PivotFieldRoute(PivotTableWriterContext pivotTableWriterContext)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Fields without a name attribute have nothing to translate and are left to other
			// routes.
			if (!entity.LocalNameIs("pivotField") || !entity.HasAttribute(NameAttribute))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			UpdatePivotFieldName(entity);
		}

		private void UpdatePivotFieldName(Entity entity)
		{
			var fieldName = entity.GetAttributeValue(NameAttribute);
			// The lookup is keyed by the untranslated source name, and CurrentPivotTable must
			// already be set.
			var translation = _pivotTableWriterContext.CurrentPivotTable.GetFieldTranslation(
				fieldName);
			WriteUpdatedName(entity, translation);
			// The flag is set whether or not a translation was found, because WriteUpdatedName
			// always writes the element.
			_pivotTableWriterContext.IsEntityHandled = true;
		}

		private void WriteUpdatedName(Entity entity, string updatedName)
		{
			// A null or empty translation writes the original element unchanged instead of
			// emptying the name.
			if (String.IsNullOrEmpty(updatedName))
			{
				_pivotTableWriterContext.MarkupWriter.Write(entity.ToString());
				return;
			}

			// The clone keeps the incoming entity's source name intact while the written copy
			// carries the translation.
			var writtenEntity = entity.Clone();
			writtenEntity.SetAttribute(NameAttribute, updatedName);
			_pivotTableWriterContext.MarkupWriter.Write(writtenEntity.ToString());
		}
	}
}
