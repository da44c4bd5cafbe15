/*
 * Reads the namespace declarations from the opening pivotCacheDefinition tag and installs them as
 * the namespace map of the pivot-table markup writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotCacheDefinitionNamespacesRoute : IRoute<Entity>
	{
		private readonly PivotTableWriterContext _pivotTableWriterContext;
		private readonly XmlNamespaceService _xmlNamespaceService;

		public PivotCacheDefinitionNamespacesRoute(
			PivotTableWriterContext pivotTableWriterContext,
			XmlNamespaceService xmlNamespaceService)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
			_xmlNamespaceService = xmlNamespaceService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the start tag carries namespace declarations, so end tags are ignored; unlike
			// the other pivotCacheDefinition routes, this one does not exclude elements under ext.
			if (!entity.LocalNameIs("pivotCacheDefinition") || !entity.IsStartTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Handle never sets IsEntityHandled, so recording the namespaces does not by itself
			// stop the tag from being written by another route.
			var xmlNamespaceMap = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
			// A new map replaces the previous one on every start tag, so prefixes from an earlier
			// cache definition do not carry over.
			_pivotTableWriterContext.MarkupWriter.XmlNamespaceMap =
				new XmlNamespaceMap(xmlNamespaceMap);
		}
	}
}
