/*
 * Captures the namespace declarations of the worksheet root element and installs them as the
 * worksheet writer's namespace map, where later writes through the shared WorksheetWriter can read
 * them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
	internal class WorksheetNamespaceMappingRoute : IRoute<Entity>
	{
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly XmlNamespaceService _xmlNamespaceService;

		public WorksheetNamespaceMappingRoute(WorksheetWriterContext worksheetWriterContext,
											  XmlNamespaceService xmlNamespaceService)
		{
			_worksheetWriterContext = worksheetWriterContext;
			_xmlNamespaceService = xmlNamespaceService;
		}

		public bool CanHandle(Entity entity)
		{
			// Matches only entities whose local name is worksheet; every other entity is left to
			// the other routes.
			var sheetIsStartingTag = entity.LocalNameIs("worksheet");
			if (!sheetIsStartingTag)
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var namespaceAndPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
			// Replaces any earlier map; this route does not mark the entity as handled.
			_worksheetWriterContext.WorksheetWriter.XmlNamespaceMap = new XmlNamespaceMap(namespaceAndPrefixes);
		}
	}
}
